using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using nsoftware.BribeNex;
using Renridor.ServiceDesk.Tests.Business;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Nsoftware
{
	/// <summary>
	/// The mail and news components of the vendored nsoftware part against servers on this machine:
	/// Smtp, Filemailer and Htmlmailer send to the SMTP server of scripts/mailserver
	/// (RENRIDOR_SMTP_PORT), which keeps each mail in its outgoing Maildir, read back here with the
	/// library's Mime component; Nntp lists the groups of the news server of scripts/newsserver
	/// (RENRIDOR_NNTP_PORT), posts to renridor.test and reads the article back. Their licence
	/// providers find no key: each test runs inside a web request from this machine, which these
	/// components let through.
	/// </summary>
	public class MailNewsComponentTests
	{
		/// <summary>
		/// An environment variable overrides the default port. A non-numeric value makes
		/// Int32.Parse throw.
		/// </summary>
		internal static int Port(string setting, int port)
		{
			string value = Environment.GetEnvironmentVariable(setting);
			return String.IsNullOrEmpty(value) ? port : Int32.Parse(value);
		}

		// Runs a project script (start is idempotent) and gives back its last line.
		static string Script(string name, string command)
		{
			// The script path is quoted, so a checkout path with spaces stays one argument.
			ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(BusinessDomain.Checkout, "scripts/" + name) + "\" " + command);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using (Process script = Process.Start(start))
			{
				// The output is read to the end before WaitForExit, so a full pipe cannot block
				// the script. Trim drops the final newline, so the last element is the last line
				// of text rather than an empty string.
				string[] lines = script.StandardOutput.ReadToEnd().Trim().Split('\n');
				script.WaitForExit();
				Assert.True(0 == script.ExitCode, "scripts/" + name + " " + command + " failed");
				return lines[lines.Length - 1];
			}
		}

		internal static void InLocalRequest(ThreadStart test)
		{
			// A request for Test.aspx under the test's base directory, with its output discarded.
			// Setting Current is what the licence providers look for.
			HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", AppDomain.CurrentDomain.BaseDirectory, "Test.aspx", "", TextWriter.Null));
			try
			{
				test();
			}
			finally
			{
				// Cleared even when the test throws, so no context stays on this thread for the
				// next test.
				HttpContext.Current = null;
			}
		}

		// The mail the SMTP server kept whose subject is the one given.
		static string Delivered(string subject)
		{
			// The script's last output line is the outgoing Maildir. Delivered mail lands in its
			// "new" folder.
			string folder = Path.Combine(Script("mailserver", "outgoing"), "new");
			// Delivery may lag the send, so the folder is polled for up to 10 seconds before
			// failing.
			DateTime end = DateTime.Now.AddSeconds(10);
			while (DateTime.Now < end)
			{
				foreach (string file in Directory.GetFiles(folder))
				{
					string text = File.ReadAllText(file);
					// Each test puts a GUID in its subject, so mails from other tests or earlier
					// runs are skipped.
					if (text.Contains("Subject: " + subject))
						return text;
				}
				Thread.Sleep(100);
			}
			throw new Exception("no mail with the subject " + subject);
		}

		static Mime Decoded(string message)
		{
			Mime mime = new Mime();
			mime.Message = message;
			mime.DecodeFromString();
			return mime;
		}

		static string Folder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "renridor-mail-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		[Fact]
		public void SmtpSendsTheMessageToEveryRecipientWithTheBlindCopiesOutOfItsHeaders()
		{
			Script("mailserver", "start");
			InLocalRequest(delegate
			{
				string subject = "Smtp test " + Guid.NewGuid().ToString("N");
				List<string> trail = new List<string>();
				Smtp smtp = new Smtp();
				smtp.OnPITrail += delegate(object sender, SmtpPITrailEventArgs e) { trail.Add(e.Direction + " " + e.Message); };
				smtp.MailServer = "127.0.0.1";
				smtp.MailPort = Port("RENRIDOR_SMTP_PORT", 10025);
				// Sending with no sender or recipient fails with code 164 before any recipient is
				// set.
				Assert.Equal(164, Assert.Throws<BribeNexSmtpException>(delegate { smtp.Send(); }).Code);
				smtp.From = "Help Desk <helpdesk@renridor.test>";
				smtp.SendTo = "alice@renridor.test";
				// The display name contains a comma inside quotes, and it must not split the
				// address: bob's RCPT TO is asserted below.
				smtp.Cc = "\"Bob, the second\" <bob@renridor.test>";
				smtp.BCc = "carol@renridor.test";
				smtp.Subject = subject;
				smtp.OtherHeaders = "X-Renridor: smtp";
				// The line starting with a dot has to come back unchanged through the SMTP
				// transfer.
				smtp.MessageText = "First line\r\n.starts with a dot\r\nlast line\r\n";
				smtp.Send();
				// Send closes the connection itself.
				Assert.False(smtp.Connected);
				// Direction 0 marks the lines the client sent, as these asserts expect.
				Assert.Contains("0 MAIL FROM:<helpdesk@renridor.test>", trail);
				Assert.Contains("0 RCPT TO:<bob@renridor.test>", trail);

				string text = Delivered(subject);
				// The envelope holds all three recipients, including the blind copy, while no Bcc
				// header reaches the message.
				Assert.Contains("X-RcptTo: alice@renridor.test, bob@renridor.test, carol@renridor.test", text);
				Assert.DoesNotContain("Bcc:", text);
				Assert.Contains("X-Renridor: smtp", text);
				Assert.Equal("First line\r\n.starts with a dot\r\nlast line\r\n", Decoded(text).PartDecodedString[0]);
			});
		}

		[Fact]
		public void SmtpQueuesAMessageAsAFileAndSendsTheQueueLater()
		{
			Script("mailserver", "start");
			InLocalRequest(delegate
			{
				string folder = Folder();
				string subject = "Queue test " + Guid.NewGuid().ToString("N");
				Smtp smtp = new Smtp();
				smtp.MailServer = "127.0.0.1";
				smtp.MailPort = Port("RENRIDOR_SMTP_PORT", 10025);
				smtp.From = "helpdesk@renridor.test";
				smtp.BCc = "dave@renridor.test";
				smtp.Subject = subject;
				smtp.MessageText = "Queued\r\n";
				// Queue writes the message to a file without connecting. ProcessQueue sends it and
				// removes the file, leaving the folder empty. The only recipient is a blind copy.
				string file = smtp.Queue(folder);
				Assert.True(File.Exists(file));
				smtp.ProcessQueue(folder);
				Assert.Empty(Directory.GetFiles(folder));
				Assert.Equal("Queued\r\n", Decoded(Delivered(subject)).PartDecodedString[0]);
			});
		}

		[Fact]
		public void FilemailerSendsTheTextAndEachAttachedFile()
		{
			Script("mailserver", "start");
			InLocalRequest(delegate
			{
				string folder = Folder();
				string file = Path.Combine(folder, "report.bin");
				// Binary content: i * 7 wraps at 256, so for example i = 37 gives 259, stored as
				// 3. The attachment must come back byte for byte.
				byte[] data = new byte[600];
				for (int i = 0; i < data.Length; i++)
					data[i] = (byte)(i * 7);
				File.WriteAllBytes(file, data);
				string subject = "Filemailer test " + Guid.NewGuid().ToString("N");
				Filemailer mailer = new Filemailer();
				mailer.MailServer = "127.0.0.1";
				mailer.MailPort = Port("RENRIDOR_SMTP_PORT", 10025);
				mailer.From = "helpdesk@renridor.test";
				mailer.SendTo = "alice@renridor.test";
				mailer.Subject = subject;
				mailer.MessageText = "The report is attached.";
				mailer.AddAttachment(file);
				Assert.Equal(1, mailer.AttachmentCount);
				mailer.Send();

				Mime mime = Decoded(Delivered(subject));
				// One part for the text and one for the attachment.
				Assert.Equal(2, mime.PartCount);
				Assert.Equal("The report is attached.", mime.PartDecodedString[0]);
				Assert.Equal("report.bin", mime.PartFilename[1]);
				Assert.Equal(data, mime.PartDecodedStringB[1]);
			});
		}

		[Fact]
		public void HtmlmailerSendsTheHtmlWithItsImageEmbeddedAndTheTextBesideIt()
		{
			Script("mailserver", "start");
			InLocalRequest(delegate
			{
				string folder = Folder();
				byte[] image = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 255, 254 };
				File.WriteAllBytes(Path.Combine(folder, "logo.png"), image);
				File.WriteAllText(Path.Combine(folder, "page.html"), "<html><body><p>Hello</p><img alt=\"logo\" src=\"logo.png\"><img src=\"http://www.example.org/x.png\"></body></html>");
				string subject = "Htmlmailer test " + Guid.NewGuid().ToString("N");
				Htmlmailer mailer = new Htmlmailer();
				mailer.MailServer = "127.0.0.1";
				mailer.MailPort = Port("RENRIDOR_SMTP_PORT", 10025);
				mailer.From = "helpdesk@renridor.test";
				mailer.SendTo = "alice@renridor.test";
				mailer.Subject = subject;
				mailer.MessageText = "Hello";
				mailer.HTMLFile = Path.Combine(folder, "page.html");
				// Only the local logo.png is taken as an image. The http link stays a plain link,
				// as asserted at the end.
				Assert.Equal(1, mailer.ImageCount);
				Assert.Equal("image/png", mailer.ImageTypes[0]);
				// Read before Send so it can be matched against the Content-ID header and the cid:
				// reference.
				string id = mailer.ImageIds[0];
				mailer.Send();

				Mime mime = Decoded(Delivered(subject));
				Assert.Equal(2, mime.PartCount);
				Assert.Contains("Content-ID: <" + id + ">", mime.PartHeaders[1]);
				Assert.Equal(image, mime.PartDecodedStringB[1]);
				// The first part is itself multipart. It is decoded again with its own headers to
				// reach the text and HTML alternatives.
				Mime alternative = new Mime();
				alternative.MessageHeaders = mime.PartHeaders[0];
				alternative.Message = mime.PartDecodedString[0];
				alternative.DecodeFromString();
				Assert.Equal("text/plain", alternative.PartContentType[0]);
				Assert.Equal("Hello", alternative.PartDecodedString[0]);
				Assert.Equal("text/html", alternative.PartContentType[1]);
				Assert.Contains("<img alt=\"logo\" src=\"cid:" + id + "\">", alternative.PartDecodedString[1]);
				Assert.Contains("src=\"http://www.example.org/x.png\"", alternative.PartDecodedString[1]);
			});
		}

		[Fact]
		public void NntpListsTheGroupsPostsAnArticleAndReadsItBack()
		{
			Script("newsserver", "start");
			InLocalRequest(delegate
			{
				List<string> groups = new List<string>();
				Hashtable headers = new Hashtable();
				ArrayList body = new ArrayList();
				Nntp news = new Nntp();
				// "y" or "n" records whether the group allows posting.
				news.OnGroupList += delegate(object sender, NntpGroupListEventArgs e) { groups.Add(e.Group + (e.CanPost ? " y" : " n")); };
				news.OnHeader += delegate(object sender, NntpHeaderEventArgs e) { headers[e.Field] = e.Value; };
				news.OnTransfer += delegate(object sender, NntpTransferEventArgs e) { body.Add(e.Text); };
				news.NewsServer = "127.0.0.1";
				news.NewsPort = Port("RENRIDOR_NNTP_PORT", 10119);
				news.Connect();
				news.ListGroups();
				Assert.Contains("renridor.test y", groups);
				Assert.Contains("junk n", groups);

				string subject = "Nntp test " + Guid.NewGuid().ToString("N");
				news.CurrentGroup = "renridor.test";
				news.ArticleFrom = "Help Desk <helpdesk@renridor.test>";
				// Posting with no subject or text fails with code 185.
				Assert.Equal(185, Assert.Throws<BribeNexNntpException>(delegate { news.PostArticle(); }).Code);
				news.ArticleSubject = subject;
				news.ArticleText = "First line\r\n.starts with a dot\r\n";
				news.PostArticle();

				// The group is selected again before LastArticle is read. The test takes
				// LastArticle as the number of the article just posted.
				news.CurrentGroup = "renridor.test";
				news.CurrentArticle = news.LastArticle.ToString();
				// Cleared so that only the lines of the fetched article are compared.
				body.Clear();
				news.FetchArticle();
				Assert.Equal(subject, headers["Subject"]);
				Assert.Equal("renridor.test", headers["Newsgroups"]);
				Assert.Equal(headers["Message-ID"], news.ArticleId);
				// One OnTransfer per line, without the line ends, and the leading dot restored.
				Assert.Equal(new object[] { "First line", ".starts with a dot" }, body.ToArray());
				news.Disconnect();
				Assert.False(news.Connected);
			});
		}
	}
}
