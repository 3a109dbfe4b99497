using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// One browser session with the web application as scripts/start serves it (http://127.0.0.1:RENRIDOR_WEB_PORT/,
	/// default 8080): cookies, pages, the form fields a browser would post back, and the site's database
	/// (RENRIDOR_DB_NAME, default RenridorHelpDesk) through the SQL Server stand-in.
	/// </summary>
	public class WebSession
	{
		public static readonly string Site = "http://127.0.0.1:" + Setting("RENRIDOR_WEB_PORT", "8080") + "/";

		private readonly CookieContainer _cookies = new CookieContainer();

		public static string Setting(string name, string fallback)
		{
			return Environment.GetEnvironmentVariable(name) ?? fallback;
		}

		/// <summary>
		/// A GET (form null) or a form POST of path, relative to the site; redirects are not followed.
		/// </summary>
		public HttpWebResponse Send(string path, string userAgent, NameValueCollection form)
		{
			byte[] body = null;
			if (form != null)
			{
				StringBuilder text = new StringBuilder();
				foreach (string key in form)
				{
					foreach (string value in form.GetValues(key))
					{
						text.Append(text.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(key)).Append('=').Append(HttpUtility.UrlEncode(value));
					}
				}
				body = Encoding.UTF8.GetBytes(text.ToString());
			}
			return Send(path, userAgent, "application/x-www-form-urlencoded", body);
		}

		private HttpWebResponse Send(string path, string userAgent, string contentType, byte[] body)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(path.StartsWith("http") ? path : Site + path);
			request.CookieContainer = _cookies;
			request.AllowAutoRedirect = false;
			request.UserAgent = userAgent;
			request.Timeout = 300000;
			if (body != null)
			{
				request.Method = "POST";
				request.ContentType = contentType;
				request.ContentLength = body.Length;
				using (Stream stream = request.GetRequestStream())
				{
					stream.Write(body, 0, body.Length);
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

		public static string Text(HttpWebResponse response)
		{
			using (StreamReader reader = new StreamReader(response.GetResponseStream()))
			{
				return reader.ReadToEnd();
			}
		}

		public static byte[] Bytes(HttpWebResponse response)
		{
			using (MemoryStream bytes = new MemoryStream())
			{
				response.GetResponseStream().CopyTo(bytes);
				return bytes.ToArray();
			}
		}

		/// <summary>
		/// The page at path; fails unless the answer is 200.
		/// </summary>
		public string Get(string path)
		{
			using (HttpWebResponse response = Send(path, "Mozilla/5.0", null))
			{
				string text = Text(response);
				Assert.True(HttpStatusCode.OK == response.StatusCode, path + ": " + response.StatusCode + "\n" + text);
				return text;
			}
		}

		/// <summary>
		/// Posts the log-in form of LogIn.aspx with its hidden fields.
		/// </summary>
		public HttpWebResponse LogIn(string userName, string password)
		{
			return LogIn("LogIn.aspx", userName, password);
		}

		/// <summary>
		/// Posts the log-in form of the log-in page at path (LogIn.aspx, ntlm.aspx) with its hidden fields.
		/// </summary>
		public HttpWebResponse LogIn(string path, string userName, string password)
		{
			NameValueCollection form = Form(Get(path));
			form["UserNameTextBox"] = userName;
			form["PasswordTextBox"] = password;
			form["LogInButton"] = "Log In";
			return Send(path, "Mozilla/5.0", form);
		}

		/// <summary>
		/// A session logged in as the administrator (administrator / admin).
		/// </summary>
		public static WebSession Administrator()
		{
			return LoggedIn("administrator", "admin");
		}

		/// <summary>
		/// A session logged in as the user; fails unless the log-in page lets the user in.
		/// </summary>
		public static WebSession LoggedIn(string userName, string password)
		{
			WebSession session = new WebSession();
			using (HttpWebResponse response = session.LogIn(userName, password))
			{
				Assert.Equal(HttpStatusCode.Found, response.StatusCode);
			}
			return session;
		}

		/// <summary>
		/// The fields a browser posts back from the page's form as it stands: hidden, text and password inputs,
		/// checked check boxes and radio buttons, text areas and the selected options of lists (the first option of
		/// a drop-down list when none is selected). Buttons are left out; set the one that is clicked.
		/// </summary>
		public static NameValueCollection Form(string page)
		{
			NameValueCollection form = new NameValueCollection();
			foreach (Match input in Regex.Matches(page, "<input\\b[^>]*>", RegexOptions.IgnoreCase))
			{
				string type = (Attribute(input.Value, "type") ?? "text").ToLowerInvariant();
				string name = Attribute(input.Value, "name");
				if (name == null || type == "submit" || type == "button" || type == "image" || type == "file" || type == "reset")
				{
					continue;
				}
				if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(input.Value, "\\schecked\\b", RegexOptions.IgnoreCase))
				{
					continue;
				}
				form.Add(name, Attribute(input.Value, "value") ?? ((type == "checkbox" || type == "radio") ? "on" : ""));
			}
			foreach (Match area in Regex.Matches(page, "<textarea\\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
			{
				string name = Attribute(area.Groups[1].Value, "name");
				if (name != null)
				{
					form.Add(name, HttpUtility.HtmlDecode(area.Groups[2].Value.StartsWith("\r\n") ? area.Groups[2].Value.Substring(2) : area.Groups[2].Value.TrimStart('\n')));
				}
			}
			foreach (Match select in Regex.Matches(page, "<select\\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
			{
				string name = Attribute(select.Groups[1].Value, "name");
				if (name == null)
				{
					continue;
				}
				bool multiple = Regex.IsMatch(select.Groups[1].Value, "\\smultiple\\b", RegexOptions.IgnoreCase);
				bool any = false;
				string first = null;
				foreach (Match option in Regex.Matches(select.Groups[2].Value, "<option\\b([^>]*)>(.*?)</option>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
				{
					string value = Attribute(option.Groups[1].Value, "value") ?? HttpUtility.HtmlDecode(option.Groups[2].Value.Trim());
					first = first ?? value;
					if (Regex.IsMatch(option.Groups[1].Value, "\\sselected\\b", RegexOptions.IgnoreCase))
					{
						form.Add(name, value);
						any = true;
					}
				}
				if (!any && !multiple && first != null && !Regex.IsMatch(select.Groups[1].Value, "\\ssize=\"([2-9]|\\d\\d)", RegexOptions.IgnoreCase))
				{
					form.Add(name, first);
				}
			}
			return form;
		}

		/// <summary>
		/// The value of an attribute of one HTML tag, decoded; null when the tag has none.
		/// </summary>
		public static string Attribute(string tag, string name)
		{
			Match match = Regex.Match(tag, "\\s" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
			return match.Success ? HttpUtility.HtmlDecode(match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value) : null;
		}

		/// <summary>
		/// Posts page (got from path) back as a browser does: its form fields, then the changes (a null value removes a
		/// field); eventTarget and eventArgument as __doPostBack sets them (null for a submit button, which the
		/// changes name). Redirects are not followed; the answer is returned whatever its status.
		/// </summary>
		public HttpWebResponse PostBack(string path, string page, string eventTarget, string eventArgument, NameValueCollection changes)
		{
			NameValueCollection form = Form(page);
			if (eventTarget != null)
			{
				form["__EVENTTARGET"] = eventTarget;
				form["__EVENTARGUMENT"] = eventArgument ?? "";
			}
			if (changes != null)
			{
				foreach (string key in changes)
				{
					form.Remove(key);
					if (changes.GetValues(key) != null)
					{
						foreach (string value in changes.GetValues(key))
						{
							if (value != null)
							{
								form.Add(key, value);
							}
						}
					}
				}
			}
			return Send(path, "Mozilla/5.0", form);
		}

		/// <summary>
		/// Clicks the toolbar button that shows text on page (got from path): the toolbar's postback with the button's
		/// index and the changes, as Post.
		/// </summary>
		public string Click(string path, string page, string text, NameValueCollection changes)
		{
			Match button = Regex.Match(page, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;(\\d+)&#39;\\);\"><img[^>]*>&nbsp;" + Regex.Escape(text) + "&nbsp;");
			Assert.True(button.Success, "no button " + text);
			return Post(path, page, button.Groups[1].Value, button.Groups[2].Value, changes);
		}

		/// <summary>
		/// PostBack that fails unless the answer is 200 and returns the page.
		/// </summary>
		public string Post(string path, string page, string eventTarget, string eventArgument, NameValueCollection changes)
		{
			using (HttpWebResponse response = PostBack(path, page, eventTarget, eventArgument, changes))
			{
				string text = Text(response);
				Assert.True(HttpStatusCode.OK == response.StatusCode, path + ": " + response.StatusCode + "\n" + text);
				return text;
			}
		}

		/// <summary>
		/// Posts page back as multipart/form-data with one file in the field fileField (and the changes, as PostBack).
		/// </summary>
		public HttpWebResponse Upload(string path, string page, string fileField, string fileName, byte[] content, NameValueCollection changes)
		{
			NameValueCollection form = Form(page);
			if (changes != null)
			{
				foreach (string key in changes)
				{
					form[key] = changes[key];
				}
			}
			string boundary = "----RenridorTest" + Guid.NewGuid().ToString("N");
			MemoryStream body = new MemoryStream();
			Action<string> write = delegate (string text) { byte[] bytes = Encoding.UTF8.GetBytes(text); body.Write(bytes, 0, bytes.Length); };
			foreach (string key in form)
			{
				if (form[key] != null)
				{
					write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + form[key] + "\r\n");
				}
			}
			write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
			body.Write(content, 0, content.Length);
			write("\r\n--" + boundary + "--\r\n");
			return Send(path, "Mozilla/5.0", "multipart/form-data; boundary=" + boundary, body.ToArray());
		}

		/// <summary>
		/// The name attribute that ASP.NET gives a server control whose ID ends the name (Owner$Control or Owner:Control).
		/// </summary>
		public static string Name(string page, string id)
		{
			Match match = Regex.Match(page, "name=\"([^\"]*[$:_]" + Regex.Escape(id) + "|" + Regex.Escape(id) + ")\"");
			Assert.True(match.Success, "no field " + id + " on the page");
			return match.Groups[1].Value;
		}

		/// <summary>
		/// The form changes for the fields named, or whose names end with, the given IDs (ID, value, ID, value, ...).
		/// </summary>
		public static NameValueCollection Fields(string page, params string[] idsAndValues)
		{
			NameValueCollection changes = new NameValueCollection();
			for (int i = 0; i + 1 < idsAndValues.Length; i += 2)
			{
				string id = idsAndValues[i];
				changes[page.Contains("name=\"" + id + "\"") ? id : Name(page, id)] = idsAndValues[i + 1];
			}
			return changes;
		}

		/// <summary>
		/// Chooses the entity id in the find popup of the FindSingleEntity control finder (after a search for find, where
		/// given), OK; then the held-back click of the control's button posts back the opener, which takes the choice. The
		/// opener's page is returned.
		/// </summary>
		public string Pick(string path, string page, string finder, string find, long id)
		{
			string button = Name(page, finder + "$FindImageButton");
			string popup = FindPopup(page, finder);
			string list = Get(popup);
			if (find != null)
			{
				list = Post(popup, list, null, null, Fields(list, "FindTextBox", find, "GoButton", "Go"));
			}
			Post(popup, list, null, null, Fields(list, "EntityListBox", id.ToString(), "OkButton", "OK"));
			NameValueCollection click = new NameValueCollection();
			click[button + ".x"] = "5";
			click[button + ".y"] = "5";
			return Post(path, page, null, null, click);
		}

		/// <summary>
		/// The address of the find popup that the FindSingleEntity control finder opens.
		/// </summary>
		public static string FindPopup(string page, string finder)
		{
			Match tag = Regex.Match(page, "<input[^>]*name=\"" + Regex.Escape(Name(page, finder + "$FindImageButton")) + "\"[^>]*>");
			Match popup = Regex.Match(Attribute(tag.Value, "onclick") ?? "", "showModalDialog\\('/?([^']*)'");
			Assert.True(popup.Success, "no find popup for " + finder);
			return popup.Groups[1].Value;
		}

		/// <summary>
		/// A grid's Add button as a browser runs it: the find popup it opens (the group filter set, the text found,
		/// each where given), the rows whose first text column is one of names ticked, Add, OK; then the click that
		/// opened the popup posts back the opener, which takes the chosen rows. The opener's page is returned.
		/// </summary>
		public string AddThroughPopup(string path, string page, string popup, string group, string find, params string[] names)
		{
			Match add = Regex.Match(page, "showModalDialog\\(&#39;(" + popup + "\\.aspx\\?.*?)&#39;.*?__doPostBack\\(&#39;([^&]*)&#39;,&#39;(\\d+)&#39;\\)");
			Assert.True(add.Success, "no " + popup + " on " + path);
			string url = "AdministrationDesktop/" + WebUtility.HtmlDecode(add.Groups[1].Value);
			string popupPage = Get(url);
			if (group != null)
			{
				string filter = Name(popupPage, "SelectGroupFilterDropDownList");
				popupPage = Post(url, popupPage, filter, "", Fields(popupPage, filter, group));
			}
			if (find != null)
			{
				popupPage = Post(url, popupPage, null, null, Fields(popupPage, "FindTextBox", find, "GoButton", "Go"));
			}
			NameValueCollection ticks = new NameValueCollection();
			foreach (Match row in Regex.Matches(popupPage, "name=\"([^\"]*AvailableDataGrid[^\"]*SelectCheckBox)\" /></td><td>([^<]*)</td>"))
			{
				if (Array.IndexOf(names, row.Groups[2].Value) >= 0)
				{
					ticks[row.Groups[1].Value] = "on";
				}
			}
			Assert.Equal(names.Length, ticks.Count);
			ticks[Regex.Match(popupPage, "name=\"([^\"]*(AddButton|AddUsersButton))\"").Groups[1].Value] = "&gt;&gt;";
			popupPage = Post(url, popupPage, null, null, ticks);
			Post(url, popupPage, null, null, Fields(popupPage, "OkButton", "OK"));
			return Post(path, page, add.Groups[2].Value, add.Groups[3].Value, null);
		}

		/// <summary>
		/// Answers OK in the confirmation popup that the page's button named by popupName opens.
		/// </summary>
		public void Confirm(string page, string popupName)
		{
			string url = WebUtility.HtmlDecode(Regex.Match(page, "(ConfirmationPopup\\.aspx\\?PopupName=" + popupName + "&amp;[^&]*&amp;[^']*?)&#39;").Groups[1].Value);
			string dialog = Get("CommonDialogs/" + url);
			Post("CommonDialogs/" + url, dialog, null, null, Fields(dialog, "OkButton", "OK"));
		}

		/// <summary>
		/// scripts/mailserver's answer to a command (maildir: the POP mailbox; outgoing: the mail its SMTP server kept).
		/// </summary>
		public static string MailServer(string command)
		{
			ProcessStartInfo start = new ProcessStartInfo("bash", "\"" + Path.Combine(Renridor.ServiceDesk.Tests.Business.BusinessDomain.Checkout, "scripts/mailserver") + "\" " + command);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			using (Process script = Process.Start(start))
			{
				string output = script.StandardOutput.ReadToEnd().Trim();
				script.WaitForExit();
				Assert.True(0 == script.ExitCode, "scripts/mailserver " + command + " failed");
				return output;
			}
		}

		/// <summary>
		/// The mails the SMTP server of scripts/mailserver has been given, as text.
		/// </summary>
		public static string[] OutgoingMails()
		{
			return Array.ConvertAll(Directory.GetFiles(Path.Combine(MailServer("outgoing"), "new")), File.ReadAllText);
		}

		/// <summary>
		/// Delivers a message from sender into the POP mailbox of scripts/mailserver; rest is what follows its Subject
		/// line (further headers, an empty line, the body).
		/// </summary>
		public static void Deliver(string from, string subject, string rest)
		{
			string maildir = MailServer("maildir"), name = Regex.Replace(subject, "\\W", ".") + ".renridor";
			File.WriteAllText(Path.Combine(maildir, "tmp/" + name), "From: " + from + "\nTo: helpdesk@localhost\nMessage-ID: <" + name + "@example.org>\nDate: "
				+ DateTime.UtcNow.ToString("r").Replace("GMT", "+0000") + "\nSubject: " + subject + "\n" + rest, Encoding.ASCII);
			File.Move(Path.Combine(maildir, "tmp/" + name), Path.Combine(maildir, "new/" + name));
		}

		/// <summary>
		/// A scheduler run as the scheduler service calls it, with the POP mailbox of scripts/mailserver set in the
		/// options (normal automation mode) for that run, so that it reads the mailbox into the e-mail queue.
		/// </summary>
		public static void ReadMailbox()
		{
			object[] options = { OptionsEntityEnum.POPEnable, "true", OptionsEntityEnum.IncomingEmailServer, "127.0.0.1",
				OptionsEntityEnum.IncomingEmailServerPortNumber, Setting("RENRIDOR_POP3_PORT", "10110"),
				OptionsEntityEnum.IncomingEmailServerUserName, "helpdesk", OptionsEntityEnum.IncomingEmailServerPassword, "secret",
				OptionsEntityEnum.EmailAutomationMode, ((int)EmailAutomationModeEnum.Normal).ToString() };
			object[] former = new object[options.Length];
			try
			{
				for (int i = 0; i < options.Length; i += 2)
				{
					former[i + 1] = Scalar("SELECT OptionValue FROM Options WHERE OptionID = @id", "@id", (long)(OptionsEntityEnum)options[i]);
					Query("UPDATE Options SET OptionValue = @value WHERE OptionID = @id", "@value", options[i + 1], "@id", (long)(OptionsEntityEnum)options[i]);
				}
				// as the scheduler service calls it: a session of its own, which it logs in as the system account
				using (HttpWebResponse response = new WebSession().Send("SchedulerTrigger.aspx", "Renridor Help Desk Scheduler Service", null))
				{
					Assert.Equal(HttpStatusCode.OK, response.StatusCode);
				}
			}
			finally
			{
				for (int i = 0; i < options.Length; i += 2)
				{
					Query("UPDATE Options SET OptionValue = @value WHERE OptionID = @id", "@value", former[i + 1], "@id", (long)(OptionsEntityEnum)options[i]);
				}
			}
		}

		/// <summary>
		/// The keys of the rows a list links to target with (target?PrimaryKey=N), each once, in the list's order.
		/// </summary>
		public static List<long> Listed(string page, string target)
		{
			List<long> keys = new List<long>();
			foreach (Match match in Regex.Matches(page, Regex.Escape(target) + "\\?PrimaryKey=(\\d+)"))
			{
				long key = long.Parse(match.Groups[1].Value);
				if (!keys.Contains(key))
				{
					keys.Add(key);
				}
			}
			return keys;
		}

		/// <summary>
		/// A password as the site stores it.
		/// </summary>
		public static string Sha1(string password)
		{
			return FormsAuthentication.HashPasswordForStoringInConfigFile(password, "sha1");
		}

		/// <summary>
		/// The connection string of the site's database as sa.
		/// </summary>
		public static string ConnectionString
		{
			get
			{
				return "data source=127.0.0.1," + Setting("RENRIDOR_SQL_PORT", "1433") + ";user id=sa;password=" + Setting("RENRIDOR_SQL_SA_PASSWORD", "renridor") +
					";database=" + Setting("RENRIDOR_DB_NAME", "RenridorHelpDesk");
			}
		}

		/// <summary>
		/// The rows of a query on the site's database; parameters are given as name, value pairs (@Name, value, ...).
		/// </summary>
		public static DataTable Query(string sql, params object[] parameters)
		{
			using (SqlConnection connection = new SqlConnection(ConnectionString))
			using (SqlCommand command = new SqlCommand(sql, connection))
			{
				for (int i = 0; i + 1 < parameters.Length; i += 2)
				{
					command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
				}
				DataTable table = new DataTable();
				new SqlDataAdapter(command).Fill(table);
				return table;
			}
		}

		/// <summary>
		/// The rows of a query on the site's database as text, "a:b,c:d" (a null as nothing); parameters as Query.
		/// </summary>
		public static string Rows(string sql, params object[] parameters)
		{
			DataTable table = Query(sql, parameters);
			string[] rows = new string[table.Rows.Count];
			for (int i = 0; i < rows.Length; i++)
			{
				rows[i] = string.Join(":", Array.ConvertAll(table.Rows[i].ItemArray, delegate (object value) { return Convert.ToString(value); }));
			}
			return string.Join(",", rows);
		}

		/// <summary>
		/// The first value of a query on the site's database (null when there is no row).
		/// </summary>
		public static object Scalar(string sql, params object[] parameters)
		{
			DataTable table = Query(sql, parameters);
			return table.Rows.Count == 0 ? null : table.Rows[0][0];
		}
	}
}
