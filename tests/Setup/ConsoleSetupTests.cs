/*
 * Runs the console setup 010 end to end. Each test gets its own copy of the setup's build folder
 * in a temporary directory named after a random instance name, then starts the setup under mono
 * with that name and the SQL login options. Afterwards it reads what the setup left behind: the
 * instance database, the web.config in the instance's web folder, the scheduler trigger, the
 * instance list in helpdeskconfig.xml and the metabase file. Dispose drops the database and
 * deletes the folder, so tests never share an instance.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Xml;
using Renridor.ServiceDesk.Installer;
using Xunit;

namespace Renridor.ServiceDesk.Tests.SetupTests
{
	/// <summary>
	/// The console setup (010) as its users run it, from a copy of its build folder, against the SQL
	/// Server stand-in that scripts/database starts (RENRIDOR_SQL_PORT, RENRIDOR_SQL_SA_PASSWORD).
	/// </summary>
	public class ConsoleSetupTests : IDisposable
	{
		private string _folder;
		private string _name;

		public ConsoleSetupTests()
		{
			// Eight hex digits of a new Guid give the instance, its database and its web folder
			// one shared name.
			_name = "setup" + Guid.NewGuid().ToString("N").Substring(0, 8);
			_folder = Path.Combine(Path.GetTempPath(), _name);
			// The setup's build folder sits beside the test binaries' folder; only its programs,
			// libraries and configs, plus its Setup and Services folders, are copied.
			string built = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("..", "Renridor.ServiceDesk.InstallationManagerConsole")));
			Copy(built, _folder, false);
		}

		public void Dispose()
		{
			try
			{
				// When the install failed there is no database to drop, so the SqlException is
				// ignored; any other exception still fails the test.
				Execute("master", "DROP DATABASE [" + _name + "]");
			}
			catch (SqlException)
			{
			}
			Directory.Delete(_folder, true);
		}

		[Fact]
		public void NewInstanceInstalls()
		{
			Install();

			Assert.Equal("4.1.7.1", Scalar("SELECT VersionNumber FROM DatabaseVersion"));
			Assert.Equal("administrator", Scalar("SELECT UserName FROM Users WHERE UserID = 2"));
			XmlDocument webConfig = Load(Path.Combine(Path.Combine(_folder, _name), "web.config"));
			string connectionString = webConfig.SelectSingleNode("/configuration/appSettings/add[@key='connectionString']/@value").Value;
			Assert.Contains("database=" + _name, connectionString);
			// The port from /WebSitePort=:8080 ends up in the trigger URL along with the instance
			// name.
			Assert.Equal("http://localhost:8080/" + _name + "/SchedulerTrigger.aspx", TriggerUrl());
			Assert.NotNull(Instances().GetInstallation(_name));
		}

		[Fact]
		public void UnknownExistingDatabaseIsReported()
		{
			Install("/UseExistingDatabase");

			// The instance's database does not exist, so /UseExistingDatabase has nothing to use,
			// and the setup reports this in Install.log in its own folder.
			Assert.Contains("Database " + _name + " don't exist on server", File.ReadAllText(Path.Combine(_folder, "Install.log")));
		}

		[Fact]
		public void FailedDatabaseStepRollsBack()
		{
			Install("/UseExistingDatabase");

			// The failed install leaves neither an instance entry nor a web folder behind.
			Assert.Null(Instances().GetInstallation(_name));
			Assert.False(Directory.Exists(Path.Combine(_folder, _name)));
		}

		[Fact]
		public void UpgradeRunsTheUpdateScripts()
		{
			Install();
			Execute(_name, "UPDATE DatabaseVersion SET VersionNumber = '4.1.7.0'");

			Install("/UseExistingDatabase", "/UpgradeDatabase", "/CurrentDatabaseVersion=4.1.7.0", "/OverwriteWebApp");

			Assert.Equal("4.1.7.1", Scalar("SELECT VersionNumber FROM DatabaseVersion"));
		}

		[Fact]
		public void UninstallRemovesTheInstance()
		{
			Install();
			Assert.NotNull(Instances().GetInstallation(_name));

			// Uninstalling takes only the instance name, not the SQL options.
			Run("/UninstallOnly", "/InstanceName=" + _name);

			Assert.Null(Instances().GetInstallation(_name));
			Assert.False(Directory.Exists(Path.Combine(_folder, _name)));
			Assert.Null(TriggerUrl());
			Assert.Null(Load(Path.Combine(_folder, "iis-metabase.xml")).SelectSingleNode("//IIsWebVirtualDir[@name='" + _name + "']"));
		}

		private void Install(params string[] arguments)
		{
			ArrayList all = new ArrayList();
			// The instance name is the first, unflagged argument; the fixed flags follow, and each
			// test's own arguments come last.
			all.Add(_name);
			all.Add("/SqlServer=" + Server);
			all.Add("/IntegratedSecurity=false");
			all.Add("/SqlServerLogin=sa");
			all.Add("/SqlServerPass=" + Setting("RENRIDOR_SQL_SA_PASSWORD", "renridor"));
			all.Add("/NewUserLogin=setuptest");
			all.Add("/NewUserPass=setuptest");
			all.Add("/WebSitePort=:8080");
			all.AddRange(arguments);
			Run((string[])all.ToArray(typeof(string)));
		}

		private void Run(params string[] arguments)
		{
			// Every argument is quoted, so values with spaces reach the setup whole.
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(_folder, "Renridor.ServiceDesk.InstallationManagerConsole.exe") + "\" \"" + string.Join("\" \"", arguments) + "\"");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			// MONO_IOMAP=all makes mono map file paths case-insensitively and accept backslashes.
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			// Removed from the child's environment, so a value set for the test run does not reach
			// the setup.
			start.EnvironmentVariables.Remove("RENRIDOR_IIS_METABASE");
			using (Process setup = Process.Start(start))
			{
				// Reading the redirected output to its end before waiting keeps the setup from
				// blocking on a full pipe; the text itself is discarded.
				setup.StandardOutput.ReadToEnd();
				// The wait is two minutes at most; the exit code is not checked, and each test
				// judges by what the setup left behind.
				Assert.True(setup.WaitForExit(120000), "the setup did not end");
			}
		}

		private InstallationConfig Instances()
		{
			return new InstallationConfig(Path.Combine(_folder, "helpdeskconfig.xml"));
		}

		private string TriggerUrl()
		{
			XmlNode url = Load(Path.Combine(Path.Combine(_folder, "Services"), "schedulerConfiguration.xml")).SelectSingleNode("//trigger[@taskID='" + _name + "']/@url");
			// Null when the scheduler has no trigger for the instance, which is what
			// UninstallRemovesTheInstance expects.
			return url == null ? null : url.Value;
		}

		private static XmlDocument Load(string file)
		{
			XmlDocument document = new XmlDocument();
			document.Load(file);
			return document;
		}

		internal static string Server
		{
			// "host,port" is SQL Server's form for a TCP port in a data source.
			get { return "127.0.0.1," + Setting("RENRIDOR_SQL_PORT", "1433"); }
		}

		internal static string Setting(string name, string value)
		{
			string set = Environment.GetEnvironmentVariable(name);
			// An unset or empty variable falls back to the given default.
			return set == null || set.Length == 0 ? value : set;
		}

		private string Scalar(string query)
		{
			using (SqlConnection connection = Connect(_name))
			{
				// Convert.ToString turns a null or DBNull result into an empty string.
				return Convert.ToString(new SqlCommand(query, connection).ExecuteScalar());
			}
		}

		private void Execute(string database, string statement)
		{
			using (SqlConnection connection = Connect(database))
			{
				new SqlCommand(statement, connection).ExecuteNonQuery();
			}
		}

		private static SqlConnection Connect(string database)
		{
			// The connection is returned open, and callers dispose it.
			SqlConnection connection = new SqlConnection("data source=" + Server + ";user id=sa;password=" + Setting("RENRIDOR_SQL_SA_PASSWORD", "renridor") + ";database=" + database);
			connection.Open();
			return connection;
		}

		/// <summary>
		/// Copies the setup program with its libraries and its files (Setup, Services), or a whole
		/// folder.
		/// </summary>
		internal static void Copy(string source, string destination, bool whole)
		{
			Directory.CreateDirectory(destination);
			foreach (string file in Directory.GetFiles(source))
			{
				// Only the top level is filtered; the folders chosen below are copied whole by the
				// recursive call.
				if (whole || file.EndsWith(".exe") || file.EndsWith(".dll") || file.EndsWith(".config"))
				{
					File.Copy(file, Path.Combine(destination, Path.GetFileName(file)));
				}
			}
			foreach (string folder in Directory.GetDirectories(source))
			{
				if (whole || Path.GetFileName(folder) == "Setup" || Path.GetFileName(folder) == "Services")
				{
					Copy(folder, Path.Combine(destination, Path.GetFileName(folder)), true);
				}
			}
		}
	}
}
