using Renridor.ServiceDesk.BusinessEntities;
using JaltaZo;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Encapsulates method for managing licences
	/// </summary>
	internal class LicenceManager : ILicenceManager
	{
        // Licence verification public key modulus (placeholder)
        private byte[] _keyInfoModulus = 
        {
				0
		};

        private byte[] _keyInfoExponent =
		{
				1,0,1
		};

		private bool _requireLicence = true;

		private string _applicationName = "RenridorHelpDesk";


		/// <summary>
		/// Creates a LicenceManager instance
		/// </summary>
		public LicenceManager()
		{
		}

		#region ILicenceManager Members

		/// <summary>
		/// Verify if the user can log in the application
		/// </summary>
		/// <param name="strUserName">The login name</param>
		public LicenceVerificationResult CanLogIn(string strUserName)
		{
            // The built-in "system" account is accepted before any licence or database lookup;
            // ExecuteSchedulerTask logs in under this name when no user is logged.
            if ("system" == strUserName)
            {
                return LicenceVerificationResult.LicenseOK;
            }
            // With licensing switched off every user is accepted without querying users or the
            // licence record.
            if (!_requireLicence)
			{
				return LicenceVerificationResult.LicenseOK;
			}

			IEntityManager userEntityManager = 
				BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserEntityManager);

			// The first row carries the value to match and the filter row marks which columns take
			// part, so only the user name is compared here.
			UserEntity userEntityRow = (UserEntity)userEntityManager.CreateEmptyEntity();
			userEntityRow.AddUsersRow(strUserName, "", false);

			UserEntity filterUserEntityRow = (UserEntity)userEntityManager.CreateEmptyEntity();
			filterUserEntityRow.AddUsersRow("true", "", false);

			UserEntity userEntity = 
				(UserEntity)userEntityManager.FindEntity(new FindEntityData(userEntityRow, filterUserEntityRow));

			// Admins must always be able to log in
			if (userEntity.Users[0].UserID == 2)
			{
				return LicenceVerificationResult.LicenseOK;
			}

			// Privilaged users must always be able to log in
			Permissions permissions = new Permissions(userEntity);
			// Admin-type users are accepted before the saved licence data is checked, so they can
			// still log in when that data fails to verify.
			if (permissions.GetUserType() == UserEntityEnum.Administrator)
			{
				return LicenceVerificationResult.LicenseOK;
			}

			// Every path below this point, including named seats, requires the stored licence to
			// match its key.
			if (!VerifySavedLicenceData())
			{
				return LicenceVerificationResult.InvalidLicenseData;
			}

			// If the license is trial , allow regular log
			if(permissions.GetUserType() == UserEntityEnum.System)
			{
				return LicenceVerificationResult.LicenseOK;
			}

			// A named user holds a reserved seat and is not counted against the concurrent limit.
			if (IsNamedUser(userEntity.Users[0].UserID))
			{
				return LicenceVerificationResult.LicenseOK;
			}

			// If the identification manager cannot count sessions, concurrent seats are not
			// enforced and the login is allowed.
			if (BusinessService.Get().GetIdentificationManager().SupportsUserCountManagement)
			{
				int iLoggedNamelessUserCount = 0;
				for (int i=0; i<BusinessService.Get().GetIdentificationManager().LoggedUserCount; i++)
				{
					long lId = BusinessService.Get().GetIdentificationManager().GetLoggedUserID(i);
					UserEntityEnum userEnum = BusinessService.Get().GetIdentificationManager().GetLoggedUserType(i);
					// Named users, RenridorLicense users and user ID 1 do not take a concurrent seat.
					if (!IsNamedUser(lId)
						&& userEnum != UserEntityEnum.System 
						&& lId != 1)
					{
						iLoggedNamelessUserCount ++;
					}
				}
				// The count does not include the user now logging in, so with 5 concurrent
				// licences and 5 nameless users already logged on the result is NotEnoughLicenses.
				if (iLoggedNamelessUserCount < ConcurentLicences)
				{
					return LicenceVerificationResult.LicenseOK;
				}
				else
				{
					return LicenceVerificationResult.NotEnoughLicenses;
				}
			}
			else
			{
				return LicenceVerificationResult.LicenseOK;
			}
		}

		/// <summary>
		/// Checks if a Licence key was entered for this instance of the application
		/// </summary>
		public bool LicenceKeyExists
		{
			get
			{
				LicenseEntity licenseEntity = GetLicenceEntity();
				// A null entity and an entity with no License row are both treated as no key
				// registered.
				return (licenseEntity != null && licenseEntity.License.Count > 0);
			}
		}

		/// <summary>
		/// Calculate the number of named users for a specified licence key
		/// </summary>
		/// <param name="licenceKey">The licence key</param>
		/// <returns>The number of named users</returns>
		public int CalculateNamedUserCount(string licenceKey)
		{
			string strLicenceData = LicenceVerificationManager.ComputeDataFromLicenceKey(licenceKey);
			System.Data.DataSet licenceDataSet = new System.Data.DataSet();
			System.IO.StringReader sr = new System.IO.StringReader(strLicenceData);
			licenceDataSet.ReadXml(sr);
			sr.Close();

			// Throws if the key cannot be decoded or its XML has no namedLicences value; unlike
			// IsValidLicenceKey, nothing is caught here.
			return System.Convert.ToInt32(licenceDataSet.Tables[0].Rows[0]["namedLicences"]);
		}

		/// <summary>
		/// Determines if a licence key is valid
		/// </summary>
		/// <param name="licenceKey">The licence key</param>
		/// <returns><b>true</b>if the licence key is valid or <b>false</b>if it's not</returns>
		public bool IsValidLicenceKey(string licenceKey)
		{
			try
			{
				System.Security.Cryptography.RSAParameters publicKeyInfo = new System.Security.Cryptography.RSAParameters();
				publicKeyInfo.Exponent = _keyInfoExponent;
				publicKeyInfo.Modulus = _keyInfoModulus;

				string strLicenceData = LicenceVerificationManager.ComputeDataFromLicenceKey(licenceKey);
				System.Data.DataSet licenceDataSet = new System.Data.DataSet();
				System.IO.StringReader sr = new System.IO.StringReader(strLicenceData);
				licenceDataSet.ReadXml(sr);
				sr.Close();
				// A key is valid only when its signature verifies against the public key above and
				// its applicationName equals _applicationName; any exception while decoding or
				// parsing also yields false.
				return (LicenceVerificationManager.Verify(licenceKey, publicKeyInfo)
					&& licenceDataSet.Tables[0].Rows[0]["applicationName"].ToString() == _applicationName);
			}
			catch
			{
				return false;
			}
		}
		
		/// <summary>
		/// Registers a Licence key for this instance of the application
		/// </summary>
		/// <param name="licenceKey">The the licence key</param>
		public void RegisterLicenceKey(string licenceKey)
		{
			// Validating first means nothing is written to the licence record for a rejected key.
			if(!IsValidLicenceKey(licenceKey))
			{
				throw new System.ArgumentException("Licence key not valid");
			}

			IEntityManager entityManager = 
				InternalFactory.CreateEntityManager(EntityManagerEnum.LicenseEntityManager);

			LicenseEntity licenseEntity = GetLicenceEntity();

			string strLicenceData = LicenceVerificationManager.ComputeDataFromLicenceKey(licenceKey);
			System.Data.DataSet licenceDataSet = new System.Data.DataSet();
			System.IO.StringReader sr = new System.IO.StringReader(strLicenceData);
			licenceDataSet.ReadXml(sr);
			sr.Close();

			// Assumes a licence row already exists; License[0] is overwritten rather than a new
			// row being added.
			licenseEntity.License[0].NamedLicences = 
				System.Convert.ToInt16(licenceDataSet.Tables[0].Rows[0]["namedLicences"]);
			licenseEntity.License[0].ConcurentLicences = 
				System.Convert.ToInt16(licenceDataSet.Tables[0].Rows[0]["concurentLicences"]);
            // Any applicationType other than "RenridorHelpDeskStandard", including a missing one, is
            // stored as an enterprise licence.
            if ("RenridorHelpDeskStandard" == licenceDataSet.Tables[0].Rows[0]["applicationType"] as string)
            {
                licenseEntity.License[0].ApplicationTypeID = (long)LicenseTypeEnum.Standard;
            }
            else
            {
                licenseEntity.License[0].ApplicationTypeID = (long)LicenseTypeEnum.Professional;

            }
			licenseEntity.License[0].LicenseKey = licenceKey;

			entityManager.UpdateEntity(licenseEntity);
		}

		/// <summary>
		/// Gets the license type, StandardLicense or EnterpriseLicense
		/// </summary>
		public LicenseTypeEnum LicenseType
		{
			get
			{
				LicenseEntity licenseEntity = GetLicenceEntity();
				if(licenseEntity != null && licenseEntity.License.Count > 0)
				{
					return (LicenseTypeEnum)licenseEntity.License[0].ApplicationTypeID;
				}

				// No license key was registered, so return the standard license type
				return LicenseTypeEnum.Standard;
			}
		}

		/// <summary>
		/// Gets the license entity
		/// </summary>
		public LicenseEntity GetLicenceEntity()
		{
			IEntityManager licenseEntityManager = 
				InternalFactory.CreateEntityManager(EntityManagerEnum.LicenseEntityManager);
			LicenseEntity licenseEntity =
				(LicenseEntity)licenseEntityManager.CreateEmptyEntity();
			LicenseEntity filterLicenceEntity =
				(LicenseEntity)licenseEntityManager.CreateEmptyEntity();
			FindEntityData findEntityData = new FindEntityData(licenseEntity, filterLicenceEntity);
			// Only the first licence row is fetched; all licence accessors read License[0] of this
			// result.
			findEntityData.FindFilter.Add(enumFindEntity.EldestNEntity, 1);
			LicenseEntity licenseEntityResult= (LicenseEntity)licenseEntityManager.FindEntity(findEntityData);
			return licenseEntityResult;
		}

		/// <summary>
		/// Verify if the license information stored in the database is equal to information stored in the licence key
		/// </summary>
		/// <returns></returns>
		private bool VerifySavedLicenceData()
		{
			try
			{
				// When no key is stored, LicenceKey returns an empty string and the failure is
				// turned into false by the catch below.
				string strLicenceData = LicenceVerificationManager.ComputeDataFromLicenceKey(LicenceKey);
				LicenseEntity licenseEntity = GetLicenceEntity();
				System.Data.DataSet licenceDataSet = new System.Data.DataSet();
				System.IO.StringReader sr = new System.IO.StringReader(strLicenceData);
				licenceDataSet.ReadXml(sr);
				sr.Close();

				// Data in the database must match the values decoded from the key, and the number
				// of named users may not exceed the named seats, so editing the seat counts
				// directly in the database makes verification fail.
				return IsValidLicenceKey(LicenceKey)
					&& licenseEntity.License[0].NamedLicences == System.Convert.ToInt16(licenceDataSet.Tables[0].Rows[0]["namedLicences"])
					&& licenseEntity.License[0].ConcurentLicences == System.Convert.ToInt16(licenceDataSet.Tables[0].Rows[0]["concurentLicences"])
					&& NamedUsers.Count <= NamedLicences;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Determines if a user is a named user
		/// </summary>
		/// <param name="userID">The IF of the user</param>
		private bool IsNamedUser(long userID)
		{
			System.Collections.ArrayList arrayList = NamedUsers;
			// A null list counts as not named.
			return (arrayList != null && arrayList.Contains(userID));
		}

		/// <summary>
		/// The license key
		/// </summary>
		private string LicenceKey
		{
			get
			{
				LicenseEntity licenseEntity = GetLicenceEntity();
				if (licenseEntity != null && licenseEntity.License.Count > 0)
				{
					return licenseEntity.License[0].LicenseKey;
				}
				// Callers treat the empty string as no key; it never verifies.
				return "";
			}
		}

		/// <summary>
		/// The number of named licences
		/// </summary>
		private int NamedLicences
		{
			get
			{
				LicenseEntity licenseEntity = GetLicenceEntity();
				if (licenseEntity != null && licenseEntity.License.Count > 0)
				{
					return licenseEntity.License[0].NamedLicences;
				}
				// Without a licence row there are no named seats.
				return 0;
			}
		}

		/// <summary>
		/// The named users list
		/// </summary>
		private System.Collections.ArrayList NamedUsers
		{
			get
			{
				// Unlike the other accessors this does not check for a missing licence record.
				return GetLicenceEntity().GetChildEntity(ChildEntityEnum.LicenseEntity_UserEntity_NamedUser);
			}
		}

		/// <summary>
		/// The number of concurent licences
		/// </summary>
		private int ConcurentLicences
		{
			get
			{
				LicenseEntity licenseEntity = GetLicenceEntity();
				if (licenseEntity != null && licenseEntity.License.Count > 0)
				{
					return licenseEntity.License[0].ConcurentLicences;
				}
				// With no licence row the concurrent limit is 0, so every nameless user would be
				// refused.
				return 0; 
			}
		}

		#endregion
	}
}
