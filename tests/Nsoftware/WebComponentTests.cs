using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web;
using nsoftware.BribeNex;
using Renridor.ServiceDesk.Tests.Web;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Nsoftware
{
	/// <summary>
	/// The web components of the vendored nsoftware part against peers on this machine: Http against the web
	/// application (scripts/start) and the WebDAV server of scripts/davserver (RENRIDOR_DAV_PORT), Webupload
	/// against the web application's user import page, which keeps the users of the file it is sent, Webform
	/// against its log-in page, Webdav and Rss against the WebDAV server. Http and Webupload run outside a web
	/// request, which their licence providers admit; the licence providers of Webform, Webdav and Rss find no
	/// key, so their tests run inside a web request from this machine, which these components let through.
	/// </summary>
	public class WebComponentTests
	{
		/// <summary>
		/// The WebDAV server's port comes from RENRIDOR_DAV_PORT, with 10080 as the default given
		/// here.
		/// </summary>
		static readonly string Dav = "http://127.0.0.1:" + WebSession.Setting("RENRIDOR_DAV_PORT", "10080") + "/";
		/// <summary>
		/// The tick count in hex makes the names of files, folders and users unique to this run, so
		/// leftovers from earlier runs on the WebDAV server or in the database never match.
		/// </summary>
		readonly string _stamp = DateTime.Now.Ticks.ToString("x");

		[Fact]
		public void HttpGetsAPageOfTheWebApplicationAndFollowsItsRedirectWhenTheRedirectIsAccepted()
		{
			Http http = new Http();
			ArrayList events = new ArrayList();
			http.OnStatus += delegate(object sender, HttpStatusEventArgs e) { events.Add("status " + e.StatusCode); };
			http.OnSetCookie += delegate(object sender, HttpSetCookieEventArgs e) { events.Add("cookie " + e.Name); };
			http.OnRedirect += delegate(object sender, HttpRedirectEventArgs e) { events.Add("redirect " + e.Location); };
			// With no handler setting Accept, the 302 is reported but not followed, so this Get
			// ends on the redirect itself.
			http.Get(WebSession.Site);
			Assert.Equal("HTTP/1.1 302 Found", http.StatusLine);
			Assert.Equal(new object[] { "status 302", "cookie ASP.NET_SessionId", "redirect " + WebSession.Site + "LogIn.aspx" }, events.ToArray());

			events.Clear();
			// The recording handler added first still runs; this one, added after it, accepts, so
			// the next Get goes on to LogIn.aspx.
			http.OnRedirect += delegate(object sender, HttpRedirectEventArgs e) { e.Accept = true; };
			http.Get(WebSession.Site);
			Assert.Equal(new object[] { "status 302", "redirect " + WebSession.Site + "LogIn.aspx", "status 200" }, events.ToArray());
			Assert.Contains("name=\"LogInButton\"", http.TransferredData);
			// URL keeps the address that was asked for, not the redirect's target.
			Assert.Equal(WebSession.Site, http.URL);

			// The stamped page name cannot exist, and a 404 comes back as an exception rather than
			// as a status line.
			BribeNexHttpException error = Assert.Throws<BribeNexHttpException>(delegate { http.Get(WebSession.Site + "NoSuchPage" + _stamp + ".aspx"); });
			Assert.Contains("404", error.Message);
		}

		[Fact]
		public void HttpPutsAFileOnTheWebDavServerAndGetsItBackIntoALocalFile()
		{
			Http http = new Http();
			http.PostData = "put " + _stamp;
			http.Put(Dav + "http" + _stamp + ".txt");
			Assert.StartsWith("HTTP/1.1 201", http.StatusLine);

			string file = Path.Combine(Path.GetTempPath(), "http" + _stamp + ".txt");
			// With LocalFile set, the Get below writes the body into this file.
			http.LocalFile = file;
			long transferred = 0;
			http.OnTransfer += delegate(object sender, HttpTransferEventArgs e) { transferred = e.BytesTransferred; };
			http.Get(Dav + "http" + _stamp + ".txt");
			Assert.Equal("put " + _stamp, File.ReadAllText(file));
			// "put " is 4 bytes and the hex stamp is one byte per character, so a 15-digit stamp
			// gives 19 bytes.
			Assert.Equal(4 + _stamp.Length, transferred);
			File.Delete(file);
		}

		[Fact]
		public void WebuploadUploadsAUserFileThatTheImportPageStores()
		{
			// The administrator logs in through Http, which keeps the session's cookie.
			Http http = new Http();
			http.Get(WebSession.Site + "LogIn.aspx");
			NameValueCollection form = WebSession.Form(http.TransferredData);
			form["UserNameTextBox"] = "administrator";
			form["PasswordTextBox"] = "admin";
			form["LogInButton"] = "Log In";
			http.ContentType = "application/x-www-form-urlencoded";
			http.PostData = Encoded(form);
			http.Post(WebSession.Site + "LogIn.aspx");
			// A 302 from the log-in post means the log-in was taken; a refused one would show the
			// page again.
			Assert.Equal("HTTP/1.1 302 Found", http.StatusLine);

			const string path = "AdministrationDesktop/UserImportFromFilePopUp.aspx";
			http.Get(WebSession.Site + path);
			string page = http.TransferredData;
			Webupload upload = new Webupload();
			// The cookie lists count from 1. Copying them gives Webupload the logged-in session
			// that Http holds.
			for (int i = 1; i <= http.CookieCount; i++)
				upload.AddCookie(http.CookieName[i], http.CookieValue[i]);
			form = WebSession.Form(page);
			// The name the page rendered is looked up, so the value is posted under the name the
			// server expects.
			form[WebSession.Name(page, "DelimiterTextbox")] = ";";
			// These are posted as the popup's postback event, the same target the administration
			// tests post to save.
			form["__EVENTTARGET"] = "GPE$GT$MT";
			form["__EVENTARGUMENT"] = "0";
			foreach (string key in form)
				upload.AddFormVar(key, form[key]);
			string file = Path.Combine(Path.GetTempPath(), "users" + _stamp + ".txt");
			// A header row, then one user whose stamped name lets the query below find this run's
			// row.
			File.WriteAllText(file, "USERNAME;FIRSTNAME;LASTNAME\r\numa" + _stamp + ";Uma;Upload");
			upload.AddFileVar(WebSession.Name(page, "SourceFileINPUT"), file);
			// It starts at -1, so an upload that raises no progress event fails the check for 100.
			int percent = -1;
			upload.OnUploadProgress += delegate(object sender, WebuploadUploadProgressEventArgs e) { percent = e.PercentDone; };
			upload.UploadTo(WebSession.Site + path);
			File.Delete(file);

			Assert.Equal(100, percent);
			// The page's message is URL-encoded in the response, so it is decoded before the
			// search.
			Assert.Contains("The users were imported.", HttpUtility.UrlDecode(upload.TransferredData));
			Assert.Equal("Upload", WebSession.Scalar("SELECT LastName FROM Users WHERE UserName = @Name", "@Name", "uma" + _stamp));
		}

		[Fact]
		public void WebformPostsTheLogInFormAndFollowsItsRedirectToTheDesktop()
		{
			Http http = new Http();
			http.Get(WebSession.Site + "LogIn.aspx");
			NameValueCollection form = WebSession.Form(http.TransferredData);
			form["UserNameTextBox"] = "administrator";
			form["PasswordTextBox"] = "admin";
			form["LogInButton"] = "Log In";
			// Outside a web request Webform's licence provider finds no key, so the work runs
			// inside a local one.
			MailNewsComponentTests.InLocalRequest(delegate
			{
				Webform webform = new Webform();
				ArrayList redirects = new ArrayList();
				// Accepting in the handler makes the log-in redirect be followed; only one
				// redirect is expected.
				webform.OnRedirect += delegate(object sender, WebformRedirectEventArgs e) { redirects.Add(e.Location); e.Accept = true; };
				foreach (string key in form)
					webform.AddFormVar(key, form[key]);
				webform.SubmitTo(WebSession.Site + "LogIn.aspx");

				Assert.Equal(new object[] { WebSession.Site + "default.aspx" }, redirects.ToArray());
				Assert.Equal("HTTP/1.1 200 OK", webform.StatusLine);
				Assert.Contains("id=\"PSDDesktopFRAME\"", webform.TransferredData);
			});
		}

		[Fact]
		public void WebdavMakesAFolderPutsListsGetsAndDeletesAFile()
		{
			string folder = Dav + "webdav" + _stamp + "/";
			string file = Path.Combine(Path.GetTempPath(), "webdav" + _stamp + ".txt");
			File.WriteAllText(file, "put " + _stamp);
			MailNewsComponentTests.InLocalRequest(delegate
			{
				Webdav dav = new Webdav();
				ArrayList listed = new ArrayList();
				dav.OnDirList += delegate(object sender, WebdavDirListEventArgs e) { listed.Add(e.ResourceURI + " " + e.ContentLength); };
				dav.MakeDirectory(folder);
				Assert.StartsWith("HTTP/1.1 201", dav.StatusLine);
				dav.LocalFile = file;
				dav.PutResource(folder + "file.txt");
				Assert.StartsWith("HTTP/1.1 201", dav.StatusLine);
				dav.ListDirectory(folder);
				// The listing holds the folder itself with an empty length, then the file with its
				// byte count, 4 + the stamp's length.
				Assert.Equal(new object[] { "/webdav" + _stamp + "/ ", "/webdav" + _stamp + "/file.txt " + (4 + _stamp.Length) }, listed.ToArray());

				// With LocalFile cleared, the body goes into TransferredData instead of the file.
				dav.LocalFile = "";
				dav.GetResource(folder + "file.txt");
				Assert.Equal("put " + _stamp, dav.TransferredData);
				dav.DeleteResource(folder + "file.txt");
				MibeNodavException error = Assert.Throws<MibeNodavException>(delegate { dav.GetResource(folder + "file.txt"); });
				Assert.Contains("404", error.Message);
				dav.DeleteResource(folder);
				Assert.StartsWith("HTTP/1.1 204", dav.StatusLine);
			});
			File.Delete(file);
		}

		[Fact]
		public void RssReadsAFeedFileServedByTheWebDavServerAndListsItsItems()
		{
			Http http = new Http();
			http.PostData = "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Feed " + _stamp + "</title>"
				+ "<item><title>First</title><link>http://127.0.0.1/1</link></item><item><title>Second</title><link>http://127.0.0.1/2</link></item></channel></rss>";
			// The feed is put with Http outside the local request, since Http needs none.
			http.Put(Dav + "feed" + _stamp + ".rss");
			MailNewsComponentTests.InLocalRequest(delegate
			{
				Rss rss = new Rss();
				rss.GetFeed(Dav + "feed" + _stamp + ".rss");
				Assert.Equal("Feed " + _stamp, rss.ChannelTitle);
				Assert.Equal(2, rss.ItemCount);
				// Item lists count from 1, so these are the first and second items.
				Assert.Equal("First", rss.ItemTitle[1]);
				Assert.Equal("http://127.0.0.1/2", rss.ItemLink[2]);
			});
		}

		/// <summary>
		/// Joins the fields as key=value pairs with &amp;, both URL-encoded, and no leading &amp;;
		/// for example a="x y", b="1" gives "a=x+y&amp;b=1".
		/// </summary>
		static string Encoded(NameValueCollection form)
		{
			StringBuilder text = new StringBuilder();
			foreach (string key in form)
				text.Append(text.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(form[key]));
			return text.ToString();
		}
	}
}
