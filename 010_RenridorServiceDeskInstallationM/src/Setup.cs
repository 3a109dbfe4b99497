using System;
using System.IO;
using System.Collections;
using System.Configuration.Install;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security.Permissions;
using System.Security.Policy;

using Renridor.ServiceDesk.Installer;
using Renridor.ServiceDesk.Installer.Tools;

namespace Renridor.ServiceDesk.InstallationManagerConsole
{
	class Setup
	{
		/// <summary>
		/// Lists installed instances; it is loaded once per Setup, in the constructor.
		/// </summary>
		private InstallationConfig _config = null;
		/// <summary>
		/// Read by AfterInstallEventHandler and AfterUninstallEventHandler, so it must point at the
		/// right instance before the installer runs.
		/// </summary>
		private InstallationInstance _activeInstallation = null;

		public Setup()
		{
			LoadConfiguration();
		}

		#region Public Methods

		/// <summary>
		/// Installs all the necessary files and settings
		/// </summary>
		public void InstallInstance(InstallContext installerContext)
		{
			_activeInstallation = GetInstallationData(installerContext);

			// The web site the instance goes to, as the setup wizard chooses it: its root folder is
			// where the web application step puts the shared client scripts.
			IISManager.ListAllWebSites();
			// The chosen Website value is matched against each site's server comment to get the
			// IIS site name, which must be set before Connect.
			IISManager.WebSiteName = IISManager.FindWebSiteNameUsingServerCommentProperty(_activeInstallation.WebApplication.WebSite);
			IISManager.Connect();

			JalroRioInstaller installer = new JalroRioInstaller();
			// The instance is recorded in the config only from this handler, that is, once the
			// installer raises AfterInstall.
			installer.AfterInstall += new InstallEventHandler(AfterInstallEventHandler);
			installer.Context = installerContext;
			installer.Install(new System.Collections.Hashtable());
		}

		/// <summary>
		/// Removes all the modules and settings related to the application
		/// </summary>
		public void UninstallInstance(InstallContext installerContext)
		{
			// UninstallAll removes every recorded instance; otherwise the InstanceName parameter
			// picks one.
			if (installerContext.IsParameterTrue(InstallParameterEnum.UninstallAll.ToString()))
			{
				if (_config.Installations != null)
				{
					foreach (InstallationInstance installation in _config.Installations)
					{
						_activeInstallation = installation;

						RemoveActiveInstallation();
					}
				}
			}
			else
			{
				string instanceName = installerContext.Parameters[InstallParameterEnum.InstanceName.ToString()];

				// When no installation is returned, RemoveActiveInstallation does nothing.
				_activeInstallation = _config.GetInstallation(instanceName);
					
				RemoveActiveInstallation();
			}
		}

		#endregion 

		#region Private Methods

		private void RemoveActiveInstallation()
		{
			if (_activeInstallation != null)
			{
				// The switches come from the stored settings rather than the caller's command
				// line, so each instance is removed with the values it was installed with.
				string[] commandline = CreateUninstallCommandLine();

				string log = Constants.SetupFilesAndFolders.InstallerPath + "Install.log";

				InstallContext installerContext = new InstallContext(log, commandline);

				JalroRioInstaller installer = new JalroRioInstaller();
				installer.AfterUninstall += new InstallEventHandler(AfterUninstallEventHandler);
				installer.Context = installerContext;
				// The uninstall gets its settings from the rebuilt context, not from a saved-state
				// dictionary.
				installer.Uninstall(null);
			}
		}

		private string[] CreateUninstallCommandLine()
		{
			ArrayList commands = new ArrayList();
			commands.AddRange(_activeInstallation.Database.ToCommands());
			commands.AddRange(_activeInstallation.Reports.ToCommands());
			commands.AddRange(_activeInstallation.WebApplication.ToCommands());

			return (string[])commands.ToArray(typeof(string));
		}

		private void AfterInstallEventHandler(object sender, InstallEventArgs e)
		{
			// add the installation to the _config object
			_config.AddInstallation(_activeInstallation);
			// Saving right away keeps helpdeskconfig.xml in step, so a later uninstall can find
			// this instance.
			_config.Save();
		}

		private void AfterUninstallEventHandler(object sender, InstallEventArgs e)
		{
			_config.RemoveInstallation(_activeInstallation);
			_config.Save();
		}

		private void LoadConfiguration()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();

			// The config file is looked for in the folder that holds the executing assembly.
			string configFile = Path.GetDirectoryName(assembly.Location) + Path.DirectorySeparatorChar + "helpdeskconfig.xml";

			_config = new InstallationConfig(configFile);
		}

		private InstallationInstance GetInstallationData(InstallContext installerContext)
		{
			InstallationInstance instance = new InstallationInstance();
			instance.Database.FromContext(installerContext);
			instance.Reports.FromContext(installerContext);
			instance.WebApplication.FromContext(installerContext);

			return instance;
		}

		#endregion

		#region Static Methods

		private static string[] GetCommandsFromCommandLine(string[] commandline)
		{
			ArrayList commands = new ArrayList();

			// Expanded short-form switches come first, followed by the raw arguments.
			commands.AddRange(GetCommandsFromShortCommandLine(commandline));
			commands.AddRange(commandline);

			return (string[])commands.ToArray(typeof(string));
		}

