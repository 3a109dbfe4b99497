/*
 * Keywords that tell DataAccessUtility.GenerateWhereClause how to join a generated clause onto its
 * query.
 */
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    public enum enumWhereClauseConnectionKeyword
    {
        WHERE,
        AND,
        OR,
        HAVING,
        NULL
    }
}
