/*
 * Installs or upgrades the application's SQL Server database as one step of the transacted setup.
 * InstallDatabase picks a path from the install options. With an existing database it checks that
 * the database is there, then optionally runs update scripts one at a time and stores the license
 * data. Otherwise it creates the database, runs the create-objects and initialize scripts, adds
 * logins and optionally stores the license. Both paths end by importing the language XML files.
 * Settings come from three data objects that ParseContext builds from the installer Context, and
 * every step reports to the shared ProgressManager instance.
 */
using System;
using System.Collections;
using System.Security;
using System.IO;
using System.Configuration.Install;
using System.Reflection;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;

using Renridor.ServiceDesk.Installer.Tools;
using Renridor.ServiceDesk.BusinessProcesses;
using JaltaZo;

namespace Renridor.ServiceDesk.Installer
{
	/// <summary>
	/// RunInstaller(true) marks the class as an installer to be run when its assembly is installed.
	/// </summary>
	[RunInstaller(true)]
	public class DatabaseInstaller : InstallerBase
	{
		#region Private Data
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The three settings objects are filled only by ParseContext while IsUninstall is false;
		/// on uninstall they stay null, so no uninstall path may read them.
		/// </summary>
		private DatabaseData _databaseData;
		private InstallOptionsData _installOptionsData;
		private WebApplicationData _webApplicationData;
		/// <summary>
		/// Set at the start of Install and Uninstall and read by ParseContext; Rollback leaves it
		/// unchanged.
		/// </summary>
		private bool IsUninstall = false;
		#endregion

		#region Constructors
		public DatabaseInstaller() : base()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Public Functions
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void Install(IDictionary stateSaver)
		{
			this.IsUninstall = false;
			// The base call sits outside the try, so an exception thrown there is not logged by
			// the catch below.
			base.Install(stateSaver);

			// Any failure is logged here and then passed on to the transacted parent, which
			// triggers a rollback.
			try
			{
				this.InstallDatabase();
			}
			catch(Exception ex)
			{
				Context.LogMessage(ex.Message);        
				Context.LogMessage(ex.StackTrace);
				if (ex.InnerException != null)
				{
					Context.LogMessage(ex.InnerException.Message);
					Context.LogMessage(ex.InnerException.StackTrace);
				}
				// A bare throw keeps the original stack trace for the parent installer.
				throw;
			}
		}

		/// <summary>
		/// Any exception from UninstallDatabase is swallowed, so it never reaches the caller.
		/// </summary>
		public override void Uninstall(IDictionary savedState)
		{
			this.IsUninstall = true;
			base.Uninstall(savedState);
			try
			{
				this.UninstallDatabase();
			}
			catch
			{/* Do nothing.*/}
		}

		/// <summary>
		/// Same swallowing as Uninstall, so a failed cleanup does not break the rollback of the
		/// other installers.
		/// </summary>
		public override void Rollback(IDictionary savedState)
		{
			base.Rollback(savedState);
			try
			{
				this.UninstallDatabase();
			}
			catch
			{/* Do nothing.*/}
		}
		#endregion

		#region Protected Functions
		protected override void ParseContext()
		{
			if (!this.IsUninstall)
			{
				this._databaseData = new DatabaseData();
				this._databaseData.FromContext(Context);
				
				this._installOptionsData = new InstallOptionsData();
				this._installOptionsData.FromContext(Context);

				this._webApplicationData = new WebApplicationData();
				this._webApplicationData.FromContext(Context);
			}
		}

