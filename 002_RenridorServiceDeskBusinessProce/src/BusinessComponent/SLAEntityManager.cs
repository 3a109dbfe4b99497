/*
 * Guards SLA create and update with a uniqueness rule: within each business unit linked to the
 * SLA, no two SLAs may cover the same service. CheckBusinessRules loads each linked business unit
 * through a BusinessUnitEntityManager, then loads each SLA of that unit through a new
 * SLAEntityManager. It queues a localized message for each conflict in EntityErrorMessage.Messages
 * and blocks the save; lookup and deletion are inherited.
 */
using System;
using System.Collections;

using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class SLAEntityManager : BusinessEntityManager
	{
        #region Constructor Methods
        public SLAEntityManager()
		{

		}
        #endregion

        #region Public Methods
		public override EntityManagerEnum EnumEntityManager
		{
			get { return EntityManagerEnum.SLAEntityManager;}
		}

        public override ArrayList CreateEntity(IEntity objEntity)
        {
            bool canSave = this.CheckBusinessRules(objEntity as SLAEntity);
            if (canSave)
            {
                return base.CreateEntity(objEntity);
            }            
            return new ArrayList();
        }

        public override void UpdateEntity(IEntity objEntity)
        {
            bool canSave = this.CheckBusinessRules(objEntity as SLAEntity);
            if (canSave)
            {
                base.UpdateEntity(objEntity);
            }            
        }

        private bool CheckBusinessRules(SLAEntity entity)
        {
            IEntityManager manager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.BusinessUnitEntityManager);

            ArrayList arrayBusinessUnitID = entity.GetChildEntity(ChildEntityEnum.SLAEntity_BusinessUnitEntity_SLABusinessUnit);
            // These are the IDs of the business units linked to the SLA being saved; an empty list
            // passes the check.
            foreach (long businessUnitID in arrayBusinessUnitID)
            {
                // Two parallel lists, reset for each business unit, hold the service IDs already
                // claimed in this unit and the name of the SLA that claimed each one.
                ArrayList arrayServiceUsedID = new ArrayList();
                ArrayList arrayServiceUsedName = new ArrayList();

                ArrayList arrayFindEntityID = new ArrayList();
                arrayFindEntityID.Add(businessUnitID);

                BusinessUnitEntity businessUnit = (BusinessUnitEntity)manager.FindEntity(arrayFindEntityID);
                ArrayList arraySLAID = businessUnit.GetChildEntity(ChildEntityEnum.BusinessUnitEntity_SLAEntity_SLABusinessUnit);
                if (0 != arraySLAID.Count)
                {
                    bool bSave = true;
                    foreach (long slaID in arraySLAID)
                    {
                        IEntityManager serviceManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.SLAEntityManager);
                        arrayFindEntityID.Clear();
                        arrayFindEntityID.Add(slaID);
                        SLAEntity service = (SLAEntity)serviceManager.FindEntity(arrayFindEntityID);

                        if (!arrayServiceUsedID.Contains(service.SLA[0].ServiceID))
                        {
                            // A service not seen yet is recorded when its SLA is the one being
                            // saved or covers a different service from it; otherwise control falls
                            // through to the error.
                            if (service.SLA[0].SLAID == entity.SLA[0].SLAID || service.SLA[0].ServiceID != entity.SLA[0].ServiceID)
                            {
                                arrayServiceUsedName.Add(service.SLA[0].SLAName);
                                arrayServiceUsedID.Add(service.SLA[0].ServiceID);
                                continue;
                            }
                        }
                        
                        string name = entity.SLA[0].SLAName;
                        // Chooses the name of the conflicting SLA. If SLAs 5 and 7 are both on
                        // service 2, the message names SLA 5 when SLA 7 is reached. If SLA 5
                        // shares service 2 with the SLA being saved, the message names the saved
                        // SLA.
                        if (arrayServiceUsedID.Contains(service.SLA[0].ServiceID) )
                        {
                            name = (string)arrayServiceUsedName[arrayServiceUsedID.IndexOf(service.SLA[0].ServiceID)];
                        }

                        EntityErrorMessage.Messages.Add(string.Format(LanguageResourceManager.GetStringByID(LanguageLabelEnum.INSERT_UNIQ_SERVICE_SLA_BUSINESSUNIT), "\"" + service.SLA[0].ServiceName + "\"", "\"" + service.SLA[0].SLAName + "\"", "\"" + businessUnit.BusinessUnit[0].BusinessUnitName + "\"", "\"" + name + "\""));
                        bSave = false;
                    }

                    // Every SLA of the unit is checked, so each conflict there gets a message, but
                    // the first unit with a conflict ends the check and later units are not
                    // examined.
                    if (false == bSave)
                    {
                        return false;
                    }
                }
            }
            

            return true;
        }
        #endregion

	}
}
