using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessEntities.UserDataSetTableAdapters;
using Renridor.ServiceDesk.BusinessEntities.LanguageTableAdapters;
using Renridor.ServiceDesk.Utilities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
    /// <summary>
    /// Represents the different possible results from the license key verification
    /// </summary>
    enum LicenceVerificationResult
    {
        /// <summary>
        /// These values do not line up with the like-named LogInResult members. NotEnoughLicenses
        /// is 1 here but 2 there, and InvalidLicenseData is 2 here but 3 there. Translate by name,
        /// never by casting the number.
        /// </summary>
        LicenseOK = 0,
        NotEnoughLicenses = 1,
        /// <summary>
        /// The enum has no access modifier, so it is internal and visible only inside this
        /// assembly.
        /// </summary>
        InvalidLicenseData = 2,
    }

    #region Interfaces

    /// <summary>
    /// Declares the behavior of the class able to manage licences
    /// </summary>
    public interface ILicenceManager
    {
        /// <summary>
        /// Returns if a given licenceKey is valid
        /// </summary>
        bool IsValidLicenceKey(string licenceKey);

        /// <summary>
        /// The Licence Key Exists
        /// </summary>
        bool LicenceKeyExists { get;}
        
        /// <summary>
        /// Sets the specified licence key on the current instance of JalroRioService
        /// </summary>
        void RegisterLicenceKey(string licenceKey);

        /// <summary>
        /// Calculates the name users conained in a licence key
        /// </summary>
        /// <param name="licenceKey"></param>
        /// <returns>Returns the named user count for that licence</returns>
        int CalculateNamedUserCount(string licenceKey);
        
        /// <summary>
        /// The Licence type
        /// </summary>
        LicenseTypeEnum LicenseType { get;}
        
        /// <summary>
        /// Returns a LicenceEntity with the licence data
        /// </summary>
        LicenseEntity GetLicenceEntity();
    }
    #endregion Interfaces
}