		protected override void ValidateInstallerSettings()
		{
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Example: UseExistingDatabase true, UpgradeDatabase true and UpdateLicenseKey false gives
		/// an existence check, the upgrade loop, then the language import. With UseExistingDatabase
		/// false it gives create, init, the optional license step, then the language import.
		/// </summary>
		private void InstallDatabase()
		{
			if(this._installOptionsData.UseExistingDatabase)
			{
				// Uses the admin credentials, or integrated security when set, to check that the
				// database exists before anything touches it.
				bool databaseExists = SqlServerManager.SQLDatabaseExists(this._databaseData.DatabaseName, this._databaseData.SqlServer, this._databaseData.IntegratedSecurity, this._databaseData.AdminLogin, this._databaseData.AdminPassword);
				if (!databaseExists)
				{
					// Throwing here stops the install before any script runs; Install logs the
					// message and rethrows it.
					throw new Exception(string.Format("Database {0} don't exist on server {1}", this._databaseData.DatabaseName, this._databaseData.SqlServer));
				}

				// Upgrade runs before the license update, so the license data is written into the
				// upgraded schema.
				if (this._installOptionsData.UpgradeDatabase)
				{
					ProgressManager.Get().ReportProgress(ProgressTypeEnum.UpgradingDatabase);
					this.UpgradeExistingDatabase();
					ProgressManager.Get().ReportProgress(ProgressTypeEnum.DatabaseUpgraded);
				}

				if (this._installOptionsData.UpdateLicenseKey)
				{
					ProgressManager.Get().ReportProgress(ProgressTypeEnum.UpdatingLicenseKey);
					this.UpdateLicenseKey();
					ProgressManager.Get().ReportProgress(ProgressTypeEnum.LicenseKeyUpdated);
				}
			}
			else
			{
				ProgressManager.Get().ReportProgress(ProgressTypeEnum.InstallingDatabase);

				this.CreateDatabase();
				this.InitDatabase();

				ProgressManager.Get().ReportProgress(ProgressTypeEnum.DatabaseInstalled);

				if (this._installOptionsData.UpdateLicenseKey)
				{
					ProgressManager.Get().ReportProgress(ProgressTypeEnum.UpdatingLicenseKey);
					this.UpdateLicenseKey();
					ProgressManager.Get().ReportProgress(ProgressTypeEnum.LicenseKeyUpdated);
				}
			}
			
			// Runs after either path. On the upgrade path UpgradeExistingDatabase has already
			// imported once, so the languages are imported twice there.
			this.ImportLanguagesToDatabase();
		}
		
		/// <summary>
		/// Reports the uninstall progress pair only; the database itself is left as it is.
		/// </summary>
		private void UninstallDatabase()
		{
			ProgressManager.Get().ReportProgress(ProgressTypeEnum.UninstallingDatabase);
			ProgressManager.Get().ReportProgress(ProgressTypeEnum.DatabaseUninstalled);
		}

		private void DestroyDatabase()
		{
			bool databaseExists = SqlServerManager.SQLDatabaseExists(this._databaseData.DatabaseName, this._databaseData.SqlServer, this._databaseData.IntegratedSecurity, this._databaseData.AdminLogin, this._databaseData.AdminPassword);
			if (databaseExists)
			{
				SqlServerManager.DeleteSqlDatabase(this._databaseData.AdminConnectionStringToServer, this._databaseData.DatabaseName);
			}
		}

		/// <summary>
		/// Uses the admin connection to the server, not to the database, because the database does
		/// not exist yet.
		/// </summary>
		private void CreateDatabase()
		{
			if (!this._installOptionsData.UseExistingDatabase)
			{
				SqlServerManager.CreateSqlDatabase(this._databaseData.AdminConnectionStringToServer, this._databaseData.DatabaseName);
			}
		}

		/// <summary>
		/// Returns the whole file as one string. A missing file throws, which fails the calling
		/// step.
		/// </summary>
		private string ReadScript(string scriptFilename)
		{
			StreamReader streamReader = new StreamReader(scriptFilename);
			string script = streamReader.ReadToEnd();
			streamReader.Close();

			return script;
		}

		/// <summary>
		/// Works on the version and connection string passed in instead of _databaseData. The
		/// updated version lives only in the local parameter, so the caller never sees the final
		/// value.
		/// </summary>
		public void UpgradeExistingDatabase(string CurrentDatabaseVersion, string AdminConnectionStringToDatabase)
		{
			string script = string.Empty;
			string installerPath = Constants.SetupFilesAndFolders.InstallerPath;
			
			string lastDatabaseVersion = "4.1.7.1";

			// Each pass asks the versions XML for the script that follows the current version,
			// runs it, then reads the version back from the database. The loop ends when the
			// version equals the target string or no next script exists.
			while(CurrentDatabaseVersion != lastDatabaseVersion)
			{
				string databaseVersionsXmlFile = installerPath + "Setup\\Database" + Path.DirectorySeparatorChar + "DatabaseVersions.xml";
				string scriptFilename = ConfigReader.GetNextSQLScriptToRun(databaseVersionsXmlFile, CurrentDatabaseVersion);
				
				// If there is no version to upgrade
				if (scriptFilename == null)
					break;
				
				string updateScriptsFolderPath = installerPath + "Setup\\Database" + Path.DirectorySeparatorChar + @"SQLScripts" + Path.DirectorySeparatorChar + "Update Scripts" + Path.DirectorySeparatorChar;
				
				string scriptPath = updateScriptsFolderPath + scriptFilename;

				script = this.ReadScript(scriptPath);
				SqlServerManager.ExecuteSqlScript(AdminConnectionStringToDatabase, script);

				// If a script leaves the reported version unchanged, the next pass looks up that
				// same version again.
				CurrentDatabaseVersion = SqlServerManager.GetDatabaseVersion(AdminConnectionStringToDatabase);
			}

			this.ImportLanguagesToDatabase();
		}
		
		/// <summary>
		/// Same loop as the overload above, but it reads and writes
		/// _databaseData.CurrentDatabaseVersion, so the new version stays on the shared settings
		/// object.
		/// </summary>
		public void UpgradeExistingDatabase()
		{
			string script = string.Empty;
			string installerPath = Constants.SetupFilesAndFolders.InstallerPath;
			
			string lastDatabaseVersion = "4.1.7.1";

			while(this._databaseData.CurrentDatabaseVersion != lastDatabaseVersion)
			{
				string databaseVersionsXmlFile = installerPath + "Setup\\Database" + Path.DirectorySeparatorChar + "DatabaseVersions.xml";
				string scriptFilename = ConfigReader.GetNextSQLScriptToRun(databaseVersionsXmlFile, this._databaseData.CurrentDatabaseVersion);
				
				// If there is no version to upgrade
				if (scriptFilename == null)
					break;
				
				string updateScriptsFolderPath = installerPath + "Setup\\Database" + Path.DirectorySeparatorChar + @"SQLScripts" + Path.DirectorySeparatorChar + "Update Scripts" + Path.DirectorySeparatorChar;
				
				string scriptPath = updateScriptsFolderPath + scriptFilename;

				script = this.ReadScript(scriptPath);
				SqlServerManager.ExecuteSqlScript(this._databaseData.AdminConnectionStringToDatabase, script);
				
				this._databaseData.CurrentDatabaseVersion = SqlServerManager.GetDatabaseVersion(this._databaseData.AdminConnectionStringToDatabase);
			}

			this.ImportLanguagesToDatabase();
		}

		/// <summary>
		/// Decodes the license key into XML and reads the first row of the first table for the
		/// edition name and both licence counts. It then writes these together with the raw key
		/// through the admin connection to the database.
		/// </summary>
		private void UpdateLicenseKey()
		{
			string applicationType = "1";
			string namedLicences = "1";
			string concurentLicences = "0";
			string licenseKey = this._databaseData.LicenseKey;

			byte[] modulus = new byte[1024/8];
			byte[] exponent = new byte[3]{0x01,0x00,0x01};
			
			System.Security.Cryptography.RSAParameters publicKey = new System.Security.Cryptography.RSAParameters();
			publicKey.Exponent = exponent;
			publicKey.Modulus = modulus;

			string licenseKeyData = LicenceVerificationManager.ComputeDataFromLicenceKey(licenseKey);
			Console.Write(licenseKeyData);
			
			// Load license data in a XML document.
			DataSet verificationResultDataset = new DataSet();
			StringReader reader = new StringReader(licenseKeyData);
			// DataSet infers its tables from the XML. If the XML yields no table or no row, the
			// indexing below throws, and the exception reaches Install.
			verificationResultDataset.ReadXml(reader);
			reader.Close();
			
			// The Standard name maps to "1" and the Professional name to "2"; any other name keeps
			// the default "1".
			if(verificationResultDataset.Tables[0].Rows[0]["applicationType"].ToString() == "RenridorHelpDeskStandard")
			{
				applicationType = "1";
			}
			else if(verificationResultDataset.Tables[0].Rows[0]["applicationType"].ToString() == "RenridorHelpDeskProfessional")
			{
				applicationType = "2";
			}

			// The counts are passed on as the strings found in the XML, without numeric checks.
			namedLicences = verificationResultDataset.Tables[0].Rows[0]["namedLicences"].ToString();
			concurentLicences = verificationResultDataset.Tables[0].Rows[0]["concurentLicences"].ToString();

			SqlServerManager.InsertLicenseKeyData(this._databaseData.AdminConnectionStringToDatabase, licenseKey, applicationType, namedLicences, concurentLicences);
		}

		/// <summary>
		/// Every failure is swallowed, so the language import can never fail the install.
		/// </summary>
		private void ImportLanguagesToDatabase()
		{
			try
			{
				string installerPath = Constants.SetupFilesAndFolders.InstallerPath;
				string langPath = installerPath + "Setup" + Path.DirectorySeparatorChar + "Application" + Path.DirectorySeparatorChar + "Languages";
				
				string[] langFiles = new string[159];

				// If the Languages folder is missing, nothing is imported and no web.config is
				// copied.
				if (Directory.Exists(langPath))
				{
					langFiles = Directory.GetFiles(langPath, "*.xml");

					string sourceWebConfig = this._webApplicationData.VirtualDirectoryPhysicalPath + Path.DirectorySeparatorChar + "web.config";
					string destinationWebConfig = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "web.config";
					// A copy of the web application's web.config is placed beside the executing
					// assembly for the import and deleted after the loop. The true flag overwrites
					// any copy already there.
					File.Copy(sourceWebConfig, destinationWebConfig, true);

					LanguageManager languageManager = new LanguageManager();
					foreach(string langFile in langFiles)
					{
						// An error opening a file falls outside the inner try. It goes to the
						// outer catch, which skips the remaining files and the web.config delete.
						using(FileStream fileStream = new FileStream(langFile, FileMode.Open, FileAccess.Read))
						{
							try
							{
								// A file that fails to import is skipped and the loop moves on to
								// the next one.
								LanguageInfo languageInfo = languageManager.Import(null, fileStream);
							}
							catch(Exception)
							{
							}
						}
					}

					File.Delete(destinationWebConfig);
				}

			}
			catch(Exception)
			{
			}
		}
		#endregion

		/// <summary>
		/// Reached only from the new-database path of InstallDatabase. The create-objects and
		/// initialize scripts run in this fixed order, and their failures propagate. The two login
		/// steps swallow their own errors.
		/// </summary>
		private void InitDatabase()
		{
			string installerPath = Constants.SetupFilesAndFolders.InstallerPath;

			string machinename = Environment.MachineName;
			string script = string.Empty;
			
			string databaseScriptsPath = installerPath + "Setup\\Database" + Path.DirectorySeparatorChar + "SQLScripts" + Path.DirectorySeparatorChar;

			ProgressManager.Get().ReportProgress(ProgressTypeEnum.CreatingDatabaseObjects);

			string createObjectsScriptPath = databaseScriptsPath + "JalroRio_Database_CreateObjects.sql";
			script = this.ReadScript(createObjectsScriptPath);
			SqlServerManager.ExecuteSqlScript(this._databaseData.AdminConnectionStringToDatabase, script);

			ProgressManager.Get().ReportProgress(ProgressTypeEnum.DatabaseObjectsCreated);
			
			ProgressManager.Get().ReportProgress(ProgressTypeEnum.InitializingDatabase);

			script = string.Empty;
			string initializeDatabaseScriptPath = databaseScriptsPath + "JalroRio_Database_Initialize.sql";
			script = this.ReadScript(initializeDatabaseScriptPath);
			SqlServerManager.ExecuteSqlScript(this._databaseData.AdminConnectionStringToDatabase, script);
	
			ProgressManager.Get().ReportProgress(ProgressTypeEnum.DatabaseInitialized);

			ProgressManager.Get().ReportProgress(ProgressTypeEnum.AddingDatabaseUser);

			if (this._databaseData.IntegratedSecurity)
			{
				try
				{
					script = string.Empty;
					string createLoginScriptPath = databaseScriptsPath + "JalroRio_Database_CreateLogin.sql";
					string createLoginScript = this.ReadScript(createLoginScriptPath);
					// The placeholders are replaced as plain text before execution, so the values
					// are inserted into the SQL exactly as given.
					string queryStringCreateLogin = createLoginScript.Replace("@User@", this._databaseData.User);
					queryStringCreateLogin = queryStringCreateLogin.Replace("@DatabaseName@", this._databaseData.DatabaseName);
					// The integrated-security login is mapped to the db_owner role.
					queryStringCreateLogin = queryStringCreateLogin.Replace("@Role@", "db_owner");
					SqlServerManager.ExecuteSqlScript(this._databaseData.AdminConnectionStringToDatabase, queryStringCreateLogin);
				}
				catch
				{/*Do nothing*/}
				
				// Reported even when the login script failed. Together with the block below,
				// DatabaseUserAdded can be reported twice.
				ProgressManager.Get().ReportProgress(ProgressTypeEnum.DatabaseUserAdded);
			}

			// Always true here, because InitDatabase is called only when UseExistingDatabase is
			// false.
			if (!this._installOptionsData.UseExistingDatabase)
			{
				try
				{
					script = string.Empty;
					string createNewLoginScriptPath = databaseScriptsPath + "JalroRio_Database_CreateNewLogin.sql";
					string createNewLoginScript = this.ReadScript(createNewLoginScriptPath);
					string queryStringCreateNewLogin = createNewLoginScript.Replace("@User@", this._databaseData.NewUserLogin);
					queryStringCreateNewLogin = queryStringCreateNewLogin.Replace("@Password@", this._databaseData.NewUserPassword);
					queryStringCreateNewLogin = queryStringCreateNewLogin.Replace("@DatabaseName@", this._databaseData.DatabaseName);
					SqlServerManager.ExecuteSqlScript(this._databaseData.AdminConnectionStringToDatabase, queryStringCreateNewLogin);
				}
				catch
				{/*Do nothing*/}
				
				ProgressManager.Get().ReportProgress(ProgressTypeEnum.DatabaseUserAdded);
			}
		}
	}
}
