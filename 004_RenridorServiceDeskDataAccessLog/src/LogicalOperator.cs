/*
 * SQL connectives padded with spaces, ready to splice between conditions.
 */
namespace Renridor.ServiceDesk.DataAccessLogic
{
    public class LogicalOperator
    {
        public static string And = " AND ";
        public static string Or = " OR ";
    }
}
