/*
 * Stores and retrieves which desktop the logged-in user last visited, kept as a single preference
 * row holding a DesktopEnum name. Both methods look up the row the same way, using a filter entity
 * with the logged user's ID and the value 1 and a find entity with 1 and 1. When no row exists,
 * each method creates one: GetLastPageVisited writes HDD, while SetLastPageVisited writes the
 * requested desktop. Otherwise Get maps the first row's text back to an enum value, and Set
 * overwrites that row and updates it.
 */
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;



namespace Renridor.ServiceDesk.SimpleWebInterface
{
    public class UserPreferences
    {
        /// <summary>
        /// Created once per instance in the constructor and reused by both methods. The logged
        /// user's ID, by contrast, is fetched from a fresh BusinessFactory.CreateService() call
        /// each time it is needed.
        /// </summary>
        IEntityManager _userPreferenceEntityManager = null;

        public UserPreferences()
        {
            _userPreferenceEntityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserPreferenceEntityManager);
        } // UserPreferences



        public LastPageVisitedUserPreferences GetLastPageVisited()
        {
            LastPageVisitedUserPreferences lastPageVisitedUserPreferences = new LastPageVisitedUserPreferences();
            UserPreferenceEntity filterUserPreferenceEntity = (UserPreferenceEntity)_userPreferenceEntityManager.CreateEmptyEntity();
            UserPreferenceEntity findUserPreferenceEntity = (UserPreferenceEntity)_userPreferenceEntityManager.CreateEmptyEntity();
            // The filter row carries the logged user's ID and 1L with an empty value. The row
            // created below uses the same 1L, so later lookups find it.
            filterUserPreferenceEntity.AddUserPreferenceRow(BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID, 1L, "");
            findUserPreferenceEntity.AddUserPreferenceRow(1L, 1L, "");
            UserPreferenceEntity userPreferenceEntity = (UserPreferenceEntity)_userPreferenceEntityManager.FindEntity(new FindEntityData(filterUserPreferenceEntity, findUserPreferenceEntity));
            // With no stored row, HDD is both persisted and returned. A first call therefore
            // returns HDD, and later calls find the saved row instead of creating another.
            if (userPreferenceEntity.UserPreference.Rows.Count == 0)
            {   // Create tha default entry
                userPreferenceEntity = (UserPreferenceEntity)_userPreferenceEntityManager.CreateEmptyEntity();
                userPreferenceEntity.AddUserPreferenceRow(BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID, 1L, DesktopEnum.HDD.ToString());
                _userPreferenceEntityManager.CreateEntity(userPreferenceEntity);
                lastPageVisitedUserPreferences.Desktop = DesktopEnum.HDD;
            }

            else if (DesktopEnum.HDD.ToString() == userPreferenceEntity.UserPreference[0].UserPreferenceValue)
            {
                lastPageVisitedUserPreferences.Desktop = DesktopEnum.HDD;
            }
            else if (DesktopEnum.KBD.ToString() == userPreferenceEntity.UserPreference[0].UserPreferenceValue)
            {
                lastPageVisitedUserPreferences.Desktop = DesktopEnum.KBD;
            }
            else if (DesktopEnum.RD.ToString() == userPreferenceEntity.UserPreference[0].UserPreferenceValue)
            {
                lastPageVisitedUserPreferences.Desktop = DesktopEnum.RD;
            }
            else if (DesktopEnum.AD.ToString() == userPreferenceEntity.UserPreference[0].UserPreferenceValue)
            {
                lastPageVisitedUserPreferences.Desktop = DesktopEnum.AD;
            }

            // Only row 0 is examined, using case-sensitive exact comparison. A stored value
            // matching none of the four names, such as "hdd", leaves Desktop at whatever a new
            // LastPageVisitedUserPreferences holds.
            return lastPageVisitedUserPreferences;
        } // GetLastPageVisited



        public void SetLastPageVisited(LastPageVisitedUserPreferences lastPageVisitedUserPreferences)
        {
            UserPreferenceEntity filterUserPreferenceEntity = (UserPreferenceEntity)_userPreferenceEntityManager.CreateEmptyEntity();
            UserPreferenceEntity findUserPreferenceEntity = (UserPreferenceEntity)_userPreferenceEntityManager.CreateEmptyEntity();
            filterUserPreferenceEntity.AddUserPreferenceRow(BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID, 1L, "");
            findUserPreferenceEntity.AddUserPreferenceRow(1L, 1L, "");
            UserPreferenceEntity userPreferenceEntity = 
                (UserPreferenceEntity)_userPreferenceEntityManager.FindEntity(new FindEntityData(filterUserPreferenceEntity, findUserPreferenceEntity));
            // Mirrors the lookup in GetLastPageVisited. Setting KBD for a user with no row inserts
            // a row holding "KBD"; a later call with RD overwrites that text.
            if (userPreferenceEntity.UserPreference.Rows.Count == 0)
            {   // Create tha default entry
                userPreferenceEntity = (UserPreferenceEntity)_userPreferenceEntityManager.CreateEmptyEntity();
                userPreferenceEntity.AddUserPreferenceRow(BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID, 1L, lastPageVisitedUserPreferences.Desktop.ToString());
                _userPreferenceEntityManager.CreateEntity(userPreferenceEntity);
            }
            else
            {
                // Only the first found row is changed; any further rows returned by the lookup are
                // left as they are.
                userPreferenceEntity.UserPreference[0].UserPreferenceValue = lastPageVisitedUserPreferences.Desktop.ToString();
                _userPreferenceEntityManager.UpdateEntity(userPreferenceEntity);
            }
        } // SetLastPageVisited
    } // UserPreferences
} // Renridor.ServiceDesk.SimpleWebInterface
