using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Renridor.ServiceDesk.Tests.Business;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The administration desktop's General tab over HTTP, as the administrator: the general settings popup
	/// (options, languages, scheduler), the e-mail settings popup with the mailbox of scripts/mailserver, the
	/// licensing popup. What a test changes in the site's options it puts back.
	/// </summary>
	public class GeneralAdministrationTests
	{
		const string GeneralFrame = "ServiceDeskDesktop/GeneralFrame.aspx";

		readonly WebSession _web = WebSession.Administrator();

		[Fact]
		public void ChangedGeneralOptionIsStoredAndShownAgain()
		{
			string properties = Opened(GeneralFrame, _web.Get(GeneralFrame), "GeneralEdit.aspx?PrimaryKey=0");
			string page = _web.Get(properties);
			string rows = WebSession.Name(page, "DesktopGridNumberOfRowsTextbox");
			string former = WebSession.Form(page)[rows];
			string changed = (int.Parse(former) + 1).ToString();
			try
			{
				_web.Click(properties, page, "Save", WebSession.Fields(page, rows, changed));
				Assert.Equal(changed, Option(1));
				Assert.Equal(changed, WebSession.Form(_web.Get(properties))[rows]);
			}
			finally
			{
				page = _web.Get(properties);
				_web.Click(properties, page, "Save", WebSession.Fields(page, rows, former));
			}
		}

		[Fact]
		public void SMTPSettingsPointedAtTheMailServerAreStoredAndCarryTheNotificationMails()
		{
			// an unknown sender's mail makes him a user (mode 2), and he is mailed his new account
			string sender = BusinessTestHost.Unique("i25");
			string[] former = SaveEmailSettings(Mailbox("EmailAutomationModeRadioButtonList", "2",
				"OutgoingEmailServerTextbox", "127.0.0.1", "OutgoingEmailServerPortNumberTextbox", WebSession.Setting("RENRIDOR_SMTP_PORT", "10025"),
				"EnableSendingEmailsCheckBox", "on"));
			try
			{
				Assert.Equal("127.0.0.1", Option(9));
				Assert.Equal(WebSession.Setting("RENRIDOR_SMTP_PORT", "10025"), Option(10));
				string page = _web.Get(EmailSettings);
				Assert.Equal("127.0.0.1", WebSession.Form(page)[WebSession.Name(page, "OutgoingEmailServerTextbox")]);

				WebSession.Deliver("New Sender <" + sender + "@example.org>", sender + " printer", "\nSent to the help desk.\n");
				RunNow();
			}
			finally
			{
				SaveEmailSettings(former);
			}
			string mail = Array.FindLast(WebSession.OutgoingMails(), delegate (string text) { return text.Contains("To: <" + sender + "@example.org>"); });
			Assert.True(null != mail, "no mail to " + sender + " went through the SMTP server");
			Assert.Contains("User name: " + sender, mail);
		}

		[Fact]
		public void RunNowQueuesThePOPMailboxsMessages()
		{
			string subject = BusinessTestHost.Unique("i25 run now ");
			string[] former = SaveEmailSettings(Mailbox("EmailAutomationModeRadioButtonList", "0"));
			try
			{
				WebSession.Deliver("someone@example.org", subject, "\nSent to the help desk.\n");
				RunNow();
				// the top menu's Actions > Run Scheduler Now does the same
				WebSession.Deliver("someone@example.org", subject + " menu", "\nSent to the help desk.\n");
				RunNow(true);
			}
			finally
			{
				SaveEmailSettings(former);
			}
			Assert.Equal(1, Convert.ToInt32(WebSession.Scalar("SELECT COUNT(*) FROM Email WHERE Title = @Title", "@Title", subject)));
			Assert.Equal(1, Convert.ToInt32(WebSession.Scalar("SELECT COUNT(*) FROM Email WHERE Title = @Title", "@Title", subject + " menu")));
		}

		[Fact]
		public void POP3AndIMAPTestsSayYesWithTheMailboxPasswordAndNoWithAWrongOne()
		{
			string settings = Opened(GeneralFrame, _web.Get(GeneralFrame), "EmailSettingsEdit.aspx");
			string page = _web.Get(settings);
			foreach (string server in new string[] { "POP3", "IMAP" })
			{
				string port = "POP3" == server ? WebSession.Setting("RENRIDOR_POP3_PORT", "10110") : WebSession.Setting("RENRIDOR_IMAP_PORT", "10143");
				string button = "POP3" == server ? "TestPOPButton" : "TestIMAPButton";
				foreach (string password in new string[] { "secret", "wrong" })
				{
					NameValueCollection fields = WebSession.Fields(page, server + "ServerTextbox", "127.0.0.1", server + "PortTextbox", port,
						server + "UsernameTextbox", "helpdesk", server + "PasswordINPUT", password, button, "Test");
					string answer = HttpUtility.UrlDecode(_web.Post(settings, page, null, null, fields));
					Assert.Contains("The connection to the " + server + " server " + ("secret" == password ? "succeeded." : "failed."), answer);
				}
			}
		}

		[Fact]
		public void LanguageExportedImportedUnderAnotherNameAndEditedShowsItsTextOnAPage()
		{
			string name = BusinessTestHost.Unique("AAAA ");
			string languages = Opened(GeneralFrame, _web.Get(GeneralFrame), "GeneralEdit.aspx?PrimaryKey=1");

			// export English: its file holds every label
			string page = Filter(languages, "Enabled languages");
			// the list's own export button (the form's toolbar has an export button too, for the format picker)
			Match button = Regex.Match(page, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;(\\d+)&#39;\\);\"><img[^>]*alt=\"Export the selected language");
			page = _web.Post(languages, page, button.Groups[1].Value, button.Groups[2].Value, WebSession.Fields(page, RowBox(page, "English (United States)"), "on"));
			string export = Opened(languages, page, "ExportLanguagePopup.aspx");
			Match download = Regex.Match(_web.Get(export), "HiddenDownloadFrame\\.aspx\\?LanguageID=\\d+");
			byte[] english;
			using (HttpWebResponse response = _web.Send(new Uri(new Uri(export), "../CommonDialogs/" + download.Value).ToString(), "Mozilla/5.0", null))
			{
				english = WebSession.Bytes(response);
			}
			string xml = Encoding.UTF8.GetString(english);
			foreach (string label in Enum.GetNames(typeof(JaltaZo.LanguageLabelEnum)))
			{
				Assert.Contains("<data id=\"" + label + "\">", xml);
			}

			// imported under another name, it is listed
			page = Import(languages, name, english);
			Assert.Contains(">" + name + "<", page);
			Assert.Contains("The language was imported.", HttpUtility.UrlDecode(page));
			long language = Convert.ToInt64(WebSession.Scalar("SELECT LanguageID FROM Languages WHERE LanguageName = @Name", "@Name", name));
			try
			{
				// a label's text changed in the file and imported again under that name: the edit popup shows it first
				string text = "Correo " + name + ":";
				Import(languages, name, Encoding.UTF8.GetBytes(Regex.Replace(xml, "(<data id=\"Email_Csharp\">\\s*<value>)[^<]*", "${1}" + text)));
				string labels = _web.Get(Opened(languages, page, "EditLanguagePopup.aspx?PrimaryKey=" + language));
				Assert.Matches(new Regex("Email_Csharp</span>\\s*</td><td>" + Regex.Escape(text) + "</td>"), labels);
				Assert.True(labels.IndexOf("Email_Csharp") < labels.IndexOf("Common_"), "the changed label is not the first");

				// made the default language, the log-in page speaks it
				page = _web.Get(languages);
				string defaultLanguage = WebSession.Name(page, "DefaultLanguageDropdownList");
				string former = WebSession.Form(page)[defaultLanguage];
				try
				{
					_web.Click(languages, page, "Save", WebSession.Fields(page, defaultLanguage, language.ToString()));
					Assert.Contains(text, new WebSession().Get("LogIn.aspx"));
				}
				finally
				{
					page = _web.Get(languages);
					_web.Click(languages, page, "Save", WebSession.Fields(page, defaultLanguage, former));
				}
				Assert.Contains("E-mail:", new WebSession().Get("LogIn.aspx"));
			}
			finally
			{
				WebSession.Query("DELETE FROM LanguageLabel WHERE LanguageID = @ID; DELETE FROM Languages WHERE LanguageID = @ID", "@ID", language);
			}
		}

		[Fact]
		public void LanguageIsDisabledEnabledAndDeleted()
		{
			string name = BusinessTestHost.Unique("AAAA ");
			string languages = Opened(GeneralFrame, _web.Get(GeneralFrame), "GeneralEdit.aspx?PrimaryKey=1");
			Import(languages, name, File.ReadAllBytes(Path.Combine(BusinessDomain.Checkout, "013_RenridorServiceDeskSimpleWebInte/src/english.xml")));
			string active = "SELECT Active FROM Languages WHERE LanguageName = @Name";

			string page = Filter(languages, "Enabled languages");
			page = _web.Click(languages, page, "Disable", WebSession.Fields(page, RowBox(page, name), "on"));
			Assert.False(Convert.ToBoolean(WebSession.Scalar(active, "@Name", name)));
			Assert.DoesNotContain(">" + name + "<", page);

			page = Filter(languages, "Disabled languages");
			page = _web.Click(languages, page, "Enable", WebSession.Fields(page, RowBox(page, name), "on"));
			Assert.True(Convert.ToBoolean(WebSession.Scalar(active, "@Name", name)));

			// removing asks first
			page = Filter(languages, "Enabled languages");
			_web.Confirm(page, "PopupConfirmation_MT");
			page = _web.Click(languages, page, "Remove Selected", WebSession.Fields(page, RowBox(page, name), "on"));
			Assert.Null(WebSession.Scalar(active, "@Name", name));
			Assert.DoesNotContain(">" + name + "<", page);
		}

		[Fact]
		public void FileThatIsNotALanguageFileGivesTheImportPagesMessage()
		{
			string languages = Opened(GeneralFrame, _web.Get(GeneralFrame), "GeneralEdit.aspx?PrimaryKey=1");
			string import = Opened(languages, _web.Get(languages), "ImportLanguagePopup.aspx");
			string popup = _web.Get(import);
			using (HttpWebResponse response = _web.Upload(import, popup, "ImportLanguageInputField", "other.xml",
				Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?>\n<other><data id=\"Email_Csharp\" /></other>\n"), WebSession.Fields(popup, "ImportLanguageButton", "Import")))
			{
				string page = WebSession.Text(response);
				Assert.Contains("The file is not a language file.", page);
				Assert.DoesNotContain("window.close();", page);
			}
		}

		[Fact]
		public void LicensingPageShowsTheStandardLicenceAndItsNamedUsersAndRefusesAMadeUpKey()
		{
			object namedUser = WebSession.Scalar("INSERT INTO NamedUser (UserID) VALUES (2); SELECT @@IDENTITY");
			try
			{
				string licensing = Opened(GeneralFrame, _web.Get(GeneralFrame), "LicensingEdit.aspx");
				string page = _web.Get(licensing);
				Assert.Equal("Standard", WebSession.Form(page)[WebSession.Name(page, "ApplicationTypeTextBox")]);
				Assert.Equal("", WebSession.Form(page)["LicenceKeyText"]);
				Assert.Matches(new Regex("MembersDataGridBase.*>Administrator</span>", RegexOptions.Singleline), page);

				string answer = HttpUtility.UrlDecode(_web.Click(licensing, page, "Save", WebSession.Fields(page, "LicenceKeyText", "RENRIDOR-MADE-UP-KEY-0001")));
				Assert.Contains("The license key is not valid.", answer);
				Assert.Equal("", WebSession.Scalar("SELECT LicenseKey FROM License"));
			}
			finally
			{
				WebSession.Query("DELETE FROM NamedUser WHERE NamedUserID = @ID", "@ID", namedUser);
			}
		}

		const string EmailSettings = "AdministrationDesktop/EmailSettingsEdit.aspx?PrimaryKey=0";

		// Saves the e-mail settings popup with the fields (ID, value, ...; null for a box left unchecked) and gives back
		// those fields as they were.
		string[] SaveEmailSettings(params string[] idsAndValues)
		{
			string page = _web.Get(EmailSettings);
			NameValueCollection form = WebSession.Form(page), changes = WebSession.Fields(page, idsAndValues);
			List<string> former = new List<string>();
			foreach (string name in changes)
			{
				former.Add(name);
				former.Add(form[name]);
			}
			_web.Click(EmailSettings, page, "Save", changes);
			return former.ToArray();
		}

		// The fields (ID, value, ...) with the POP3 settings of the mailbox of scripts/mailserver added.
		static string[] Mailbox(params string[] fields)
		{
			List<string> all = new List<string>(fields);
			all.AddRange(new string[] { "POP3ServerTextbox", "127.0.0.1", "POP3PortTextbox", WebSession.Setting("RENRIDOR_POP3_PORT", "10110"),
				"POP3UsernameTextbox", "helpdesk", "POP3PasswordINPUT", "secret", "POPEnableCheckBox", "on" });
			return all.ToArray();
		}

		// Presses the scheduler's Run Now, on the scheduler tab of the general settings (fromMenu: that page's top menu
		// item Actions > Run Scheduler Now).
		void RunNow(bool fromMenu = false)
		{
			string scheduler = Opened(GeneralFrame, _web.Get(GeneralFrame), "GeneralEdit.aspx?PrimaryKey=2");
			string page = _web.Get(scheduler);
			if (fromMenu)
			{
				_web.Post(scheduler, page, "GPE$GM$MM", "ForceScheduler", null);
			}
			else
			{
				_web.Post(scheduler, page, null, null, WebSession.Fields(page, "ForceSchedulerButton", "Run Now"));
			}
		}

		// Imports file under name through the import popup of the language tab at path, as its toolbar button does:
		// the popup, then the opener's postback; gives back the language tab after it.
		string Import(string path, string name, byte[] file)
		{
			string page = _web.Get(path);
			string import = Opened(path, page, "ImportLanguagePopup.aspx");
			string popup = _web.Get(import);
			using (HttpWebResponse response = _web.Upload(import, popup, "ImportLanguageInputField", "language.xml", file,
				WebSession.Fields(popup, "LanguageNameTextBox", name, "ImportLanguageButton", "Import")))
			{
				Assert.Contains("window.close();", WebSession.Text(response));
			}
			return _web.Click(path, page, "Import", null);
		}

		// The language tab at path showing the languages of the filter item with text.
		string Filter(string path, string text)
		{
			string page = _web.Get(path);
			string filter = WebSession.Name(page, "LanguageFilterDropdownList");
			return _web.Post(path, page, filter, "", WebSession.Fields(page, filter, Regex.Match(page, "<option[^>]*value=\"(\\d)\">" + text + "<").Groups[1].Value));
		}

		// The address that page (got from path) opens in a window or dialog, whose path holds name.
		static string Opened(string path, string page, string name)
		{
			Match open = Regex.Match(HttpUtility.HtmlDecode(page), "(?:open|showModalDialog)\\('([^']*" + Regex.Escape(name) + "[^']*)'");
			Assert.True(open.Success, "nothing opens " + name);
			return new Uri(new Uri(path.StartsWith("http") ? path : WebSession.Site + path), open.Groups[1].Value.Replace(" ", "%20")).ToString();
		}

		// The field name of the check box on the grid row that shows text.
		static string RowBox(string page, string text)
		{
			Match row = Regex.Match(page, "name=\"([^\"]+\\$SelectCheckBox)\"[^>]*/>\\s*</td><td[^>]*>(?:<div[^>]*><span[^>]*>)?" + Regex.Escape(text) + "<");
			Assert.True(row.Success, "no row " + text);
			return row.Groups[1].Value;
		}

		static string Option(long id)
		{
			return (string)WebSession.Scalar("SELECT OptionValue FROM Options WHERE OptionID = @ID", "@ID", id);
		}
	}
}
