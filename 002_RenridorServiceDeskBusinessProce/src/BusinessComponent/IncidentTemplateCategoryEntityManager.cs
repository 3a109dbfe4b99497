/*
 * Entity manager for incident template categories. It only reports its own EntityManagerEnum
 * value, so every operation comes unchanged from BusinessEntityManager.
 */
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class IncidentTemplateCategoryEntityManager:BusinessEntityManager
	{
		public IncidentTemplateCategoryEntityManager() : base()
		{}

        public override EntityManagerEnum EnumEntityManager { get { return EntityManagerEnum.IncidentTemplateCategoryEntityManager; } }
	}
}
