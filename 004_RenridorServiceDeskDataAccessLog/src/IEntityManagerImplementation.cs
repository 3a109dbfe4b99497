/*
 * Gives every operation of this abstract IEntityManager base a default that returns null or does
 * nothing, so a data-access subclass overrides only what it supports. A call to any operation the
 * subclass leaves alone touches no database and throws nothing; it just returns, so callers must
 * allow for null.
 */
using System.Collections;

using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessHelper;
using JaltaZo;

namespace Renridor.ServiceDesk.DataAccessLogic
{
    /// <summary>
    /// Summary description for EntityManagerImplementation
    /// </summary>
    public abstract class IEntityManagerImplementation : IEntityManager
    {
        #region Create Methods

        /// <summary>
        /// Returns null rather than an empty list when a subclass doesn't override it.
        /// </summary>
        public virtual ArrayList CreateEntity(IEntity objEntity)
        {
            return null;
        }
        public virtual IEntity CreateEmptyEntity()
        {
            return null;
        }

        #endregion

        #region Update Methods

        /// <summary>
        /// Update and delete default to doing nothing, so on a subclass that doesn't override them
        /// the call returns normally with nothing changed.
        /// </summary>
        public virtual void UpdateEntity(IEntity objEntity)
        {
        }
        #endregion

        #region Delete Methods

        public virtual void DeleteEntity(ArrayList objArrayEntityID)
        {
        }

        #endregion

        #region Find Entity Methods

        /// <summary>
        /// The find and info-find defaults return null rather than an empty entity, whereas
        /// AutomationFileDataAccess returns CreateEmptyEntity() for an empty ID list.
        /// </summary>
        public virtual IEntity FindEntity(FindEntityData objFindEntityData)
        {
            return null;
        }
        public virtual IEntity FindEntity(ArrayList objArrayEntityID)
        {
            return null;
        }
        public virtual IInfoEntity FindInfoEntity(FindEntityData objFindEntityData)
        {
            return null;
        }
        public virtual IInfoEntity FindInfoEntity(ArrayList objArrayEntityID)
        {
            return null;
        }

        #endregion

        #region Export Entity Methods

		/// <summary>
		/// The export and query-conversion defaults return null, so a caller must check before
		/// using the bytes or SQL text.
		/// </summary>
		public virtual byte[] ExportEntity(FindEntityData findEntityData, ExportReportEnum exportReport, string exportFormatType)
        {
            return null;
        }
		public virtual string ConvertFindEntityDataToSQLQuery(FindEntityData objFindEntityData)
		{
			return null;
		}
		public virtual byte[] ExportEntity(ArrayList objArrayEntityID, ExportReportEnum exportReport, string exportFormatType)
        {
            return null;
        }
		public virtual string ConvertFindEntityDataToSQLQuery(ArrayList objArrayEntityID)
		{
			return null;
		}
        #endregion

        #region Get Last Error
        public virtual EntityErrorMessage GetLastError()
        {
            return null;
        }

        #endregion

        #region Validate Method

        public virtual ValidationInfo Validate(IEntity entity)
        {
            return null;
        }

        #endregion

    }
}
