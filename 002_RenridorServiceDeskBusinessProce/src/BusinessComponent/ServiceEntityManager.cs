using System.Collections;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Manager for services; deletion is refused for every call.
	/// </summary>
	public class ServiceEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ServiceEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ServiceEntityManager;}
		}

        #endregion

        /// <summary>
        /// Never deletes; only queues the localized message for the caller to show.
        /// </summary>
        public override void DeleteEntity(System.Collections.ArrayList objEntityID)
        {
            EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.SERVICE_DELETION_IS_NOT_ALLOWED));             
        }

	}
}
