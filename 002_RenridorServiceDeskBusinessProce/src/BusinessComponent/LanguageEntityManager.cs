using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;
using System.Collections;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Manages languages and filters out protected languages before deletion.
	/// </summary>
	public class LanguageEntityManager : BusinessEntityManager
	{
        #region constructor
        public LanguageEntityManager()
        {
        }
        #endregion
        # region Methods
        //Overridden because we want to exclude the default language, and reserved languages from being deleted 
        public override void DeleteEntity(ArrayList objEntityID)
        {	
            ArrayList arrIDsThatCanBeDeleted = new ArrayList();				
            ILanguageManager mgr = BusinessFactory.CreateService().GetLanguageManager();
            long lDefaultLanguage;			
            lDefaultLanguage  = mgr.DefaultLanguage;            						
            LanguageInfo oLanguageInfo;
            foreach (long ID in objEntityID )
            {
                oLanguageInfo = mgr.GetLanguageInfo(ID);                
                //filter out the IDs that may not be deleted
                if (lDefaultLanguage != ID && LanguageType.PredefinedLanguage != oLanguageInfo.LanguageType)
                {
                    arrIDsThatCanBeDeleted.Add(ID);
                }
            }
            //note in this case were not reporting 
            base.DeleteEntity(arrIDsThatCanBeDeleted);            			
        }
        public override EntityManagerEnum EnumEntityManager
        {
            get { return EntityManagerEnum.LanguageEntityManager; }
        }
        #endregion
    }
}
