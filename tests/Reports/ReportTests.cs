using System;
using System.Collections;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.Tests.SetupTests;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Reports
{
	/// <summary>
	/// One instance installed by the console setup (010) with reports supported, against the SQL
	/// Server stand-in (scripts/database) and the report server stand-in (scripts/reportserver) at
	/// the address the setup names, http://localhost/reportserver. The instance has a login of its
	/// own: the setup gives an existing login no access to the new database.
	/// </summary>
	public class ReportInstance : IDisposable
	{
		public string Name;
		public string Folder;

		public ReportInstance()
		{
			Name = "reports" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Folder = Path.Combine(Path.GetTempPath(), Name);
			ConsoleSetupTests.Copy(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("..", "Renridor.ServiceDesk.InstallationManagerConsole"))), Folder, false);
			string password = ConsoleSetupTests.Setting("RENRIDOR_SQL_SA_PASSWORD", "renridor");
			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Folder, "Renridor.ServiceDesk.InstallationManagerConsole.exe") + "\" " + Name
				+ " /SqlServer=" + ConsoleSetupTests.Server + " /IntegratedSecurity=false /SqlServerLogin=sa /SqlServerPass=" + password
				+ " /NewUserLogin=" + Name + " /NewUserPass=Reports-1 /WebSitePort=:8080 /ReportsSupported /ReportsPath=" + Name);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			using (Process setup = Process.Start(start))
			{
				setup.StandardOutput.ReadToEnd();
				setup.WaitForExit(120000);
			}
		}

		public void Dispose()
		{
			try
			{
				new ReportPublisher("http://localhost/reportserver").DeleteFolder("/" + Name);
			}
			catch (Exception)
			{
			}
			try
			{
				using (SqlConnection connection = new SqlConnection("data source=" + ConsoleSetupTests.Server + ";user id=sa;password=" + ConsoleSetupTests.Setting("RENRIDOR_SQL_SA_PASSWORD", "renridor") + ";database=master"))
				{
					connection.Open();
					new SqlCommand("DROP DATABASE [" + Name + "]", connection).ExecuteNonQuery();
					new SqlCommand("EXEC sp_droplogin N'" + Name + "'", connection).ExecuteNonQuery();
				}
			}
			catch (SqlException)
			{
			}
			Directory.Delete(Folder, true);
		}

		/// <summary>
		/// Runs the web application's side of a job in a domain that reads the web.config the
		/// setup wrote, as the web application does.
		/// </summary>
		public WebApplication StartWebApplication(out AppDomain domain)
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			setup.ConfigurationFile = Path.Combine(Path.Combine(Folder, Name), "web.config");
			domain = AppDomain.CreateDomain(Name, null, setup);
			return (WebApplication)domain.CreateInstanceAndUnwrap(typeof(WebApplication).Assembly.FullName, typeof(WebApplication).FullName);
		}
	}

	/// <summary>
	/// The calls the web application's pages make, through the business layer.
	/// </summary>
	public class WebApplication : MarshalByRefObject
	{
		/// <summary>
		/// As the users list's export does: the users found, exported in a format.
		/// </summary>
		public string ExportUsers(string format)
		{
			IEntityManager users = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
			ArrayList userIDs = new ArrayList();
			userIDs.Add(1L);
			userIDs.Add(2L);
			IEntity found = users.FindEntity(userIDs);
			return Encoding.UTF8.GetString(users.ExportEntity(found.GetEntityID(), ExportReportEnum.AdministrationDesktop_Users, format));
		}

		/// <summary>
		/// As the report page's import of a definition file does.
		/// </summary>
		public void ImportReportDefinition(string name, byte[] definition)
		{
			IEntityManager manager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.ReportDefinitionEntityManager);
			ReportDefinitionEntity entity = (ReportDefinitionEntity)manager.CreateEmptyEntity();
			entity.ReportName = name;
			entity.ReprotDefinition = definition;
			manager.CreateEntity(entity);
		}
	}

	public class ReportTests : IClassFixture<ReportInstance>
	{
		private ReportInstance _instance;
		private ReportPublisher _server = new ReportPublisher("http://localhost/reportserver");

		public ReportTests(ReportInstance instance)
		{
			_instance = instance;
		}

		[Fact]
		public void SetupWithReportsPublishesTheReportFolders()
		{
			Assert.True(((ArrayList)_server.GetReportsFromReportServerPath("/" + _instance.Name + "/ExportReports")).Contains("AdministrationDesktop.Users"));
			Assert.NotNull(_server.GetReportsFromReportServerPath("/" + _instance.Name + "/SummaryReports"));
		}

		[Fact]
		public void ExportOfTheUsersListHoldsTheUsers()
		{
			AppDomain domain;
			WebApplication web = _instance.StartWebApplication(out domain);
			try
			{
				string csv = web.ExportUsers("CSV");

				Assert.Contains("\r\n2,", csv);
				Assert.Contains(",administrator,", csv);
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		[Fact]
		public void ImportedReportDefinitionIsPublished()
		{
			AppDomain domain;
			WebApplication web = _instance.StartWebApplication(out domain);
			try
			{
				byte[] definition = File.ReadAllBytes(Path.Combine(_instance.Folder, Path.Combine("Setup", Path.Combine("Reports", Path.Combine("ExportReports", "AdministrationDesktop.Users.rdl")))));

				web.ImportReportDefinition("UsersSummary", definition);

				Assert.True(((ArrayList)_server.GetReportsFromReportServerPath("/" + _instance.Name + "/SummaryReports")).Contains("UsersSummary"));
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}
	}
}
