using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessEntities.UserDataSetTableAdapters;
using Renridor.ServiceDesk.Utilities;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
    /// <summary>
    /// Represents the different result statuses of the log in operation
    /// </summary>
    public enum LogInResult
    {
        /// <summary>
        /// Success is 0, so default(LogInResult) reads as a successful login. A result that is
        /// never set is indistinguishable from a real success.
        /// </summary>
        Success = 0,
        WrongUserNameOrPassword,
        NotEnoughLicenses,
        InvalidLicenseData,
        UnknownError,
    }

    /// <summary>
    /// Represents the different validation results of a user password
    /// </summary>
    public enum PasswordValidationResult
    {
        /// <summary>
        /// Numbering starts at 1, so default(PasswordValidationResult) is 0 and matches no named
        /// member.
        /// </summary>
        PasswordValid = 1,
        PasswordTooShort,
        PasswordTooLong
    }

    /// <summary>
    /// Represents the different formats supported to store user passwords
    /// </summary>
    public enum PasswordFormat
    {
        /// <summary>
        /// Also starts at 1, so a zero value is not a valid format.
        /// </summary>
        SHA1Hex = 1,
        SHA1Base64
    }

    #region Interfaces
    /// <summary>
    /// Declares the behavior of the identification manager
    /// </summary>
    public interface IIdentificationManager
    {
        LogInResult LogIn(string domain, string username, string password, bool bNTLMAuthenticated);

        /// <summary>
        /// The user is picked by index, so valid indexes depend on LoggedUserCount.
        /// </summary>
        long GetLoggedUserID(int index);

        UserEntityEnum GetLoggedUserType(int index);

        void LogOut();

        void CleanUp(IPersistenceProvider objPersistenceProvider);

        bool IsUserLogged { get; }

        long LoggedUserID { get; }

        string LoggedUserName { get; }

        UserEntity LoggedUser { get; }

        int LoggedUserCount { get; }

        bool SupportsUserCountManagement { get; }
    }
    #endregion Interfaces
}
