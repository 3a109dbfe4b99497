using System;
using System.Collections;
using System.DirectoryServices;
using System.Security.Principal;
using System.Text;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;

namespace Renridor.ServiceDesk.BusinessProcesses.BusinessComponent
{
	/// <summary>
	/// Summary description for IdentificationManager.
	/// </summary>
	internal class IdentificationManager : IIdentificationManager
	{
		/// <summary>
		/// verifies username and password from AD (domain\\username form works, too)
		/// </summary>
		/// <param name="domain"></param>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="bShortDomainName">true when the username may come without a domain and the given domain is to be used</param>
		/// <returns></returns>		
		private bool ActiveDirectoryAuth(string domain, string username,string password, bool bShortDomainName)
		{
			// Guard against an empty username
			if( (null != username) && (String.Empty != username) )
			{
				// This must end up as exactly two parts, domain then account; any other shape
				// skips the bind and returns false.
				string[] strParsedUserAndDomain = null; 
				if( bShortDomainName )
				{
					// ! DOMAIN not reported by NT, try it from options
					if( (null != domain) && (String.Empty != domain) )
					{
						strParsedUserAndDomain = username.Split('\\');

						if( (strParsedUserAndDomain == null) || (2 != strParsedUserAndDomain.Length) )
							strParsedUserAndDomain = new string[]{domain,username};
					}
					// ! short username only
					else
						strParsedUserAndDomain = username.Split('\\');
				}
				// ! already long
				else
					strParsedUserAndDomain = username.Split('\\');

				if( (null != strParsedUserAndDomain) && (2 == strParsedUserAndDomain.Length) )
				{
					DirectoryEntry objDirEntry = new DirectoryEntry("LDAP://" + strParsedUserAndDomain[0], strParsedUserAndDomain[1], password);
					
					// Reading NativeObject binds with the given credentials; a failed bind throws
					// and is reported as false rather than passed on.
					try
					{
						// Bind to the native AdsObject to force authentication.
						Object obj = objDirEntry.NativeObject;
						DirectorySearcher objSearcher = new DirectorySearcher(objDirEntry);

						// Escaping stops characters such as * or ( in the account name from
						// widening or breaking the filter.
						objSearcher.Filter = "(SAMAccountName=" + EscapeLdapFilterValue(strParsedUserAndDomain[1]) + ")";
						objSearcher.PropertiesToLoad.Add("cn");
						SearchResult objSResult = objSearcher.FindOne();

						if( null != objSResult)
						{
							return true;
						}
					}
					catch
					{
						return false;
					}
				}
			}
			else
			{
				return false;
			}

			return false;
		}

