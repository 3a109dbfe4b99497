/*
 * Checks user passwords, creates and recognises SHA-1 password hashes, generates random passwords
 * and resets a forgotten password. AuthenticatePassword looks a user up by name through
 * UserDataAccess and compares the stored value with CreatePasswordHash of the supplied text.
 * CreateNewPasswordAndNotify finds the user by email, checks an option row, stores the hash of a
 * new GeneratePassword result and emails the plain password. Hex is the format used everywhere in
 * this code, so stored passwords must be in that form for logins to match. All members are static
 * and share no state.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Security.Cryptography;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Encapsulates methods for dealing with password authentication
	/// </summary>
	public class Authentication
	{
		/// <summary>
		/// Private so the class cannot be instantiated; callers use only its static members.
		/// </summary>
		private Authentication()
		{
		}


		/// <summary>
		/// Authenticates username and password against the database
		/// </summary>
		/// <param name="suppliedUserName"></param>
		/// <param name="suppliedPassword"></param>
		/// <returns>true if password is correct</returns>
		public static bool AuthenticatePassword(string suppliedUserName, string suppliedPassword)
		{
			UserEntity UEntity = new UserEntity();

			UEntity.AddUsersRow(suppliedUserName, "", true);

			UserEntity UEntity1 = new UserEntity();

			// The second entity is passed to FindEntity as the second part of the criteria, with
			// the strings "True" and "False" in the same columns; UserDataAccess decides how it is
			// applied.
			UEntity1.AddUsersRow(true.ToString(), false.ToString(), true);

			UserDataAccess MyData = new UserDataAccess();

			UserEntity retUserEntity = (UserEntity)MyData.FindEntity(new FindEntityData(UEntity,
				UEntity1));

			//Found user - get the stored password
			if (retUserEntity.Users.Rows.Count > 0)
			{
				// Only the first returned row is checked, even if the search returns several
				// users.
				string retrievedPassword = retUserEntity.Users[0].Password;

				//Claim that the format is Hex
				// Can customize to specify what user has
				PasswordFormat passwordFormat = PasswordFormat.SHA1Hex;

				//Based on password format - create retrived password hash
				string generatedPassword;

				// passwordFormat is fixed just above, so the SHA1Hex branch is the one that always
				// runs today.
				switch (passwordFormat)
				{
					case PasswordFormat.SHA1Base64:
					{
						generatedPassword = CreatePasswordHash(suppliedPassword, PasswordFormat.SHA1Base64);
						break;
					}

					case PasswordFormat.SHA1Hex:
					{
						generatedPassword = CreatePasswordHash(suppliedPassword, PasswordFormat.SHA1Hex);
						break;
					}

					// Unknown enum values fall back to hex so that a hash is always produced.
					default:

						generatedPassword = CreatePasswordHash(suppliedPassword, PasswordFormat.SHA1Hex);
						break;
				}

				//Does the retrived hash match that generated on attempt login?
				bool passwordMatches = generatedPassword.Equals(retrievedPassword);

				// Equals is an ordinal, case-sensitive comparison, so the stored value must match
				// the uppercase hex produced by CreateSHA1HexHash character for character.
				return passwordMatches;
			}
			return false;
		}

		/// <summary>
		/// creates password hash based on password format
		/// </summary>
		/// <param name="strPwd"></param>
		/// <param name="passwordFormat"></param>
		/// <returns>string</returns>
		public static string CreatePasswordHash(string strPwd, PasswordFormat passwordFormat)
		{
			string hashedPassword;

			switch (passwordFormat)
			{
				case PasswordFormat.SHA1Base64:
				{
					hashedPassword = CreateSHA1Base64Hash(strPwd);
					break;
				}

				case PasswordFormat.SHA1Hex:
				{
					hashedPassword = CreateSHA1HexHash(strPwd);
					break;
				}
				// As in AuthenticatePassword, unrecognised formats are hashed as hex rather than
				// rejected.
				default:

					hashedPassword = CreateSHA1HexHash(strPwd);
					break;
			}
			return hashedPassword;
		}

		/// <summary>
		/// creates password hash based on the default format
		/// </summary>
		/// <param name="strPwd"></param>
		/// <returns>string</returns>
		public static string CreatePasswordHash(string strPwd)
		{
			return CreatePasswordHash(strPwd, PasswordFormat.SHA1Hex);
		}

		/// <summary>
		/// maximum password length
		/// </summary>
		public static int MaxPasswordLength
		{
			get
			{
				SHA1 objHash = new SHA1CryptoServiceProvider();

				//Calculate length of string required to represent hash as text
				//without padding
				int iHashSizeAsTextWithoutPadding = objHash.HashSize/8/3*4;

				//Need to take in account padding characters '='
				if ((objHash.HashSize%3) != 0)  
				{
					// 160 % 3 is 1, so the count rises to 25, and the return below gives 24.
					iHashSizeAsTextWithoutPadding++;
				}

				//Now subtract 1 to account for terminating encoding string
				return iHashSizeAsTextWithoutPadding - 1;
			}
		}

		/// <summary>
		/// minimum password length
		/// </summary>
		public static int MinPasswordLength
		{
			get
			{
				return 6;
			}
		}

		/// <summary>
		/// validates password
		/// </summary>
		/// <param name="strPassword"></param>
		/// <returns>PasswordValidationResult enum value</returns>
		public static PasswordValidationResult ValidatePassword(string strPassword)
		{
			// A null strPassword throws here. Lengths from 6 to 24 inclusive are valid; for
			// example, 5 is too short and 25 is too long.
			if(strPassword.Length < MinPasswordLength)
			{
				return PasswordValidationResult.PasswordTooShort;
			}
			else if(strPassword.Length > MaxPasswordLength)
			{
				return PasswordValidationResult.PasswordTooLong;
			}
			else
			{
				return PasswordValidationResult.PasswordValid;
			}
		}

		/// <summary>
		/// checks if password is hashed
		/// </summary>
		/// <param name="strHash"></param>
		/// <returns></returns>
		public static bool IsPasswordHash(string strHash)
		{
			SHA1CryptoServiceProvider objHash = new SHA1CryptoServiceProvider();

			//Assume it's not hex or base64 for now
			bool bRetValue = false;

			//Easy to identify if Base64 - just assume it is and check if it fits the bill
			try
			{
				// A SHA-1 hash is 20 bytes, so only Base64 text that decodes to exactly 20 bytes
				// (28 characters) counts as a hash.
				byte[] baRetVal = Convert.FromBase64String(strHash);

				if((baRetVal.Length * 8) == objHash.HashSize)
				{
					return true;
				}
			}
			catch(System.FormatException) //Expected exception for invalid Base-64 value
			{
			}

			//Now check if it's Hex
			if((strHash.Length*8) == (objHash.HashSize*2))
			{
				bRetValue = true;

				foreach(char chTemp in strHash)
				{
					// Only uppercase A to F is accepted, matching the uppercase hex from
					// CreateSHA1HexHash; lowercase hex is treated as plain text.
					if(!((char.IsDigit(chTemp) || (chTemp=='A') || (chTemp=='B') ||
						(chTemp=='C') || (chTemp=='D') || (chTemp=='E') || (chTemp=='F'))))
					{
						bRetValue = false;
						break;
					}
				}

				//If it's hex we're done
				if(bRetValue)
				{
					return true;
				}
			}

			//We're out of luck - it's plain old text or something else
			return false;
		}

		/// <summary>
		/// creates a randomly generated password
		/// </summary>
		/// <param name="iLength"></param>
		/// <returns></returns>
		public static string GeneratePassword(int iLength)
		{
			StringBuilder sbPasswordBuilder = new StringBuilder(iLength);

			RNGCryptoServiceProvider objRandom = new RNGCryptoServiceProvider();

			//Declared once - 0-2 are integer ratios of lower case, upper case, number passwords
			for (int i = 0; i < iLength; i++)
			{
				// Each position first picks one of three classes with equal chance, so the
				// password is not guaranteed to contain every class.
				int iRandom = NextRandom(objRandom, 0, 3);

				if (iRandom == 0)
				{
					// The range 97 to 122 gives 'a' to 'z'; 65 to 90 below gives 'A' to 'Z', and
					// 48 to 57 gives '0' to '9'.
					sbPasswordBuilder.Append((char)(NextRandom(objRandom, 97, 123))); //Lower case
				}
				else if (1 == iRandom)
				{
					sbPasswordBuilder.Append((char)(NextRandom(objRandom, 65, 91))); //Upper case
				}
				else if (2 == iRandom)
				{
					sbPasswordBuilder.Append((char)(NextRandom(objRandom, 48, 58))); //Number from 0-9
				}
			}

			// An iLength of zero returns an empty string; a negative one makes the StringBuilder
			// constructor throw.
			return sbPasswordBuilder.ToString();
		}

		/// <summary>
		/// returns a random number from minValue (inclusive) to maxValue (exclusive)
		/// </summary>
		private static int NextRandom(RandomNumberGenerator objRandom, int minValue, int maxValue)
		{
			// maxValue must be greater than minValue; equal values give a range of 0, and the
			// modulo below throws DivideByZeroException.
			uint range = (uint)(maxValue - minValue);
			// Values at or above limit are rejected so every remainder is equally likely. For
			// range 26, uint.MaxValue % 26 is 21, so limit is 4294967274 and the top 21 values
			// cause another draw.
			uint limit = uint.MaxValue - (uint.MaxValue % range);
			byte[] baBuffer = new byte[4];
			uint value;
			do
			{
				objRandom.GetBytes(baBuffer);
				value = BitConverter.ToUInt32(baBuffer, 0);
			}
			while (value >= limit);

			return minValue + (int)(value % range);
		}

		/// <summary>
		/// creates a new password and email it to the user
		/// </summary>
		/// <param name="strEmail"></param>
		/// <returns></returns>
		public static bool CreateNewPasswordAndNotify(string strEmail)
		{
			// Defining parameters of the User Entity Information For SSO
			UserEntity objUserEntity = new UserEntity();
			// Adding row for SSO
			objUserEntity.AddUsersRow(0, "", "", strEmail, 0, "", "", false);

			// Defining parameters of the User Entity Complete Information
			UserEntity objUserEntity1 = new UserEntity();
			// Adding row for SSO
			objUserEntity1.AddUsersRow(0, "", "", "substring", 0, "", "", false);

			//instantiating the DataAccess object
			UserDataAccess objUserDataAccess = new UserDataAccess();

			// Send The FindEntityData Object
			UserEntity objUserRetEntity = (UserEntity)objUserDataAccess.FindEntity(new FindEntityData(objUserEntity, objUserEntity1));

			// The search also finds emails that contain the supplied one; only the first user that has
			// the supplied email as one of its addresses (separated by ';') is read again, with its own
			// groups and roles.
			ArrayList objUserIDs = new ArrayList();
			foreach (UserDataSet.UsersRow objUserRow in objUserRetEntity.Users.Rows)
			{
				foreach (string strUserEmail in objUserRow.Email.Split(';'))
				{
					// The Count check keeps only the first matching user, even if several rows
					// list the same address. The comparison ignores case and surrounding spaces.
					if (0 == objUserIDs.Count && string.Equals(strUserEmail.Trim(), strEmail.Trim(), StringComparison.OrdinalIgnoreCase))
					{
						objUserIDs.Add(objUserRow.UserID);
					}
				}
			}
			// The user is read again by ID so the row passed to UpdateEntity is the full record.
			objUserRetEntity = (UserEntity)objUserDataAccess.FindEntity(objUserIDs);

			//Found user - check the email and reset the password
			if (objUserRetEntity.Users.Rows.Count > 0)
			{     
				// make sure the user is the one whose email matches the supplied email
				if (objUserIDs.Contains(objUserRetEntity.Users[0].UserID))
				{

					//Check for the SelfHelpAlllowed option is still set at True or False
					IEntityManager objEntityManager = InternalFactory.CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
					//Instantiating the findentity object that is required for getting the details of the SelfHelpAllowed 
					// Option  and the SelfHelpOptionID
					OptionsEntity objOptionsEntity1 = (OptionsEntity)objEntityManager.CreateEmptyEntity();
					// The two option rows form the find criteria in the same way as the user
					// lookups above.
					objOptionsEntity1.AddOptionsRow(15, "", "");

					OptionsEntity objOptionsEntity2 = (OptionsEntity)objEntityManager.CreateEmptyEntity();
					objOptionsEntity2.AddOptionsRow(1, "", "");

					FindEntityData objFindEntityData = new FindEntityData(objOptionsEntity1, objOptionsEntity2);

					OptionsEntity objRetOptionEntity = (OptionsEntity)objEntityManager.FindEntity(objFindEntityData);

					// The last returned option row decides; if no rows come back, upBound is -1
					// and the index lookup fails.
					int upBound = objRetOptionEntity.Options.Count - 1;
					// The comparison ignores case, so "True" and "TRUE" both allow the reset.
					if (objRetOptionEntity.Options[upBound].OptionValue.ToLower() == "true")
					{
					// Create a new Password
						string strPassword= GeneratePassword(10);

						// Generate a Password Hash
						string strHashedPassword = CreatePasswordHash(strPassword);

						// Update the User Properties
						IBusinessService businessService = BusinessFactory.CreateService();
						IEntityManager em = businessService.CreateEntityManager(EntityManagerEnum.UserEntityManager);
						// Only the hash is stored. The plain password exists only in strPassword
						// and the email that follows.
						objUserRetEntity.Users[0].Password = strHashedPassword;
						// The update happens before the email is sent, so if it throws, no email
						// goes out.
						em.UpdateEntity(objUserRetEntity);

						EmailNotifier objEmailNotifier = BusinessService.Get().GetInternalEmailNotifier();
						// The mail goes to the address the caller supplied, not to every address
						// stored on the user.
						objEmailNotifier.SendNewLogin(strEmail, objUserRetEntity.Users[0].UserName, strPassword);
						return true;
					}
					else
					{
						return false;
					}
				}
				return false;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// creates SHA1 base64 password hash
		/// </summary>
		/// <param name="strPwd"></param>
		/// <returns>string</returns>
		private static string CreateSHA1Base64Hash(string strPwd)
		{
			// The password is encoded as UTF-8 before hashing, so non-ASCII characters hash by
			// their UTF-8 bytes.
			UTF8Encoding objEncoder = new UTF8Encoding();

			//The incoming unhashed password converted to  a byte[]
			byte[] baUnhashedPassword = objEncoder.GetBytes(strPwd);

			SHA1 objHash1 = new SHA1CryptoServiceProvider(); 

			byte[] baHashPassword = objHash1.ComputeHash(baUnhashedPassword); 
 
			// 20 hash bytes become 28 Base64 characters ending in one '=', the length
			// IsPasswordHash checks for.
			string strHashPassword = Convert.ToBase64String(baHashPassword);

			return strHashPassword;
		}

		/// <summary>
		/// creates SHA1 Hex password hash
		/// </summary>
		/// <param name="strPwd"></param>
		/// <returns>string</returns>
		private static string CreateSHA1HexHash(string strPwd)
		{
			// This returns the SHA-1 hash as 40 uppercase hex characters, the form
			// AuthenticatePassword compares against.
			return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(strPwd, "sha1");
		}
	}
}
