using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Renridor.ServiceDesk.Scheduler;
using Xunit;

namespace Renridor.ServiceDesk.Tests.SchedulerTests
{
	public class SchedulerServiceTests
	{
		// The service program under mono-service, with schedulerConfiguration.xml beside it, calls its URL trigger.
		[Fact]
		public void ServiceReadsConfigurationAndFiresUrlTrigger()
		{
			// Port 0 lets the system choose a free port; the probe is stopped at once so the
			// HttpListener below can take it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint) probe.LocalEndpoint).Port;
			probe.Stop();

			string folder = Path.Combine(Path.GetTempPath(), "scheduler-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			string program = Path.Combine(folder, "Renridor.ServiceDesk.Scheduler.exe");
			File.Copy(typeof(SchedulerService).Assembly.Location, program);
			File.WriteAllText(Path.Combine(folder, "schedulerConfiguration.xml"),
				"<?xml version=\"1.0\"?><schedulerData version=\"1.0\" interval=\"1\"><trigger url=\"http://127.0.0.1:" + port + "/SchedulerTrigger.aspx\"/></schedulerData>");

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			// -d makes the folder the service's working folder, so it finds
			// schedulerConfiguration.xml there; -l names the lock file that holds the pid, which
			// the finally block kills.
			ProcessStartInfo start = new ProcessStartInfo("mono-service", "-d:" + folder + " -l:" + Path.Combine(folder, "lock") + " " + program);
			start.UseShellExecute = false;
			Process service = Process.Start(start);
			try
			{
				IAsyncResult pending = listener.BeginGetContext(null, null);
				Assert.True(pending.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)), "the trigger was not called");
				HttpListenerContext context = listener.EndGetContext(pending);
				// The path is compared in lower case, so the case the service uses for the page
				// name does not matter.
				Assert.Equal("/schedulertrigger.aspx", context.Request.Url.AbsolutePath.ToLower());
				Assert.Equal("Renridor Help Desk Scheduler Service", context.Request.UserAgent);
				context.Response.Close();
			}
			finally
			{
				listener.Stop();
				string lockFile = Path.Combine(folder, "lock");
				if (File.Exists(lockFile))
				{
					// mono-service keeps running in the background, so its pid from the lock file
					// is killed, or it would outlive the test.
					Process.Start("kill", File.ReadAllText(lockFile).Trim()).WaitForExit();
				}
				service.WaitForExit(10000);
			}
		}
	}
}
