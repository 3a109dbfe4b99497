/*
 * Collects the SQL Server location, database name, license key and three sets of login fields, and
 * turns them into connection strings and installer arguments. Each of the six connection-string
 * getters rebuilds its value from the current fields on every read, so no call order is needed
 * after a setter changes a value. ToCommands writes the settings as /name=value entries keyed by
 * InstallParameterEnum members. FromContext reads the same keys back out of an InstallContext's
 * Parameters, so a new setting has to be added to both.
 */
using System.Text;
using System.Configuration.Install;
using System;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// Summary description for DatabaseData.
	/// </summary>
	public class DatabaseData
	{
		private string _sqlServer;
		private string _databaseName;
		
		private string _adminLogin;
		private string _adminPass;
		private string _userLogin;
		private string _userPass;
		private string _newUserLogin;
		private string _newUserPass;
		private string _currentDatabaseVersion;

		private string _adminConnectionStringToDatabase;
		private string _adminConnectionStringToServer;
		private string _userConnectionStringToDatabase;
		private string _userConnectionStringToServer;
		private string _newUserConnectionStringToDatabase;
		private string _newUserConnectionStringToServer;
		private string _licenseKey;

		/// <summary>
		/// Starts true, but FromContext replaces it with IsParameterTrue, so a context without the
		/// IntegratedSecurity switch leaves it false.
		/// </summary>
		private bool _integratedSecurity = true;

		public DatabaseData()
		{
		}

		public string LicenseKey
		{
			get{return _licenseKey;}
			set{_licenseKey = value;}
		}

		public string CurrentDatabaseVersion
		{
			get{return _currentDatabaseVersion;}
			set{_currentDatabaseVersion = value;}
		}

		public string AdminLogin
		{
			get
			{
				return _adminLogin;
			}
			set{_adminLogin = value;}
		}

		public string AdminPassword
		{
			get
			{
				return _adminPass;
			}
			set{_adminPass = value;}
		}

		public string UserLogin
		{
			get
			{
				return _userLogin;
			}
			set{_userLogin = value;}
		}

		public string UserPassword
		{
			get
			{
				return _userPass;
			}
			set{_userPass = value;}
		}

		public string NewUserLogin
		{
			get
			{
				return _newUserLogin;
			}
			set{_newUserLogin = value;}
		}

		public string NewUserPassword
		{
			get
			{
				return _newUserPass;
			}
			set{_newUserPass = value;}
		}

		public string SqlServer
		{
			get
			{
				return _sqlServer;
			}
			set{_sqlServer = value;}
		}

		public string DatabaseName
		{
			get
			{
				return _databaseName;
			}
			set{_databaseName = value;}
		}

		public bool IntegratedSecurity
		{
			get{ return _integratedSecurity; }
			set{ _integratedSecurity = value; }
		}

		/// <summary>
		/// Rebuilds on every read; the backing field only keeps the last result and is overwritten
		/// each time.
		/// </summary>
		public string AdminConnectionStringToDatabase
		{
			get
			{
				this.BuildAdminConnectionStringToDatabase();
				return _adminConnectionStringToDatabase;
			}
		}

		public string AdminConnectionStringToServer
		{
			get
			{
				this.BuildAdminConnectionStringToServer();
				return _adminConnectionStringToServer;
			}			
		}

		public string NewUserConnectionStringToDatabase
		{
			get
			{
				this.BuildNewUserConnectionStringToDatabase();
				return _newUserConnectionStringToDatabase;
			}
		}

		public string NewUserConnectionStringToServer
		{
			get
			{
				this.BuildNewUserConnectionStringToServer();
				return _newUserConnectionStringToServer;
			}			
		}

		public string UserConnectionStringToDatabase
		{
			get
			{
				this.BuildUserConnectionStringToDatabase();
				return _userConnectionStringToDatabase;
			}
		}

		public string UserConnectionStringToServer
		{
			get
			{
				this.BuildUserConnectionStringToServer();
				return _userConnectionStringToServer;
			}			
		}

		/// <summary>
		/// Only Win32NT version 5.2 gets NTAUTHORITY; every other platform or version, including
		/// 5.0 and 5.1, gets ASPNET.
		/// </summary>
		public String User
		{
			get
			{
				System.OperatingSystem os = System.Environment.OSVersion;

				//Windows 2003
				if (os.Platform == System.PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor == 2) 
				{
					return Constants.Users.NTAUTHORITY;
				}
				else
				{
					return Constants.Users.ASPNET;
				}
			}
		}
		
		/// <summary>
		/// Appends ";database=" and the name to the freshly built admin server string; an empty
		/// DatabaseName leaves the result empty even when a server is set.
		/// </summary>
		private void BuildAdminConnectionStringToDatabase()
		{
			_adminConnectionStringToDatabase = String.Empty;
			if(this.DatabaseName != String.Empty)
			{
				this.BuildAdminConnectionStringToServer();
				StringBuilder str = new StringBuilder();
				str.Append(_adminConnectionStringToServer);
				str.Append(";database=");
				str.Append(this.DatabaseName);
				_adminConnectionStringToDatabase = str.ToString();
			}
		}

		/// <summary>
		/// Example: SqlServer "(local)", IntegratedSecurity false, AdminLogin "admin",
		/// AdminPassword "pw" gives "data source=localhost;user id=admin;password=pw". With
		/// IntegratedSecurity true the credentials are replaced by ";Integrated Security=SSPI". An
		/// empty server name leaves the result empty.
		/// </summary>
		private void BuildAdminConnectionStringToServer()
		{
			_adminConnectionStringToServer = String.Empty;
			if(this._sqlServer != String.Empty)
			{
				StringBuilder str = new StringBuilder();
				str.Append("data source=");
				// Only the exact text "(local)" is rewritten to localhost; the comparison is
				// case-sensitive, so any other spelling passes through unchanged.
				if (_sqlServer == "(local)")
				{
					str.Append("localhost");
				}
				else
				{
					str.Append(_sqlServer);
				}

				if (_integratedSecurity)
				{
					str.Append(";Integrated Security=SSPI");
				}
				else
				{
					str.Append(";user id=");
					str.Append(this.AdminLogin);
					str.Append(";password=");
					str.Append(this.AdminPassword);
				}
				_adminConnectionStringToServer = str.ToString();
			}
		}

		private void BuildUserConnectionStringToDatabase()
		{
			_userConnectionStringToDatabase = String.Empty;
			if(this.DatabaseName != String.Empty)
			{
				this.BuildUserConnectionStringToServer();
				StringBuilder str = new StringBuilder();
				str.Append(_userConnectionStringToServer);
				str.Append(";database=");
				str.Append(this.DatabaseName);
				_userConnectionStringToDatabase = str.ToString();
			}
		}

		/// <summary>
		/// Always uses Windows authentication: IntegratedSecurity is not consulted, and UserLogin
		/// and UserPassword never reach this string.
		/// </summary>
		private void BuildUserConnectionStringToServer()
		{
			_userConnectionStringToServer = String.Empty;
			if(this._sqlServer != String.Empty)
			{
				StringBuilder str = new StringBuilder();
				str.Append("data source=");
				if (_sqlServer == "(local)")
				{
					str.Append("localhost");
				}
				else
				{
					str.Append(_sqlServer);
				}
				str.Append(";Integrated Security=SSPI");

				_userConnectionStringToServer = str.ToString();
			}
		}

		private void BuildNewUserConnectionStringToDatabase()
		{
			_newUserConnectionStringToDatabase = String.Empty;
			if(this.DatabaseName != String.Empty)
			{
				this.BuildNewUserConnectionStringToServer();
				StringBuilder str = new StringBuilder();
				str.Append(_newUserConnectionStringToServer);
				str.Append(";database=");
				str.Append(this.DatabaseName);
				_newUserConnectionStringToDatabase = str.ToString();
			}
		}

		/// <summary>
		/// Same layout as the admin server string, but the SQL login branch uses NewUserLogin and
		/// NewUserPassword.
		/// </summary>
		private void BuildNewUserConnectionStringToServer()
		{
			_newUserConnectionStringToServer = String.Empty;
			if(this._sqlServer != String.Empty)
			{
				StringBuilder str = new StringBuilder();
				str.Append("data source=");
				if (_sqlServer == "(local)")
				{
					str.Append("localhost");
				}
				else
				{
					str.Append(_sqlServer);
				}
				if (_integratedSecurity)
				{
					str.Append(";Integrated Security=SSPI");
				}
				else
				{
					str.Append(";user id=");
					str.Append(this.NewUserLogin);
					str.Append(";password=");
					str.Append(this.NewUserPassword);
				}
				_newUserConnectionStringToServer = str.ToString();
			}
		}

		/// <summary>
		/// Produces one array element per setting, in a fixed order ending with LicenseKey. Every
		/// piece but the last ends with a comma, and TrimEnd drops any trailing comma so Split
		/// leaves no empty final element.
		/// </summary>
		public string[] ToCommands()
		{
			string commands = string.Format("/{0}={1},",
				InstallParameterEnum.SqlServer,
				SqlServer);
			// The true case is written as a bare switch with no value. The false case needs the
			// explicit =false, together with the admin login and password.
			if(this.IntegratedSecurity)
			{
				commands += string.Format("/{0},",
					InstallParameterEnum.IntegratedSecurity);
			}
			else 
			{
				commands += string.Format("/{0}=false,/{1}={2},/{3}={4},",
					InstallParameterEnum.IntegratedSecurity,
					InstallParameterEnum.SqlServerLogin,
					AdminLogin,
					InstallParameterEnum.SqlServerPass,
					AdminPassword);
			}
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.DatabaseName,
				DatabaseName);
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.CurrentDatabaseVersion,
				CurrentDatabaseVersion);
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.NewUserLogin,
				NewUserLogin);
			commands += string.Format("/{0}={1},",
				InstallParameterEnum.NewUserPass,
				NewUserPassword);

            commands += string.Format("/{0}={1}",
                InstallParameterEnum.LicenseKey,
                LicenseKey);
			char[] sep = ",".ToCharArray();
			return commands.TrimEnd(sep).Split(sep);
		}
		
		public void FromCommands(string[] commands)
		{
		}
		
		/// <summary>
		/// Reads each setting under the same InstallParameterEnum key that ToCommands writes, and
		/// overwrites every field it covers. A key missing from the context gives a null string.
		/// UserLogin and UserPassword are not read here, so they keep their earlier values.
		/// </summary>
		public void FromContext(InstallContext context)
		{
			_sqlServer = context.Parameters[InstallParameterEnum.SqlServer.ToString()];
			_databaseName = context.Parameters[InstallParameterEnum.DatabaseName.ToString()];
			_integratedSecurity = context.IsParameterTrue(InstallParameterEnum.IntegratedSecurity.ToString());
			_adminLogin = context.Parameters[InstallParameterEnum.SqlServerLogin.ToString()];
			_adminPass = context.Parameters[InstallParameterEnum.SqlServerPass.ToString()];
			_currentDatabaseVersion = context.Parameters[InstallParameterEnum.CurrentDatabaseVersion.ToString()];
			_newUserLogin = context.Parameters[InstallParameterEnum.NewUserLogin.ToString()];
			_newUserPass = context.Parameters[InstallParameterEnum.NewUserPass.ToString()];
            _licenseKey = context.Parameters[InstallParameterEnum.LicenseKey.ToString()];
		}
	}
}
