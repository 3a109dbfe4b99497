/*
 * Gates work order create and update on a private check of the single submitted row: a non-blank
 * title and nonzero status, assignee group and priority IDs. The first failing rule adds one
 * message to EntityErrorMessage.Messages and stops the checks. Create then returns an empty list,
 * and update does nothing.
 */
using System;
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class WorkOrderEntityManager:BusinessEntityManager
	{
		public WorkOrderEntityManager() : base()
		{}

        public override EntityManagerEnum EnumEntityManager { get { return EntityManagerEnum.WorkOrderEntityManager; } }

        #region Validation

        /// <summary>
        /// Only a one-row entity is checked, and zero or several rows pass. This private overload
        /// is separate from the base Validate(IEntity).
        /// </summary>
        private Boolean Validate(WorkOrderEntity workOrderEntity)
        {
            if (1 == workOrderEntity.WorkOrder.Rows.Count)
            {
                // Trim makes a whitespace-only title fail. For example, "   " has length 0 after
                // trimming.
                if (0 >= workOrderEntity.WorkOrder[0].WorkOrderTitle.Trim().Length)
                {
                    EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumWorkOrderTitleMustBeSetInWorkOrderEntity));
                    return false;
                }

                // Zero counts as unset for each of the three IDs checked below.
                if (0 == workOrderEntity.WorkOrder[0].WorkOrderStatusID)
                {
                    EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumWorkOrderStatusMustBeSetInWorkOrderEntity));
                    return false;
                }

                if (0 == workOrderEntity.WorkOrder[0].AssigeeGroupID)
                {
                    EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumWorkOrderAssigneeGroupMustBeSetInWorkOrderEntity));
                    return false;
                }

                if (0 == workOrderEntity.WorkOrder[0].PriorityID)
                {
                    EntityErrorMessage.Messages.Add(LanguageResourceManager.GetStringByID(LanguageLabelEnum.EnumWorkOrderPriorityMustBeSetInWorkOrderEntity));
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Create, Update


        public override ArrayList CreateEntity(IEntity objEntity)
        {
            if (Validate(objEntity as WorkOrderEntity))
            {
                return base.CreateEntity(objEntity);
            }
            else
            {
                // An empty list signals failure, and the reason is in EntityErrorMessage.Messages.
                return new ArrayList();
            }
        }

        public override void UpdateEntity(IEntity objEntity)
        {
            if (Validate(objEntity as WorkOrderEntity))
            {
                base.UpdateEntity(objEntity);
            }
        }


        #endregion
	}
}
