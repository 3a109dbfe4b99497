using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Knowledge base item manager; its validation is the entity's own.
	/// </summary>
	public class KnowledgeBaseItemEntityManager : BusinessEntityManager
	{
        #region constructor
        public KnowledgeBaseItemEntityManager()
        {
        }
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.KnowledgeBaseItemEntityManager; }
        }
        /// <summary>
        /// Validates an app view entity for Update/Create
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Returns validation info containing
        /// the language specific error messages in case of invalid data</returns>
        public override ValidationInfo Validate(IEntity entity)
        {
            // Only the entity's own checks run; there is no name uniqueness test for knowledge
            // base items.
            ValidationInfo valInfo = new ValidationInfo();
            //currently no special treatment of KnowledgeBaseItem validation, will validate null entries like everything else
            KnowledgeBaseItemEntity oEntity = (KnowledgeBaseItemEntity) entity;
            valInfo = oEntity.Validate();            		
            return valInfo;
        }
        #endregion
    }
}
