/*
 * Declares a serializable holder that pairs a user type with a logged-user count, which start as
 * Service and zero, and an exception derived from ApplicationException that adds no members.
 */
using System;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
    #region Logged In User Info

    [Serializable]
    public class LoggedUserInfo
    {
        public UserEntityEnum UserType;
        public int LoggedUserCount;

        public LoggedUserInfo()
        {
            this.UserType = UserEntityEnum.Service;
            LoggedUserCount = 0;
        }
    }

	public class PersistenceProviderNotSetException:ApplicationException
	{
		public PersistenceProviderNotSetException()
		{
		}
	}

    #endregion

}
