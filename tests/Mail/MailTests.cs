using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Hosting;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.Tests.Business;
using Renridor.ServiceDesk.Tests.SqlServer;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Mail
{
	/// <summary>
	/// The web application's side of the mail jobs: a domain hosted as ASP.NET hosts the web
	/// application (the tests' build folder as its bin), its web.config naming the business tests'
	/// database. Each test runs in a request from this machine, as the scheduler service's trigger
	/// and the administrator's pages run (the POP component takes no licence check only there).
	/// </summary>
	public class MailWebApplication
	{
		readonly LocalRequest host;

		public MailWebApplication()
		{
			string folder = Path.Combine(Path.GetTempPath(), BusinessDomain.Database + "Web");
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "web.config"), "<?xml version=\"1.0\"?>\n<configuration>\n  <appSettings>\n    <add key=\"connectionString\" value=\""
				+ SetupDatabase.ConnectionString(BusinessDomain.Database) + "\" />\n  </appSettings>\n</configuration>\n");
			using (Process link = Process.Start("ln", "-sfn \"" + AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\" \"" + Path.Combine(folder, "bin") + "\""))
			{
				link.WaitForExit();
			}
			host = (LocalRequest)ApplicationHost.CreateApplicationHost(typeof(LocalRequest), "/", folder);
			host.Maildir = MailServer("start", "maildir");
		}

		public void Run(CrossAppDomainDelegate test)
		{
			host.Run(test);
		}

		// Runs scripts/mailserver with each command in turn (start is idempotent); gives back the last one's output.
		static string MailServer(params string[] commands)
		{
			string output = null;
			foreach (string command in commands)
			{
				ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(BusinessDomain.Checkout, "scripts/mailserver") + "\" " + command);
				start.UseShellExecute = false;
				start.RedirectStandardOutput = true;
				using (Process script = Process.Start(start))
				{
					output = script.StandardOutput.ReadToEnd().Trim();
					script.WaitForExit();
					Assert.True(0 == script.ExitCode, "scripts/mailserver " + command + " failed");
				}
			}
			return output;
		}

		class LocalRequest : MarshalByRefObject
		{
			// The mailbox's Maildir folder, for the tests that fill it.
			public string Maildir
			{
				set { AppDomain.CurrentDomain.SetData("maildir", value); }
			}

			public void Run(CrossAppDomainDelegate test)
			{
				HttpContext.Current = new HttpContext(new SimpleWorkerRequest("SchedulerTrigger.aspx", "", TextWriter.Null));
				try
				{
					test();
				}
				catch (Exception e)
				{
					throw new Exception(e.ToString());
				}
				finally
				{
					HttpContext.Current = null;
				}
			}

			public override object InitializeLifetimeService()
			{
				return null;
			}
		}
	}

	/// <summary>
	/// E-mail to incident and the POP3/IMAP test buttons, through 002's EmailManager against the
	/// private dovecot of scripts/mailserver (mailbox helpdesk/secret on RENRIDOR_POP3_PORT and
	/// RENRIDOR_IMAP_PORT).
	/// </summary>
	[Collection("Business")]
	public class MailTests : IClassFixture<MailWebApplication>
	{
		readonly MailWebApplication web;

		public MailTests(MailWebApplication web)
		{
			this.web = web;
		}

		[Fact]
		public void POPServerSettingsTestPassesWithGoodAndFailsWithWrongCredentials()
		{
			web.Run(POPServerSettingsTestPassesWithGoodAndFailsWithWrongCredentialsIn);
		}

		static void POPServerSettingsTestPassesWithGoodAndFailsWithWrongCredentialsIn()
		{
			IEmailManager mail = BusinessTestHost.LoggedInAdministrator().GetEmailManager();
			Assert.True(mail.TestPOPServerSettings("127.0.0.1", Port("RENRIDOR_POP3_PORT", 10110), "helpdesk", "secret"));
			Assert.False(mail.TestPOPServerSettings("127.0.0.1", Port("RENRIDOR_POP3_PORT", 10110), "helpdesk", "wrong"));
		}

		[Fact]
		public void IMAPServerSettingsTestPassesWithGoodAndFailsWithWrongCredentials()
		{
			web.Run(IMAPServerSettingsTestPassesWithGoodAndFailsWithWrongCredentialsIn);
		}

		static void IMAPServerSettingsTestPassesWithGoodAndFailsWithWrongCredentialsIn()
		{
			IEmailManager mail = BusinessTestHost.LoggedInAdministrator().GetEmailManager();
			Assert.True(mail.TestIMAPServerSettings("127.0.0.1", Port("RENRIDOR_IMAP_PORT", 10143), "helpdesk", "secret"));
			Assert.False(mail.TestIMAPServerSettings("127.0.0.1", Port("RENRIDOR_IMAP_PORT", 10143), "helpdesk", "wrong"));
		}

		// Normal automation mode, POP3: each message becomes an entry of the incoming e-mail queue,
		// once (the messages stay on the server: a second run takes none of them again).
		[Fact]
		public void SchedulerRunQueuesThePOPMailboxsMessagesDecoded()
		{
			web.Run(SchedulerRunQueuesThePOPMailboxsMessagesDecodedIn);
		}

		static void SchedulerRunQueuesThePOPMailboxsMessagesDecodedIn()
		{
			string tag = BusinessTestHost.Unique("pop");
			FillMailbox(tag, "Ann Example <ann@example.org>", true);

			RunScheduler(2, new string[] { "POPEnable", "true", "IncomingEmailServer", "127.0.0.1",
				"IncomingEmailServerPortNumber", Port("RENRIDOR_POP3_PORT", 10110).ToString(),
				"IncomingEmailServerUserName", "helpdesk", "IncomingEmailServerPassword", "secret",
				"EmailAutomationMode", ((int)EmailAutomationModeEnum.Normal).ToString() });

			Assert.Equal(4, Count("SELECT COUNT(*) FROM Email WHERE Title LIKE @tag", tag + "%"));
			Assert.Equal("Plain text body.", Text("SELECT Body FROM Email WHERE Title = @tag", tag + " plain").Trim());
			Assert.Equal("Café au lait = 2 euros", Text("SELECT Body FROM Email WHERE Title = @tag", tag + " quoted").Trim());
			Assert.Equal("Grüße aus München", Text("SELECT Body FROM Email WHERE Title = @tag", tag + " Größe report").Trim());
			Assert.Equal("See the attached log.", Text("SELECT Body FROM Email WHERE Title = @tag", tag + " attached").Trim());
			Assert.Equal("error.log", Text("SELECT a.AttachmentName FROM Attachment a JOIN Attachment_Email l ON l.AttachmentID = a.AttachmentID"
				+ " JOIN Email e ON e.EmailID = l.EmailID WHERE e.Title = @tag", tag + " attached"));
			Assert.Equal(Encoding.ASCII.GetBytes("line 1\nline 2\n"), (byte[])Scalar("SELECT a.Attachment FROM Attachment a JOIN Attachment_Email l"
				+ " ON l.AttachmentID = a.AttachmentID JOIN Email e ON e.EmailID = l.EmailID WHERE e.Title = @tag", tag + " attached"));
		}

		// Incident mode registering unknown senders, IMAP: each message becomes an incident of its
		// sender, registered as a user. One run takes every new message of the folder.
		[Fact]
		public void SchedulerRunMakesIncidentsOfTheIMAPMailboxsMessages()
		{
			web.Run(SchedulerRunMakesIncidentsOfTheIMAPMailboxsMessagesIn);
		}

		static void SchedulerRunMakesIncidentsOfTheIMAPMailboxsMessagesIn()
		{
			string tag = BusinessTestHost.Unique("imap");
			FillMailbox(tag, "Bob Sender <" + tag + "@example.org>", false);

			RunScheduler(1, new string[] { "IMAPEnable", "true", "IMAPServerAlias", "127.0.0.1",
				"IMAPServerPort", Port("RENRIDOR_IMAP_PORT", 10143).ToString(),
				"IMAPServerUsername", "helpdesk", "IMAPServerPassword", "secret",
				"EmailAutomationMode", ((int)EmailAutomationModeEnum.IncidentLogUser).ToString() });

			// The sender's address, like the subjects, begins with the tag.
			Assert.Equal(2, Count("SELECT COUNT(*) FROM Incident i JOIN Users u ON u.UserID = i.ServiceUserID WHERE i.Title LIKE @tag AND u.Email LIKE @tag", tag + "%"));
			Assert.Equal("Grüße aus München", Text("SELECT Description FROM Incident WHERE Title = @tag", tag + " Größe report").Trim());
			Assert.Equal("See the attached log.", Text("SELECT Description FROM Incident WHERE Title = @tag", tag + " attached").Trim());
			Assert.Equal("error.log", Text("SELECT a.AttachmentName FROM Attachment a JOIN Attachment_IncidentHistory l ON l.AttachmentID = a.AttachmentID"
				+ " JOIN IncidentHistory h ON h.IncidentHistoryID = l.IncidentHistoryID WHERE h.Title = @tag", tag + " attached"));
		}

		// As the scheduler service's trigger runs it, with the given options (names of
		// OptionsEntityEnum, values) set for the run and set back after it.
		static void RunScheduler(int runs, string[] options)
		{
			IBusinessService administrator = BusinessTestHost.LoggedInAdministrator();
			string[] former = new string[options.Length];
			try
			{
				for (int i = 0; i < options.Length; i += 2)
				{
					former[i + 1] = BusinessTestHost.SetOption(administrator, (OptionsEntityEnum)Enum.Parse(typeof(OptionsEntityEnum), options[i]), options[i + 1]);
				}
				for (int run = 0; run < runs; run++)
				{
					IBusinessService scheduler = BusinessTestHost.NewSession();
					scheduler.GetIdentificationManager().LogIn(string.Empty, "system", "system", false);
					scheduler.GetScheduler().ExecuteSchedulerTask();
				}
			}
			finally
			{
				for (int i = 0; i < options.Length; i += 2)
				{
					if (null != former[i + 1])
					{
						BusinessTestHost.SetOption(administrator, (OptionsEntityEnum)Enum.Parse(typeof(OptionsEntityEnum), options[i]), former[i + 1]);
					}
				}
			}
		}

		static int Port(string setting, int port)
		{
			string value = Environment.GetEnvironmentVariable(setting);
			return null == value || 0 == value.Length ? port : int.Parse(value);
		}

		// Empties the mailbox and delivers the test messages: a multipart one with an attachment,
		// a base64 one whose subject is an encoded UTF-8 word followed by a plain word and, when all,
		// a plain and a quoted-printable one.
		static void FillMailbox(string tag, string from, bool all)
		{
			string maildir = (string)AppDomain.CurrentDomain.GetData("maildir");
			foreach (string folder in new string[] { "new", "cur" })
			{
				foreach (string file in Directory.GetFiles(Path.Combine(maildir, folder)))
				{
					File.Delete(file);
				}
			}
			string head = "From: " + from + "\nTo: helpdesk@localhost\nDate: " + DateTime.UtcNow.ToString("r").Replace("GMT", "+0000") + "\n";
			Deliver(maildir, tag, 1, head + "Subject: " + tag + " attached\nMIME-Version: 1.0\nContent-Type: multipart/mixed; boundary=\"b1\"\n\n"
				+ "--b1\nContent-Type: text/plain; charset=us-ascii\n\nSee the attached log.\n"
				+ "--b1\nContent-Type: application/octet-stream; name=\"error.log\"\nContent-Disposition: attachment; filename=\"error.log\"\n"
				+ "Content-Transfer-Encoding: base64\n\n" + Convert.ToBase64String(Encoding.ASCII.GetBytes("line 1\nline 2\n")) + "\n--b1--\n");
			Deliver(maildir, tag, 2, head + "Subject: =?UTF-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(tag + " Größe")) + "?= report\nMIME-Version: 1.0\n"
				+ "Content-Type: text/plain; charset=utf-8\nContent-Transfer-Encoding: base64\n\n" + Convert.ToBase64String(Encoding.UTF8.GetBytes("Grüße aus München")) + "\n");
			if (all)
			{
				Deliver(maildir, tag, 3, head + "Subject: " + tag + " plain\n\nPlain text body.\n");
				Deliver(maildir, tag, 4, head + "Subject: " + tag + " quoted\nMIME-Version: 1.0\nContent-Type: text/plain; charset=iso-8859-1\n"
					+ "Content-Transfer-Encoding: quoted-printable\n\nCaf=E9 au lait =3D 2 =\neuros\n");
			}
		}

		static void Deliver(string maildir, string tag, int number, string message)
		{
			string name = tag + "." + number + ".renridor";
			File.WriteAllText(Path.Combine(maildir, "tmp/" + name), message.Replace("\nTo: ", "\nMessage-ID: <" + name + "@example.org>\nTo: "), Encoding.ASCII);
			File.Move(Path.Combine(maildir, "tmp/" + name), Path.Combine(maildir, "new/" + name));
		}

		static object Scalar(string sql, string tag)
		{
			using (SqlConnection connection = new SqlConnection(ConfigurationSettings.AppSettings["connectionString"]))
			{
				connection.Open();
				SqlCommand command = new SqlCommand(sql, connection);
				command.Parameters.AddWithValue("@tag", tag);
				object value = command.ExecuteScalar();
				return DBNull.Value == value ? null : value;
			}
		}

		static string Text(string sql, string tag)
		{
			return (string)Scalar(sql, tag);
		}

		static int Count(string sql, string tag)
		{
			return Convert.ToInt32(Scalar(sql, tag));
		}
	}
}
