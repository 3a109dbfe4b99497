/*
 * Manages user login log entries. Both find overloads hide every log row whose UserID is 1, as the
 * user manager does for the user itself. All other operations come unchanged from
 * BusinessEntityManager.
 */
using System.Collections;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	public class UserLoginLogEntityManager:BusinessEntityManager
	{
		public UserLoginLogEntityManager() : base()
		{}

        public override EntityManagerEnum EnumEntityManager { get { return EntityManagerEnum.UserLoginLogEntityManager; } }

        #region Read

        public override IEntity FindEntity(FindEntityData objFindEntityData)
        {
            IEntity entity = base.FindEntity(objFindEntityData);
            // The cast requires the base to return a UserLoginLogEntity.
            RemoveHiddenEntities((UserLoginLogEntity)entity);

            return entity;
        }

        public override IEntity FindEntity(ArrayList objArrayEntityID)
        {
            IEntity entity = base.FindEntity(objArrayEntityID);
            RemoveHiddenEntities((UserLoginLogEntity)entity);

            return entity;
        }

        /// <summary>
        /// Collects matching rows first and removes them afterwards, since removing from the table
        /// while enumerating its rows throws. Every log row for UserID 1 is removed.
        /// </summary>
        private void RemoveHiddenEntities(UserLoginLogEntity userEntity)
        {
            ArrayList EntityToRemoveList = new ArrayList();

            foreach (UserLoginLogDataSet.UserLoginLogRow tempEntityRow in userEntity.UserLoginLog.Rows)
            {
                if (1 == tempEntityRow.UserID)
                {
                    EntityToRemoveList.Add(tempEntityRow);
                }
            }

            foreach (UserLoginLogDataSet.UserLoginLogRow tempEntityRow in EntityToRemoveList)
            {
                userEntity.UserLoginLog.RemoveUserLoginLogRow(tempEntityRow);
            }
        }

        #endregion
	}
}
