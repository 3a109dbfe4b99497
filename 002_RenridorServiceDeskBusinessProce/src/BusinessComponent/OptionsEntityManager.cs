using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Options manager; validation uses only the entity's own checks.
	/// </summary>
	public class OptionsEntityManager : BusinessEntityManager
	{
        #region constructor
	    public OptionsEntityManager()
        {
        }		
        #endregion
        # region Methods
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.OptionsEntityManager; }
        }
        // no need to perform language checks because the options are just a preferences panel...
        /// <summary>
        /// Validates an app view entity for Update/Create
        /// </summary>
        /// <param name="entity"></param>
        /// <returns>Returns validation info containing
        /// the language specific error messages in case of invalid data</returns>
        public override ValidationInfo Validate(IEntity entity)
        {
            // No user language is loaded and no uniqueness test runs; only the options entity's
            // own checks apply.
            ValidationInfo valInfo = new ValidationInfo();
            OptionsEntity oEntity = (OptionsEntity) entity;
            valInfo = oEntity.Validate();            		
            return valInfo;
        }
        #endregion
    }
}