		/// <summary>
		/// Each filter metacharacter becomes a backslash plus two hex digits, so a*b becomes a\2ab.
		/// The backslash itself is escaped too.
		/// </summary>
		private static string EscapeLdapFilterValue(string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in value)
			{
				switch (c)
				{
					case '\\': sb.Append("\\5c"); break;
					case '*': sb.Append("\\2a"); break;
					case '(': sb.Append("\\28"); break;
					case ')': sb.Append("\\29"); break;
					case '\0': sb.Append("\\00"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		private UserEntity _loggedUser = null;
		private string _loggedUsersPersistanceKey = "loggedUsers_key"; //SortedList
		private string _loggedUsersIdentificationObjectPersistanceKey = "loggedUsersIdentificationObject_key"; //Identification objects

		//Identification is in BP because of the changes in Permissions
		//Authentication is in BDL because of User Entities
		public LogInResult LogIn(string domain, string username, string password, bool bNTLMAuthenticated)
		{
			IEntityManager entityManager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.OptionsEntityManager);
			OptionsEntity optionsWhere = entityManager.CreateEmptyEntity() as OptionsEntity;
			optionsWhere.AddOptionsRow(1L,"","");
			OptionsEntity optionsFirst = entityManager.CreateEmptyEntity() as OptionsEntity;
			optionsFirst.AddOptionsRow(18L,"","");
			OptionsEntity options = entityManager.FindEntity(new FindEntityData(optionsFirst, optionsWhere)) as OptionsEntity;

			// bool.Parse accepts only True or False in any case; another value or no options row
			// throws out of LogIn.
			bool tmpADShorDomain = bool.Parse( options.Options[0].OptionValue );
			// An NTLM-authenticated caller skips both checks; otherwise the local password check
			// runs only when the directory check fails.
			if( (!bNTLMAuthenticated) && (!ActiveDirectoryAuth(domain,username,password, tmpADShorDomain)) && (!Authentication.AuthenticatePassword(username,password)) )
			{
				return LogInResult.WrongUserNameOrPassword;
			}

			UserEntity user = null;
			// The lookup order follows the option: qualified name first when true, bare name first
			// otherwise. username is rewritten only when the qualified form matched, so the
			// licence check sees the name that was found.
			if( tmpADShorDomain)
			{
				// ! SHORT USERNAME WITH DOMAIN
				user = GetUserData(domain + "\\" + username, password);
				if( 0 == user.Users.Rows.Count )
				{
					user = GetUserData(username, password);
					if( 0 == user.Users.Rows.Count )
					{
						return LogInResult.WrongUserNameOrPassword;
					}
				}
				else
					username = domain + "\\" + username;
			}
			else
			{
				// ! LONG USERNAME 
				user = GetUserData(username, password);
				
				if( 0 == user.Users.Rows.Count )
				{
					user = GetUserData(domain + "\\" + username, password);
					if( 0 == user.Users.Rows.Count )
						return LogInResult.WrongUserNameOrPassword;
					else
						username = domain + "\\" + username;					 
				}
			}

			// The previous user's session is released before the new one is counted.
			if (IsUserLogged) //1 Logout if another user is logged in identificationmanager
			{
				LogOut();
			}

			//Check license
			if ((SupportsUserCountManagement) && (!(LoggedUsers.ContainsKey(user.Users[0].UserID))))
			{
				LicenceVerificationResult result = BusinessService.Get().GetInternalLicenceManager().CanLogIn(username);
				switch (result)
				{
					case LicenceVerificationResult.NotEnoughLicenses :
						return LogInResult.NotEnoughLicenses;
					case LicenceVerificationResult.InvalidLicenseData :
						return LogInResult.InvalidLicenseData;
				}
			}

			// Several matching rows are not a login and yield UnknownError.
			if (user.Users.Rows.Count == 1)
			{
				if (SupportsUserCountManagement)//6 Record data into application memory
				{
					Permissions permissions = new Permissions(user);

					LoggedUserInfo info =(LoggedUserInfo) LoggedUsers[user.Users[0].UserID];
					if (info == null)
					{
						info = new LoggedUserInfo();
						info.UserType = permissions.GetUserType();

						LoggedUsers[user.Users[0].UserID] =  info;
					}
					// There is one increment per login; LogOut and CleanUp decrement and drop the
					// entry at zero.
					info.LoggedUserCount++;				
				}

				IEntityManager entityManagerLogLogin = BusinessService.Get().CreateEntityManager(EntityManagerEnum.UserLoginLogEntityManager);
				UserLoginLogEntity userLoginLogEntity = (UserLoginLogEntity) entityManagerLogLogin.CreateEmptyEntity();
				userLoginLogEntity.AddUserLoginLogRow(user.Users[0].UserID);
				entityManagerLogLogin.CreateEntity(userLoginLogEntity);

				_loggedUser = user; //Set the logged user

				return LogInResult.Success;
			}

			return LogInResult.UnknownError;
		}

		/// <summary>
		/// The provider is passed in and the list is never created here; the current user is
		/// cleared even when nothing was counted.
		/// </summary>
		public void CleanUp(IPersistenceProvider objPersistenceProvider)
		{		
			if (IsUserLogged)
			{
				SortedList loggedUsers = (SortedList) objPersistenceProvider.LoadObjectApplicationWide(_loggedUsersPersistanceKey);
				if (loggedUsers != null)
				{
					//Get user record
					LoggedUserInfo info =(LoggedUserInfo) loggedUsers[LoggedUserID];
					if (info != null)
					{
						//Reduce the logged user count for particular user
						info.LoggedUserCount--;
						//If user count is 0 => remove user record from the list
						if (info.LoggedUserCount == 0) 
						{
							loggedUsers.Remove(LoggedUserID);
						}
					}
				}
			}

			//Unset the flag if user is logged or not, to false
			_loggedUser = null;
		}

		public void LogOut()
		{
			if ((IsUserLogged) && (SupportsUserCountManagement))
			{
				//Get the login record from the persistence provider
				LoggedUserInfo info =(LoggedUserInfo) LoggedUsers[LoggedUserID];
				if (info != null)
				{					
					//Reduce the logged user count for particular user
					info.LoggedUserCount--;
					//If user count is 0 => remove user record from the list
					if (info.LoggedUserCount == 0) 
					{
						LoggedUsers.Remove(LoggedUserID);
					}
				}
			}
			_loggedUser = null;
		}
		/// <summary>
		/// True if a user is logged in
		/// </summary>
		public bool IsUserLogged
		{
			get
			{					
				return _loggedUser != null;
			}
		}

		/// <summary>
		/// This throws when no user is logged in; check IsUserLogged first.
		/// </summary>
		public long LoggedUserID
		{
			get
			{	
				return _loggedUser.Users[0].UserID;
			}
		}

		public string LoggedUserName
		{
			get
			{
				return _loggedUser.Users[0].UserName;
			}
		}

		public UserEntity LoggedUser
		{
			get
			{
				return _loggedUser;
			}
		}

		/// <summary>
		/// This counts distinct user IDs, not sessions.
		/// </summary>
		public int LoggedUserCount
		{
			get
			{
				return LoggedUsers.Count;
			}
		}
						
		/// <summary>
		/// The index runs from 0 to LoggedUserCount - 1 in ascending user ID order.
		/// </summary>
		public long GetLoggedUserID(int index)
		{
			return (long) LoggedUsers.GetKey(index);
		}

		public UserEntityEnum GetLoggedUserType(int index)
		{
			return ((LoggedUserInfo) LoggedUsers.GetByIndex(index)).UserType;
		}

		public bool SupportsUserCountManagement
		{
			get
			{
				return BusinessService.PersistenceProvider != null;
			}
		}


		/// <summary>
		/// The list is created on first use under one application-wide key and shared by all
		/// instances; entries change in place with no further save.
		/// </summary>
		private SortedList LoggedUsers
		{ 
			get
			{
				if ( BusinessService.PersistenceProvider != null)
				{
					object tmp = BusinessService.PersistenceProvider.LoadObjectApplicationWide(_loggedUsersPersistanceKey);

					//If there is no "LoggedUsers" object -> create it
					if (tmp == null)
					{
						tmp = new SortedList();
						BusinessService.PersistenceProvider.SaveObjectApplicationWide(_loggedUsersPersistanceKey,tmp);	
					}

					return (SortedList) tmp;
				}

				throw new PersistenceProviderNotSetException();
			}
		}
		
		private UserEntity GetUserData( string username, string password)
		{
			UserEntity userWhere = new UserEntity();
			userWhere.AddUsersRow(username,"",true);//FidUser, Login, isNormalUser

			UserEntity userFirst = new UserEntity();
			userFirst.AddUsersRow(true.ToString(),"",true);//FidUser, Login, isNormalUser

			//Get USER from persistence provider
			UserDataAccess userDataAccess = new UserDataAccess();
			UserEntity user = (UserEntity) userDataAccess.FindEntity(new FindEntityData(userWhere,userFirst));
			return user;
		}
	}
}
