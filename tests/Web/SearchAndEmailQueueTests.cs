using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.Tests.Business;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The advanced incident search (top menu Search), the incoming e-mail queue's publish and block actions with the
	/// blocked senders popup, and the dependency viewer a user's delete goes through, over HTTP as the administrator.
	/// The queue is filled by a scheduler run that reads the POP mailbox of scripts/mailserver.
	/// </summary>
	public class SearchAndEmailQueueTests
	{
		private const string Search = "CommonDialogs/IncidentAdvancedSearchPopup.aspx", Emails = "IncidentManagementDesktop/EmailFrame.aspx";
		private const long New = 1, InProgress = 2;

		private readonly WebSession _web = WebSession.Administrator();
		private readonly string _tag = BusinessTestHost.Unique("s");

		// Words of the subject, then a status, then a date range narrow the list to exactly the incidents that match.
		[Fact]
		public void AdvancedSearchFindsTheIncidentsOfTheWordsStatusAndDateRange()
		{
			long jams = Incident(_tag + " printer jams", New, DateTime.Now);
			long smokes = Incident(_tag + " printer smokes", InProgress, DateTime.Now);
			long old = Incident(_tag + " printer hums", New, DateTime.Now.AddDays(-60));
			Incident(_tag + " scanner", New, DateTime.Now);
			// the top menu's Search opens the popup
			Assert.Contains("/CommonDialogs/IncidentAdvancedSearchPopup.aspx", _web.Get("IncidentManagementDesktop/HomeFrame.aspx"));

			string page = _web.Get(Search);
			page = Find(page, "FindTextBox", _tag + " printer");
			Assert.Equal(new long[] { jams, smokes, old }, Listed(page));
			page = _web.Post(Search, page, WebSession.Name(page, "StatusCheckbox"), "", WebSession.Fields(page, "StatusCheckbox", "on"));
			page = Find(page, "StatusDropdownlist", New.ToString());
			Assert.Equal(new long[] { jams, old }, Listed(page));
			page = _web.Post(Search, page, WebSession.Name(page, "TimeCheckbox"), "", WebSession.Fields(page, "TimeCheckbox", "on"));
			page = Find(page, "TimeDropdownlist", "Last 30 days");
			Assert.Equal(new long[] { jams }, Listed(page));
		}

		[Fact]
		public void AdvancedSearchThatMatchesNothingSaysSo()
		{
			string page = Find(_web.Get(Search), "FindTextBox", _tag + " nowhere");
			Assert.Empty(Listed(page));
			Assert.Contains("No records found.", page);
		}

		// A queued message of an unregistered sender, published for a chosen user, becomes an incident with its subject,
		// body and attachment, and leaves the queue, which the popup refreshes.
		[Fact]
		public void QueuedMessageIsPublishedAsAnIncident()
		{
			string subject = _tag + " printer";
			long email = Queue(_tag + "@example.org", subject, true);
			string row = Row(_web.Get(Emails), email);
			Assert.Contains("fPublishEmailAsIncident(" + email + ")", row);
			string popup = "IncidentManagementDesktop/PublishEmailAsIncidentPopup.aspx?EmailID=" + email;
			string page = _web.Get(popup);
			Assert.Contains("value=\"" + subject + "\"", page);
			Assert.Contains("See the attached log.", page);

			page = _web.Pick(popup, page, "ServiceUserFindSingleEntity", null, 2);
			page = _web.Post(popup, page, null, null, WebSession.Fields(page, "CreateButton", "Create incident"));
			// the popup's own script closes it and refreshes the queue
			Assert.Matches("window\\.close\\(\\);[^<]*PSD_GlobalRefresh", page);

			Assert.Equal("See the attached log.", ((string)WebSession.Scalar("SELECT Description FROM Incident WHERE Title = @Title", "@Title", subject)).Trim());
			Assert.Equal(2L, WebSession.Scalar("SELECT ServiceUserID FROM Incident WHERE Title = @Title", "@Title", subject));
			Assert.Equal("error.log", WebSession.Scalar("SELECT a.AttachmentName FROM Attachment a JOIN Attachment_IncidentHistory l ON l.AttachmentID = a.AttachmentID"
				+ " JOIN IncidentHistory h ON h.IncidentHistoryID = l.IncidentHistoryID JOIN Incident i ON i.IncidentID = h.IncidentID WHERE i.Title = @Title", "@Title", subject));
			Assert.Null(Row(_web.Get(Emails), email));
		}

		// The queue's preview and publish popup, as its list, are for users who may read the incident management desktop:
		// a user who reads the administration desktop alone is sent to the unauthorized page.
		[Fact]
		public void QueuedMessageIsNotShownToAUserWhoMayNotReadTheQueue()
		{
			string subject = _tag + " toner";
			long email = Queue(_tag + "@example.org", subject, false);
			WebSession other = AdministrationUsersTests.Reading("queue" + _tag, 4);
			foreach (string path in new string[] { "IncidentManagementDesktop/EmailPreviewFrame.aspx?PrimaryKey=", "IncidentManagementDesktop/PublishEmailAsIncidentPopup.aspx?EmailID=" })
			{
				Assert.Contains(subject, _web.Get(path + email));
				using (HttpWebResponse response = other.Send(path + email, "Mozilla/5.0", null))
				{
					Assert.Equal(HttpStatusCode.Found, response.StatusCode);
					Assert.Contains("CommonDialogs/UnauthorizedRequest.aspx", response.Headers["Location"]);
				}
			}
		}

		// Blocking a queued message's sender lists it in the blocked senders popup, and the sender's next message is not
		// queued but listed in the queue's Blocked view; removing it from the list unblocks it. A domain added there blocks
		// every address of the domain.
		[Fact]
		public void SenderIsBlockedListedNotQueuedAndUnblocked()
		{
			string sender = _tag + "@example.org";
			long email = Queue(sender, _tag + " first", false);
			string page = _web.Get(Emails);
			string box = Regex.Match(Row(page, email), "name=\"([^\"]*SelectCheckBox)\"").Groups[1].Value;
			_web.Confirm(page, "PopupConfirmation_MT");
			page = _web.Post(Emails, page, "CFS$ctl00$GGT$MT", "0", WebSession.Fields(page, box, "on"));

			string popup = "IncidentManagementDesktop/" + Regex.Match(page, "window\\.open\\(&#39;\\.\\./IncidentManagementDesktop/(BlockedSendersPopup\\.aspx)&#39;").Groups[1].Value;
			string list = _web.Get(popup);
			Assert.Contains(">" + sender + "<", list);

			long second = Queue(sender, _tag + " second", false);
			Assert.Equal((long)EmailStatusEnum.Blocked, WebSession.Scalar("SELECT r.EmailStatusID FROM ReceivedEmail r JOIN Email e ON e.MessageID = r.MessageID WHERE e.EmailID = @ID", "@ID", second));
			page = _web.Get(Emails);
			Assert.Null(Row(page, second));
			// the View list's Blocked shows it
			page = _web.Post(Emails, page, WebSession.Name(page, "ViewFilterDropDownList"), "", WebSession.Fields(page, "ViewFilterDropDownList", ((long)EmailStatusEnum.Blocked).ToString()));
			Assert.NotNull(Row(page, second));

			box = Regex.Match(list, "name=\"([^\"]*SelectCheckBox)\"[^>]*></td><td>" + Regex.Escape(sender) + "<").Groups[1].Value;
			list = _web.Post(popup, list, "GGT$MT", "0", WebSession.Fields(list, box, "on"));
			Assert.DoesNotContain(sender, list);
			Assert.Null(WebSession.Scalar("SELECT BlockedEmailID FROM BlockedEmail WHERE BlockedEmail = @Sender", "@Sender", sender));

			string domain = "@" + _tag + ".example.org";
			list = _web.Post(popup, list, null, null, WebSession.Fields(list, "SenderTextBox", domain, "AddSenderButton", "Block"));
			Assert.Contains(">" + domain + "<", list);
			long third = Queue("someone" + domain, _tag + " third", false);
			Assert.Equal((long)EmailStatusEnum.Blocked, WebSession.Scalar("SELECT r.EmailStatusID FROM ReceivedEmail r JOIN Email e ON e.MessageID = r.MessageID WHERE e.EmailID = @ID", "@ID", third));
		}

		// Deleting a user in the user editor opens the dependency viewer: it shows the work orders the user made or that
		// belong to the user's incidents, each opening its editor, then the incidents the user made, reported or was given,
		// or wrote history entries of, then the templates naming the user as default assignee, each deleted in turn, and at
		// last deletes the user.
		[Fact]
		public void DependencyViewerShowsAUsersWorkOrdersAndIncidentsBeforeTheUserIsDeleted()
		{
			WebSession.Query("INSERT INTO Users (UserName, FirstName, LastName, Email, ReceiveEmails, Active) VALUES (@Name, @Name, 'Test', @Email, 1, 1)",
				"@Name", _tag, "@Email", _tag + "@example.org");
			long user = Convert.ToInt64(WebSession.Scalar("SELECT UserID FROM Users WHERE UserName = @Name", "@Name", _tag));
			WebSession.Query("INSERT INTO WorkOrder (CreatedBy, WorkOrderTitle, WorkOrderStatusID, PriorityID, AssigeeGroupID) VALUES (@User, @Title, 1, 2, 1)",
				"@User", user, "@Title", _tag + " cabling");
			WebSession.Query("INSERT INTO Incident (CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, AssigneeID, ServiceID, BusinessUnitID)"
				+ " VALUES (@User, @Title, @User, 1, 2, 1, @User, 1, 1)", "@User", user, "@Title", _tag + " own printer");
			WebSession.Query("INSERT INTO IncidentHistory (IncidentID, CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, AssigneeID)"
				+ " SELECT IncidentID, CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, AssigneeID FROM Incident WHERE Title = @Title", "@Title", _tag + " own printer");
			// made by the administrator: an incident the user reported, one given to the user with a work order given to the user
			WebSession.Query("INSERT INTO Incident (CreatedBy, Title, ServiceUserID, AssigneeID, IncidentStatusID, PriorityID, GroupID, ServiceID, BusinessUnitID)"
				+ " VALUES (2, @Reported, @User, 2, 1, 2, 1, 1, 1), (2, @Given, 2, @User, 1, 2, 1, 1, 1)", "@User", user, "@Reported", _tag + " reported", "@Given", _tag + " given");
			WebSession.Query("INSERT INTO WorkOrder (CreatedBy, WorkOrderTitle, WorkOrderStatusID, PriorityID, AssigeeGroupID, AssigneeID, IncidentID)"
				+ " SELECT 2, @Title, 1, 2, 1, @User, IncidentID FROM Incident WHERE Title = @Given", "@User", user, "@Title", _tag + " wiring", "@Given", _tag + " given");
			long wiring = Convert.ToInt64(WebSession.Scalar("SELECT WorkOrderID FROM WorkOrder WHERE WorkOrderTitle = @Title", "@Title", _tag + " wiring"));
			WebSession.Query("INSERT INTO IncidentTemplate (IncidentTemplateName, GroupID, AssigneeID, IncidentStatusID, PriorityID, ServiceID) VALUES (@Name, 1, @User, 1, 2, 1)",
				"@User", user, "@Name", _tag + " default");

			// the user editor's Delete, confirmed, opens the viewer on the user
			string path = "AdministrationDesktop/UserEdit.aspx?PrimaryKey=" + user;
			string page = _web.Get(path);
			_web.Confirm(page, "PopupConfirmation_MM");
			page = _web.Post(path, page, "GPE$GM$MM", "Delete", null);
			string viewer = WebUtility.HtmlDecode(Regex.Match(page, "window.open\\(\"\\.\\./(CommonDialogs/DependencyViewerPopup\\.aspx\\?[^\"]*)\"").Groups[1].Value);
			Assert.Contains("PrimaryKeyArray=" + user + "&", viewer);

			page = _web.Get(viewer);
			Assert.Contains(">" + _tag + " cabling<", page);
			Assert.Contains(">" + _tag + " wiring<", page);
			Assert.Contains(wiring, WebSession.Listed(page, "IncidentManagementDesktop/WorkOrderEdit.aspx"));
			page = _web.Post(viewer, page, null, null, WebSession.Fields(page, "DeleteButton", "Delete"));
			Assert.Null(WebSession.Scalar("SELECT WorkOrderID FROM WorkOrder WHERE WorkOrderTitle LIKE @Tag", "@Tag", _tag + "%"));
			foreach (string incident in new string[] { "own printer", "reported", "given" })
				Assert.Contains(">" + _tag + " " + incident + "<", page);
			page = _web.Post(viewer, page, null, null, WebSession.Fields(page, "DeleteButton", "Delete"));
			Assert.Null(WebSession.Scalar("SELECT IncidentID FROM Incident WHERE Title LIKE @Tag", "@Tag", _tag + "%"));
			Assert.Contains(">" + _tag + " default<", page);
			_web.Post(viewer, page, null, null, WebSession.Fields(page, "DeleteButton", "Delete"));
			Assert.Null(WebSession.Scalar("SELECT IncidentTemplateID FROM IncidentTemplate WHERE IncidentTemplateName = @Name", "@Name", _tag + " default"));
			Assert.Null(WebSession.Scalar("SELECT UserID FROM Users WHERE UserID = @ID", "@ID", user));
		}

		// An incident with its first history entry, the words of its title searchable, changed at modified.
		private static long Incident(string title, long status, DateTime modified)
		{
			WebSession.Query("INSERT INTO Incident (CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, ServiceID, BusinessUnitID, CreatedOn, ModifiedOn)"
				+ " VALUES (2, @Title, 2, @Status, 2, 1, 1, 1, @On, @On)", "@Title", title, "@Status", status, "@On", modified);
			long id = Convert.ToInt64(WebSession.Scalar("SELECT IncidentID FROM Incident WHERE Title = @Title", "@Title", title));
			WebSession.Query("INSERT INTO IncidentHistory (IncidentID, CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, CreatedOn, ModifiedOn)"
				+ " VALUES (@ID, 2, @Title, 2, @Status, 2, 1, @On, @On)", "@ID", id, "@Title", title, "@Status", status, "@On", modified);
			return id;
		}

		// Sets field to value and presses the search popup's Find button.
		private string Find(string page, string field, string value)
		{
			return _web.Post(Search, page, null, null, WebSession.Fields(page, field, value, "FindButton", "Go"));
		}

		// The incidents the search grid lists, in the order of their keys.
		private static long[] Listed(string page)
		{
			List<long> keys = WebSession.Listed(page, "IncidentEdit.aspx");
			keys.Sort();
			return keys.ToArray();
		}

		// Delivers a message from sender to the POP mailbox of scripts/mailserver (with error.log attached when attach) and
		// runs the scheduler as its service calls it, reading that mailbox into the queue; gives back the e-mail's key.
		private static long Queue(string sender, string subject, bool attach)
		{
			WebSession.Deliver(sender, subject, attach ? "MIME-Version: 1.0\nContent-Type: multipart/mixed; boundary=\"b1\"\n\n--b1\nContent-Type: text/plain\n\nSee the attached log.\n"
				+ "--b1\nContent-Type: application/octet-stream; name=\"error.log\"\nContent-Disposition: attachment; filename=\"error.log\"\n"
				+ "Content-Transfer-Encoding: base64\n\n" + Convert.ToBase64String(Encoding.ASCII.GetBytes("line 1\n")) + "\n--b1--\n" : "\nSent to the help desk.\n");
			WebSession.ReadMailbox();
			return Convert.ToInt64(WebSession.Scalar("SELECT EmailID FROM Email WHERE Title = @Title", "@Title", subject));
		}

		// The row of the e-mail list that shows an e-mail; null when it lists none.
		internal static string Row(string page, long email)
		{
			Match row = Regex.Match(page, "<tr[^>]*>((?:(?!</tr>).)*fDisplaySelectedEmail\\(" + email + "\\)(?:(?!</tr>).)*)</tr>", RegexOptions.Singleline);
			return row.Success ? row.Value : null;
		}
	}
}
