using System;
using System.Diagnostics;
using System.IO;
using JaltaZo;
using Renridor.ServiceDesk.Tests.Reports;
using Xunit;

namespace Renridor.ServiceDesk.Tests.SetupTests
{
	/// <summary>
	/// The console setup's uninstall of an instance installed with reports, against the report server
	/// stand-in (scripts/reportserver).
	/// </summary>
	public class ReportsUninstallTests
	{
		[Fact]
		public void UninstallRemovesTheReportFolder()
		{
			using (ReportInstance instance = new ReportInstance())
			{
				ReportPublisher server = new ReportPublisher("http://localhost/reportserver");
				// The instance's ExportReports folder must hold reports first, so the failure
				// after the uninstall means they were removed.
				Assert.NotEmpty(server.GetReportsFromReportServerPath("/" + instance.Name + "/ExportReports"));

				ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(instance.Folder, "Renridor.ServiceDesk.InstallationManagerConsole.exe") + "\" /UninstallOnly /InstanceName=" + instance.Name);
				start.UseShellExecute = false;
				start.RedirectStandardOutput = true;
				start.EnvironmentVariables["MONO_IOMAP"] = "all";
				using (Process setup = Process.Start(start))
				{
					// The output is drained before waiting, or a full pipe could keep the setup
					// from ending.
					setup.StandardOutput.ReadToEnd();
					Assert.True(setup.WaitForExit(120000), "the setup did not end");
				}

				// Once the instance's folder is gone, listing it must fail; any exception type
				// passes.
				Assert.ThrowsAny<Exception>(delegate { server.GetReportsFromReportServerPath("/" + instance.Name); });
			}
		}
	}
}
