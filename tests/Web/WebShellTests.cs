using System;
using System.Net;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The web application over HTTP, as scripts/start serves it (http://127.0.0.1:RENRIDOR_WEB_PORT/, default 8080),
	/// with the database the console setup creates (administrator / admin).
	/// </summary>
	public class WebShellTests
	{
		/// <summary>
		/// This session is never logged in, so every test starts as an anonymous visitor.
		/// </summary>
		private readonly WebSession _web = new WebSession();

		[Fact]
		public void LogInPageShowsItsLabels()
		{
			string page = _web.Get("LogIn.aspx");
			Assert.Contains("E-mail:", page);
			Assert.Contains("Password:", page);
			Assert.Contains("value=\"Log In\"", page);
			Assert.Contains("PSD_ShowLoginWindow();", page);
		}

		[Fact]
		public void WrongPasswordShowsTheFailureText()
		{
			using (HttpWebResponse response = _web.LogIn("administrator", "not the password"))
			{
				Assert.Equal(HttpStatusCode.OK, response.StatusCode);
				Assert.Contains("The user name or password is not correct.", WebSession.Text(response));
			}
		}

		[Fact]
		public void AdministratorLogsInToTheDesktops()
		{
			using (HttpWebResponse response = _web.LogIn("administrator", "admin"))
			{
				Assert.Equal(HttpStatusCode.Found, response.StatusCode);
				// A good log-in answers 302 to default.aspx rather than showing a page.
				Assert.EndsWith("default.aspx", response.Headers["Location"]);
			}
			string main = _web.Get("default.aspx");
			Assert.Contains("gPSDDesktopPermissions", main);
			Assert.Contains("this.AD = new function(){ this.Read = true; }", main);
			Assert.Contains("Welcome, administrator", _web.Get("IncidentManagementDesktop/DesktopLeftMenu.aspx"));

			// log out: the desktops ask for the log-in again
			_web.Get("LogIn.aspx?LogOut=true");
			using (HttpWebResponse response = _web.Send("IncidentManagementDesktop/Default.aspx", "Mozilla/5.0", null))
			{
				// After log-out the same session is redirected, which proves the log-in was
				// dropped.
				Assert.Equal(HttpStatusCode.Found, response.StatusCode);
			}
		}

		[Fact]
		public void PageWithoutLogInRedirectsToTheLogInPage()
		{
			foreach (string path in new string[] { "default.aspx", "IncidentManagementDesktop/Default.aspx" })
			{
				using (HttpWebResponse response = _web.Send(path, "Mozilla/5.0", null))
				{
					Assert.Equal(HttpStatusCode.Found, response.StatusCode);
					Assert.EndsWith("/LogIn.aspx", response.Headers["Location"]);
				}
			}
		}

		[Fact]
		public void AutomaticLogInByAddress()
		{
			// The credentials travel in the query string. A 302 to default.aspx means they were
			// accepted.
			using (HttpWebResponse response = _web.Send("AutomaticLogin.aspx?Username=administrator&Password=admin", "Mozilla/5.0", null))
			{
				Assert.Equal(HttpStatusCode.Found, response.StatusCode);
				Assert.EndsWith("default.aspx", response.Headers["Location"]);
			}
			Assert.Contains("gPSDDesktopPermissions", _web.Get("default.aspx"));
		}

		[Fact]
		public void SchedulerTriggerRunsTheScheduler()
		{
			// The request is sent with the scheduler service's own user agent.
			using (HttpWebResponse response = _web.Send("SchedulerTrigger.aspx", "Renridor Help Desk Scheduler Service", null))
			{
				string text = WebSession.Text(response);
				// The page text is the failure message, so a broken run shows the server's answer.
				Assert.True(HttpStatusCode.OK == response.StatusCode, text);
				Assert.DoesNotContain("Error occured during scheduler request", text);
			}
		}
	}
}