		/// <summary>
		/// Turns each instance name into four switches. For the argument Sales, or /name=Sales, it
		/// gives /DatabaseName=Sales, /InstanceName=Sales, /VirtualDirectoryPath=&lt;base
		/// directory&gt;Sales and /VirtualDirectoryName=Sales.
		/// </summary>
		private static string[] GetCommandsFromShortCommandLine(string[] commandline)
		{
			ArrayList newCommands = new ArrayList();
			foreach (string item in commandline)
			{
				string value = string.Empty;
				bool add = false;
				if (!item.StartsWith("/"))
				{
					value = item;
					add = true;
				}
				string e = "/"+InstallParameterEnum.Name.ToString().ToLower();
				if (item.ToLower().StartsWith(e))
				{
					// The value is everything after the first '='; with no '=', IndexOf gives -1
					// and the whole item is kept.
					value = item.Substring(item.IndexOf("=") + 1);
					add = true;
				}

				if (add)
				{
					//Add the command for the DatabaseName using the InstanceName as input
					newCommands.Add(string.Format("/{0}={1}",InstallParameterEnum.DatabaseName, value));
					
					//Add the command for the InstanceName
					newCommands.Add(string.Format("/{0}={1}",InstallParameterEnum.InstanceName,value));
								
					//Add the command for the Target Directory as a sub folder of the Base Directory
					newCommands.Add(string.Format("/{0}={1}",InstallParameterEnum.VirtualDirectoryPath,AppDomain.CurrentDomain.BaseDirectory + value));
					
					//Add the command for the virtual directory
					newCommands.Add(string.Format("/{0}={1}",InstallParameterEnum.VirtualDirectoryName, value));
				}
			}

			return (string[])newCommands.ToArray(typeof(string));
		}

		private static string[] GetDefaultCommands()
		{
			ArrayList commands = new ArrayList();

			// These defaults come before the user's switches: local SQL Server, the
			// DataProtectionApi flag, the local report server, Default Web Site and port 80.
			commands.Add(string.Format("/{0}=(local)", InstallParameterEnum.SqlServer.ToString()));
			commands.Add(string.Format("/{0}", InstallParameterEnum.DataProtectionApi.ToString()));
			commands.Add(string.Format("/{0}=http://localhost/reportserver", InstallParameterEnum.ReportServerUrl.ToString()));
			commands.Add(string.Format("/{0}=\"Default Web Site\"", InstallParameterEnum.Website));
			commands.Add(string.Format("/{0}=:80", InstallParameterEnum.WebSitePort));

			return (string[])commands.ToArray(typeof(string));
		}

		private static void Log(string line)
		{
			Console.WriteLine(line);
			Console.Read();
		}

		[STAThread]
		static void Main(string[] args)
		{
			ArrayList tempCommands = new ArrayList();

			tempCommands.AddRange(GetDefaultCommands());

			tempCommands.AddRange(GetCommandsFromCommandLine(args));

			//Remove all command line arguments that do not start with a '/'
			for (int i = tempCommands.Count-1; i >= 0; i--)
			{
				// Walking backwards keeps RemoveAt from shifting entries not yet checked. Bare
				// words were already expanded into switches, so dropping them here loses no input.
				if ((string)tempCommands[i] == string.Empty)
					tempCommands.RemoveAt(i);
				else if (!((string)tempCommands[i]).StartsWith("/"))
					tempCommands.RemoveAt(i);
			}

			string[] commands = (string[])tempCommands.ToArray(typeof(string));	
		
			//remove double quotes and trim
			for (int i = 0; i < commands.Length; i++)
			{
				for (int j =0; j < commands[i].Length; j++)
				{
					// Quotes are removed anywhere in the switch, not only at its ends, and j--
					// checks again the character that moved into position j. For example,
					// /Website="Default Web Site" becomes /Website=Default Web Site.
					if (commands[i][j] == '"' || commands[i][j] == '\'')
					{
						commands[i] = commands[i].Remove(j,1);
						j--;
					}
				}//for j
				commands[i] = commands[i].Trim();
			}//for i
			
			string log = Constants.SetupFilesAndFolders.InstallerPath + "Install.log";

			// InstallContext parses the /key=value switches into Parameters; a switch with no
			// value, such as /DataProtectionApi, counts as set for IsParameterTrue.
			InstallContext installerContext = new InstallContext(log, commands);

			// uninstall or install
			bool IsUninstall = installerContext.IsParameterTrue(InstallParameterEnum.UninstallOnly.ToString());

			try
			{
				// The default is to install unless the UninstallOnly switch is given.
				if (IsUninstall)
				{
					Setup uninstall = new Setup();
					uninstall.UninstallInstance(installerContext);
				}
				else
				{
					Setup install = new Setup();
					install.InstallInstance(installerContext);
				}
			}
			catch(Exception ex)
			{
				// Errors are written to the install log and not rethrown, so Main returns normally
				// after a failure.
				installerContext.LogMessage(ex.Message);
				installerContext.LogMessage(ex.StackTrace);
				if (ex.InnerException != null)
				{
					installerContext.LogMessage(ex.InnerException.Message);
					installerContext.LogMessage(ex.InnerException.StackTrace);
				}
			}

		}
		
		#endregion
	}
}
