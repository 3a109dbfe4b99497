using System;
using System.Collections.Specialized;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Renridor.ServiceDesk.Tests.Business;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The log-in page's extras over HTTP: the forgotten password popup (a new password mailed through the
	/// SMTP server of scripts/mailserver), self-registration (Register.aspx) and the second log-in page, ntlm.aspx.
	/// </summary>
	public class LogInExtrasTests
	{
		[Fact]
		public void ForgottenPasswordMailsANewPasswordThatLogsIn()
		{
			string tag = BusinessTestHost.Unique("");
			string userName = "forgot" + tag;
			string email = userName + "@example.org";
			// an administrator of this test's own, with the password "oldpassword"; a user of another kind has no
			// licence to log in with the new password
			WebSession.Query("INSERT INTO Users (FirstName, LastName, Email, Password, UserName, LanguageID, ReceiveEmails, Active) VALUES (@First, @Last, @Email, @Password, @UserName, 40, 1, 1)",
				"@First", "Forgetful", "@Last", "Administrator", "@Email", email, "@Password", WebSession.Sha1("oldpassword"), "@UserName", userName);
			long userID = Convert.ToInt64(WebSession.Scalar("SELECT UserID FROM Users WHERE UserName = @UserName", "@UserName", userName));
			WebSession.Query("INSERT INTO User_Role (UserID, RoleID) VALUES (@UserID, 2)", "@UserID", userID);
			object sending = WebSession.Scalar("SELECT OptionValue FROM Options WHERE OptionID = 15");
			WebSession.Query("UPDATE Options SET OptionValue = 'True' WHERE OptionID = 15");
			try
			{
				// an empty field: the popup stays open with its message, and nothing is sent
				int mails = WebSession.OutgoingMails().Length;
				string popup = ForgotPassword(new WebSession(), "");
				Assert.Contains("Enter your e-mail address. A new password will be sent to it.", popup);
				Assert.DoesNotContain("window.close();", popup);

				// an e-mail no user has: the popup closes, nothing is sent and no password changes
				Assert.Contains("window.close();", ForgotPassword(new WebSession(), "nobody" + tag + "@example.org"));
				Assert.Equal(mails, WebSession.OutgoingMails().Length);
				Assert.Equal(WebSession.Sha1("oldpassword"), WebSession.Scalar("SELECT Password FROM Users WHERE UserID = @UserID", "@UserID", userID));

				// the user's e-mail: a mail with the new password, which logs in; the old one is refused
				Assert.Contains("window.close();", ForgotPassword(new WebSession(), email));
				string mail = Assert.Single(WebSession.OutgoingMails(), delegate (string text) { return text.Contains("X-RcptTo: " + email); });
				Match password = Regex.Match(mail, "Your new password is: (\\S+)");
				Assert.True(password.Success, mail);
				WebSession.LoggedIn(userName, password.Groups[1].Value);
				using (HttpWebResponse response = new WebSession().LogIn(userName, "oldpassword"))
				{
					Assert.Contains("The user name or password is not correct.", WebSession.Text(response));
				}
			}
			finally
			{
				WebSession.Query("UPDATE Options SET OptionValue = @Value WHERE OptionID = 15", "@Value", sending);
			}
		}

		[Fact]
		public void RegisteredUserIsStoredAndRefusedByTheLicenceCheck()
		{
			WebSession web = new WebSession();
			string path = HttpUtility.HtmlDecode(Regex.Match(web.Get("LogIn.aspx"), "window\\.open\\(&#39;(Register\\.aspx[^&]*)&#39;").Groups[1].Value);
			Assert.Equal("Register.aspx?PrimaryKey=0", path);
			string userName = BusinessTestHost.Unique("registered");

			// a required field left empty: the page's message, and no user
			string page = web.Get(path);
			string answer = web.Post(path, page, "IDGeneralToolbar$MT", "0", RegisterFields(page, userName, ""));
			Assert.Contains("MessagePopup.aspx?Text=" + HttpUtility.UrlEncode("Please enter the last name.<br>"), answer);
			Assert.Null(WebSession.Scalar("SELECT UserID FROM Users WHERE UserName = @UserName", "@UserName", userName));

			// the full form: the user is stored, the page says so and closes
			answer = web.Post(path, answer, "IDGeneralToolbar$MT", "0", RegisterFields(answer, userName, "Registrant"));
			Assert.Contains("MessagePopup.aspx?Text=" + HttpUtility.UrlEncode("The new user was registered."), answer);
			Assert.Contains("window.close();", answer);
			System.Data.DataRow user = WebSession.Query("SELECT FirstName, LastName, Email, Active FROM Users WHERE UserName = @UserName", "@UserName", userName).Rows[0];
			Assert.Equal("Rita", user["FirstName"]);
			Assert.Equal("Registrant", user["LastName"]);
			Assert.Equal(userName + "@example.org", user["Email"]);
			Assert.Equal(true, user["Active"]);

			// the new user is no administrator, so without a licence key the log-in is refused
			using (HttpWebResponse response = new WebSession().LogIn(userName, "secret1"))
			{
				Assert.Contains("Invalid license data, log in not allowed.", WebSession.Text(response));
			}
		}

		[Fact]
		public void AdministratorLogsInThroughTheSecondLogInPage()
		{
			using (HttpWebResponse response = new WebSession().LogIn("ntlm.aspx", "administrator", "admin"))
			{
				Assert.Equal(HttpStatusCode.Found, response.StatusCode);
				Assert.EndsWith("default.aspx", response.Headers["Location"]);
			}
		}

		// The forgotten password popup as LogIn.aspx opens it: the address typed and OK pressed, then the log-in page
		// posted back by the same click once the popup has closed. Gives back the popup's answer.
		static string ForgotPassword(WebSession web, string email)
		{
			string login = web.Get("LogIn.aspx");
			string path = HttpUtility.HtmlDecode(Regex.Match(login, "showModalDialog\\(&#39;(CommonDialogs/ForgotYourPasswordPopup\\.aspx[^']*?)&#39;").Groups[1].Value);
			string popup = web.Get(path);
			string answer = web.Post(path, popup, null, null, WebSession.Fields(popup, "EmailTextbox", email, "OkButton", "OK"));
			web.Post("LogIn.aspx", login, null, null, WebSession.Fields(login, "ForgottenPasswordButton", "Forgot your password?"));
			return answer;
		}

		static NameValueCollection RegisterFields(string page, string userName, string lastName)
		{
			return WebSession.Fields(page, "UserNameTextBox", userName, "PasswordTextBox", "secret1", "FirstNameTextBox", "Rita", "LastNameTextBox", lastName,
				"EmailTextBox", userName + "@example.org", "BusinessUnitTextBox", "Unit of " + userName);
		}
	}
}
