using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Manager for schedules; everything but the entity kind is inherited from the base manager.
	/// </summary>
	public class ScheduleEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public ScheduleEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.ScheduleEntityManager;}
		}

        #endregion

	}
}
