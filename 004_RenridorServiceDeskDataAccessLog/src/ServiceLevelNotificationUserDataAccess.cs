/*
 * Declares a service-level notification user data access type with no members of its own.
 */
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using JaltaZo;

namespace Renridor.ServiceDesk.DataAccessLogic
{
	public class ServiceLevelNotificationUserDataAccess : IEntityManagerImplementation
	{
	}
}
