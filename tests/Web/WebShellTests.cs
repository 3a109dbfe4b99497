using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The web application over HTTP, as scripts/start serves it (http://127.0.0.1:RENRIDOR_WEB_PORT/, default 8080),
	/// with the database the console setup creates (administrator / admin).
	/// </summary>
	public class WebShellTests
	{
		private static readonly string Site = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("RENRIDOR_WEB_PORT") ?? "8080") + "/";

		private readonly CookieContainer _cookies = new CookieContainer();

		private HttpWebResponse Send(string path, string userAgent, NameValueCollection form)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Site + path);
			request.CookieContainer = _cookies;
			request.AllowAutoRedirect = false;
			request.UserAgent = userAgent;
			if (form != null)
			{
				StringBuilder body = new StringBuilder();
				foreach (string key in form)
				{
					body.Append(body.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(form[key]));
				}
				byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = bytes.Length;
				using (Stream stream = request.GetRequestStream())
				{
					stream.Write(bytes, 0, bytes.Length);
				}
			}
			try
			{
				return (HttpWebResponse)request.GetResponse();
			}
			catch (WebException e)
			{
				if (e.Response == null)
				{
					throw;
				}
				return (HttpWebResponse)e.Response;
			}
		}

		private static string Text(HttpWebResponse response)
		{
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				return reader.ReadToEnd();
			}
		}

		private string Get(string path)
		{
			using (HttpWebResponse response = Send(path, "Mozilla/5.0", null))
			{
				Assert.Equal(HttpStatusCode.OK, response.StatusCode);
				return Text(response);
			}
		}

		// Posts the log-in form of LogIn.aspx with its hidden fields.
		private HttpWebResponse LogIn(string userName, string password)
		{
			string page = Get("LogIn.aspx");
			NameValueCollection form = new NameValueCollection();
			foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			{
				form[hidden.Groups[1].Value] = HttpUtility.HtmlDecode(hidden.Groups[2].Value);
			}
			form["UserNameTextBox"] = userName;
			form["PasswordTextBox"] = password;
			form["LogInButton"] = "Log In";
			return Send("LogIn.aspx", "Mozilla/5.0", form);
		}

		[Fact]
		public void LogInPageShowsItsLabels()
		{
			string page = Get("LogIn.aspx");
			Assert.Contains("E-mail:", page);
			Assert.Contains("Password:", page);
			Assert.Contains("value=\"Log In\"", page);
			Assert.Contains("PSD_ShowLoginWindow();", page);
		}

		[Fact]
		public void WrongPasswordShowsTheFailureText()
		{
			using (HttpWebResponse response = LogIn("administrator", "not the password"))
			{
				Assert.Equal(HttpStatusCode.OK, response.StatusCode);
				Assert.Contains("The user name or password is not correct.", Text(response));
			}
		}

		[Fact]
		public void AdministratorLogsInToTheDesktops()
		{
			using (HttpWebResponse response = LogIn("administrator", "admin"))
			{
				Assert.Equal(HttpStatusCode.Found, response.StatusCode);
				Assert.EndsWith("default.aspx", response.Headers["Location"]);
			}
			string main = Get("default.aspx");
			Assert.Contains("gPSDDesktopPermissions", main);
			Assert.Contains("this.AD = new function(){ this.Read = true; }", main);
			Assert.Contains("Welcome, administrator", Get("IncidentManagementDesktop/DesktopLeftMenu.aspx"));

			// log out: the desktops ask for the log-in again
			Get("LogIn.aspx?LogOut=true");
			using (HttpWebResponse response = Send("IncidentManagementDesktop/Default.aspx", "Mozilla/5.0", null))
			{
				Assert.Equal(HttpStatusCode.Found, response.StatusCode);
			}
		}

		[Fact]
		public void PageWithoutLogInRedirectsToTheLogInPage()
		{
			foreach (string path in new string[] { "default.aspx", "IncidentManagementDesktop/Default.aspx" })
			{
				using (HttpWebResponse response = Send(path, "Mozilla/5.0", null))
				{
					Assert.Equal(HttpStatusCode.Found, response.StatusCode);
					Assert.EndsWith("/LogIn.aspx", response.Headers["Location"]);
				}
			}
		}

		[Fact]
		public void AutomaticLogInByAddress()
		{
			using (HttpWebResponse response = Send("AutomaticLogin.aspx?Username=administrator&Password=admin", "Mozilla/5.0", null))
			{
				Assert.Equal(HttpStatusCode.Found, response.StatusCode);
				Assert.EndsWith("default.aspx", response.Headers["Location"]);
			}
			Assert.Contains("gPSDDesktopPermissions", Get("default.aspx"));
		}

		[Fact]
		public void SchedulerTriggerRunsTheScheduler()
		{
			using (HttpWebResponse response = Send("SchedulerTrigger.aspx", "Renridor Help Desk Scheduler Service", null))
			{
				string text = Text(response);
				Assert.True(HttpStatusCode.OK == response.StatusCode, text);
				Assert.DoesNotContain("Error occured during scheduler request", text);
			}
		}
	}
}
