/*
 * Drives the incident and work-order editors through an administrator's HTTP session and checks
 * each outcome in the database: the stored rows, their history entries, outgoing mail and
 * downloaded bytes. Each test builds what it needs with unique names, either through direct SQL
 * (Insert, NewUser) or through the pages themselves. It then posts forms the way a browser would,
 * using WebSession's Get, Post, Pick and Fields. The helpers Save and Saved read the new record's
 * ID from the window title of the page that the toolbar's Save returns. Tests that change shared
 * settings restore them in a finally block.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Renridor.ServiceDesk.Tests.Business;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The incident and work-order editors over HTTP, as the administrator reaches them: the top menu's New and
	/// the grids open IncidentEdit.aspx and WorkOrderEdit.aspx with the addresses their code builds, the template
	/// pickers open them on a template, and the finders, the upload popup and the toolbar post back as a browser does.
	/// </summary>
	public class IncidentTests
	{
		/// <summary>
		/// PrimaryKey=0 makes the editor start a new record; Save on this address returns the ID of
		/// the incident it created.
		/// </summary>
		private const string NewIncident = "IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=0&IncidentTemplateID=1&UserID=0";
		/// <summary>
		/// These are IDs that the assertions compare with column values inside object arrays. Boxed
		/// values are only equal when their types match, so they are declared long rather than int.
		/// </summary>
		private const long Open = 1, Pending = 2, Closed = 3, High = 1, SupportRepresentatives = 4, DefaultServiceLevel = 1;

		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets its own logged-in
		/// administrator session.
		/// </summary>
		private readonly WebSession _web = WebSession.Administrator();

		[Fact]
		public void IncidentIsCreatedReassignedNotedAndClosedInItsEditor()
		{
			// The unique name lets each later lookup by name find exactly one row, even when
			// earlier runs left rows behind.
			string name = BusinessTestHost.Unique("incident");
			long category = Insert("IncidentCategory", "IncidentCategoryName", name);
			long origin = Insert("IncidentOrigin", "IncidentOriginName", name);
			long closure = Insert("ClosureClassification", "ClosureClassificationName", name);
			// The technician is made a member of the new group, so that group's finder has exactly
			// one member to list.
			long requester = NewUser(name + "-requester", 5);
			long group = Insert("Groups", "GroupName", name);
			long technician = NewUser(name + "-technician", group);

			string page = _web.Get(NewIncident);
			// The requester can only be chosen through the finder popup, so it is picked before
			// the other fields are posted with Save.
			page = _web.Pick(NewIncident, page, "ServiceUserFindSingleEntity", null, requester);
			long incident = Save(NewIncident, page, WebSession.Fields(page, "TitleTextBox", name, "DescriptionTextArea", "The printer is on fire",
				"PriorityDropdownList", High.ToString(), "IncidentCategoryDropdownList", category.ToString(), "OriginDropdownlist", origin.ToString(),
				"GroupDropdownList", SupportRepresentatives.ToString()));
			DataRow row = WebSession.Query("SELECT * FROM Incident WHERE IncidentID = @ID", "@ID", incident).Rows[0];
			Assert.Equal(name, row["Title"]);
			// The comparison is element by element, so a status other than Open, or any wrong
			// lookup, fails here together with its neighbours.
			Assert.Equal(new object[] { requester, High, category, origin, SupportRepresentatives, Open },
				new object[] { row["ServiceUserID"], row["PriorityID"], row["IncidentCategoryID"], row["IncidentOriginID"], row["GroupID"], row["IncidentStatusID"] });
			Assert.Equal("The printer is on fire", History(incident).Rows[0]["Description"]);

			// reassigned to another group and its technician, pending, with a note
			string url = "IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=" + incident;
			page = _web.Get(url);
			// The post back uses the dropdown as its event target, just as its change event would,
			// so the page rebuilds its assignee finder for the new group before one is picked.
			page = _web.Post(url, page, WebSession.Name(page, "GroupDropdownList"), "", WebSession.Fields(page, "GroupDropdownList", group.ToString()));
			// the assignee's finder lists the group's members only
			string finder = _web.Get(WebSession.FindPopup(page, "SupportRepresentativeFindSingleEntity"));
			Assert.Equal(new string[] { technician.ToString() }, Regex.Matches(finder, "<option[^>]*value=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value));
			page = _web.Pick(url, page, "SupportRepresentativeFindSingleEntity", null, technician);
			// Changing status, resolution and note in a single Save should add exactly one history
			// entry.
			page = _web.Post(url, page, "GPE$GT$MT", "0", WebSession.Fields(page, "StatusDropDownList", Pending.ToString(),
				"ResolutionTextArea", "Fire brigade called", "NoteTextBox", "Keep away from the printer"));
			DataTable history = History(incident);
			// One entry comes from creation and one from the save above.
			Assert.Equal(2, history.Rows.Count);
			Assert.Equal(new object[] { group, technician, Pending, "Keep away from the printer" },
				new object[] { history.Rows[1]["GroupID"], history.Rows[1]["AssigneeID"], history.Rows[1]["IncidentStatusID"], history.Rows[1]["Note"] });
			string conversation = page.Substring(page.IndexOf("Conversation History"));
			// The conversation lists newer text first, so the resolution must come before the
			// original description.
			Assert.True(conversation.IndexOf("Fire brigade called") < conversation.IndexOf("The printer is on fire"), conversation);
			// The description must appear only once, even though both history entries carry one.
			Assert.Equal(1, Regex.Matches(conversation, "The printer is on fire").Count);
			Assert.Contains("Keep away from the printer", page);
			// the history tab opens each entry in its own window
			Assert.Contains("IncidentHistoryEdit.aspx?PrimaryKey=" + history.Rows[1]["IncidentHistoryID"], page);
			string entry = _web.Get("IncidentManagementDesktop/IncidentHistoryEdit.aspx?PrimaryKey=" + history.Rows[1]["IncidentHistoryID"]);
			// Form gives the posted values of the page's fields, so this reads what the history
			// entry shows in its resolution box.
			Assert.Equal("Fire brigade called", WebSession.Form(entry)[WebSession.Name(entry, "ResolutionTextArea")]);
			// it is a view: it offers no upload
			Assert.DoesNotContain("UploadAttachementsButton", entry);

			// closed with a closure classification
			page = _web.Post(url, page, "GPE$GT$MT", "0", WebSession.Fields(page, "StatusDropDownList", Closed.ToString(), "ClosureClassificationDropdownlist", closure.ToString()));
			// The incident is read again because closing rewrites the status and the closure
			// classification on the row.
			row = WebSession.Query("SELECT * FROM Incident WHERE IncidentID = @ID", "@ID", incident).Rows[0];
			Assert.Equal(new object[] { Closed, closure }, new object[] { row["IncidentStatusID"], row["ClosureClassificationID"] });
			history = History(incident);
			Assert.Equal(Closed, history.Rows[2]["IncidentStatusID"]);
			// The third history entry is stamped with the same time as the row it updates.
			Assert.Equal(row["ModifiedOn"], history.Rows[2]["ModifiedOn"]);
			Assert.True((DateTime)row["ModifiedOn"] > (DateTime)row["CreatedOn"]);
		}

		[Fact]
		public void CreationAndReassignmentMailTheUsersOfTheNotificationRules()
		{
			string name = BusinessTestHost.Unique("mail");
			long requester = NewUser(name + "-requester", 5);
			long group = Insert("Groups", "GroupName", name);
			NewUser(name + "-technician", group);
			// Snapshot of the mail that already exists, so the mail this test causes can be told
			// apart later.
			string[] before = WebSession.OutgoingMails();
			// the service level tells the incident's owner of new incidents and the members of the new group of a reassignment
			object rules = WebSession.Scalar("SELECT MAX(ServiceLevelNotificationUserID) FROM ServiceLevel_NotificationRule_UserToNotify");
			WebSession.Query("INSERT INTO ServiceLevel_NotificationRule_UserToNotify (NotificationRuleID, ServiceLevelID, UserToNotifyID) VALUES (1, @Level, 1)", "@Level", DefaultServiceLevel);
			WebSession.Query("INSERT INTO ServiceLevel_NotificationRule_UserToNotify (NotificationRuleID, ServiceLevelID, UserToNotifyID) VALUES (3, @Level, 4)", "@Level", DefaultServiceLevel);
			// The current value of option row 15 is kept so the finally block can put it back
			// whatever happens.
			object sending = WebSession.Scalar("SELECT OptionValue FROM Options WHERE OptionID = 15");
			WebSession.Query("UPDATE Options SET OptionValue = 'True' WHERE OptionID = 15");
			long incident;
			// Incident creation and reassignment run inside try so the notification rules and the
			// option are undone even when a page fails.
			try
			{
				string page = _web.Get(NewIncident);
				page = _web.Pick(NewIncident, page, "ServiceUserFindSingleEntity", null, requester);
				incident = Save(NewIncident, page, WebSession.Fields(page, "TitleTextBox", name, "DescriptionTextArea", "Mail me"));
				string url = "IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=" + incident;
				page = _web.Get(url);
				_web.Post(url, page, "GPE$GT$MT", "0", WebSession.Fields(page, "GroupDropdownList", group.ToString()));
			}
			finally
			{
				WebSession.Query("UPDATE Options SET OptionValue = @Value WHERE OptionID = 15", "@Value", sending);
				// The rule rows added above get IDs greater than the recorded maximum. When the
				// table was empty, MAX returns DBNull and 0 is used instead, so every row is
				// removed.
				WebSession.Query("DELETE FROM ServiceLevel_NotificationRule_UserToNotify WHERE ServiceLevelNotificationUserID > @Last", "@Last", rules is DBNull ? 0L : rules);
			}

			// Except keeps only mail that was not there before the test began.
			string[] mails = WebSession.OutgoingMails().Except(before).ToArray();
			// Assert.Single with a predicate fails on zero or on two mails to the requester, so a
			// duplicate notification is caught as well.
			string created = Assert.Single(mails, mail => mail.Contains("To: <" + name + "-requester@example.org>"));
			Assert.Contains("Subject: New incident [ID: " + incident + "]", created);
			Assert.Contains("A new incident was logged in Renridor Help Desk.", created);
			string reassigned = Assert.Single(mails, mail => mail.Contains("To: <" + name + "-technician@example.org>"));
			Assert.Contains("Subject: Incident reassigned to another group [ID: " + incident + "]", reassigned);
			Assert.Contains("An incident was reassigned to another group in Renridor Help Desk.", reassigned);
			Assert.Contains("Title: " + name, reassigned);
		}

		[Fact]
		public void AttachmentUploadedToAnIncidentIsListedAndDownloadsUnchanged()
		{
			string name = BusinessTestHost.Unique("attachment");
			byte[] content = new byte[5000];
			// Random bytes make an unchanged download a meaningful check.
			new Random().NextBytes(content);
			string page = _web.Get(NewIncident);
			string button = WebSession.Name(page, "UploadAttachementsButton");
			// The popup address is relative to the editor's folder. Dropping "../" makes it
			// relative to the site root that the session resolves against.
			string popup = Popup(page, button).Replace("../", "");
			string upload = _web.Get(popup);
			using (HttpWebResponse response = _web.Upload(popup, upload, WebSession.Name(upload, "UploadFileInputField"), name + ".bin", content,
				WebSession.Fields(upload, "UploadFileButton", "Upload")))
			{
				upload = WebSession.Text(response);
			}
			// The upload popup lists the file it has just received.
			Assert.Contains(name + ".bin", upload);
			_web.Post(popup, upload, null, null, WebSession.Fields(upload, "OkButton", "OK"));
			// the strip's button, held back while the popup was open, posts the page back
			page = _web.Post(NewIncident, page, null, null, new NameValueCollection { { button, "Attach Files" } });
			// The file name now appears in the page's attachment strip.
			Assert.Contains("'\">" + name + ".bin</span>", page);

			page = _web.Post(NewIncident, page, "GPE$GT$MT", "0", WebSession.Fields(page, "TitleTextBox", name));
			// Saved reads the new incident's ID from the page that the Save post returns.
			long incident = Saved(page);
			// saved again with a resolution only: the attachment stays with the first entry alone
			_web.Post(NewIncident, page, "GPE$GT$MT", "0", WebSession.Fields(page, "ResolutionTextArea", "Opened"));
			// The join counts attachments linked to any history entry of the incident, so a copy
			// made by the second save would give 2.
			DataTable attached = WebSession.Query("SELECT a.AttachmentID FROM Attachment_IncidentHistory a JOIN IncidentHistory h ON h.IncidentHistoryID = a.IncidentHistoryID WHERE h.IncidentID = @ID", "@ID", incident);
			Assert.Equal(1, attached.Rows.Count);
			long attachment = Convert.ToInt64(attached.Rows[0]["AttachmentID"]);
			page = _web.Get("IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=" + incident);
			Assert.Contains("HiddenDownloadFrame.aspx?FileID=" + attachment + "'\">" + name + ".bin</span>", page);
			// the address the notification mails give for it
			using (HttpWebResponse response = new WebSession().Send("download.aspx?id=" + attachment + "&key=" + (name + ".bin").Sum(c => (long)c), "Mozilla/5.0", null))
			{
				Assert.Equal(content, WebSession.Bytes(response));
			}
		}

		[Fact]
		public void IncidentFromATemplateCarriesTheTemplatesValues()
		{
			string name = BusinessTestHost.Unique("template");
			long category = Insert("IncidentCategory", "IncidentCategoryName", name);
			WebSession.Query("INSERT INTO IncidentTemplate (IncidentTemplateName, Title, Description, GroupID, IncidentStatusID, PriorityID, IncidentCategoryID, ServiceID) " +
				"VALUES (@Name, @Title, 'Toner is empty', 3, 2, 1, @Category, 1)", "@Name", name, "@Title", name + " title", "@Category", category);
			// The template is looked up by its unique name, because the INSERT does not return its
			// ID.
			long template = Convert.ToInt64(WebSession.Scalar("SELECT IncidentTemplateID FROM IncidentTemplate WHERE IncidentTemplateName = @Name", "@Name", name));
			// The template is linked to role 2 in Role_IncidentTemplate before the picker opens.
			WebSession.Query("INSERT INTO Role_IncidentTemplate (RoleID, IncidentTemplateID) VALUES (2, @ID)", "@ID", template);

			string picker = _web.Get("CommonDialogs/SelectIncidentTemplatePopup.aspx");
			picker = _web.Post("CommonDialogs/SelectIncidentTemplatePopup.aspx", picker, null, null, WebSession.Fields(picker, "TemplateListBox", template.ToString(), "OkButton", "OK"));
			// The picker answers with script that opens the editor. The capture drops the leading
			// "../", leaving an address relative to the site root.
			string url = Regex.Match(picker, "window.open\\('\\.\\./([^']*)'").Groups[1].Value;
			Assert.Equal("IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=0&IncidentTemplateID=" + template + "&UserID=0", url);
			string page = _web.Get(url);
			NameValueCollection form = WebSession.Form(page);
			// Each field is read by its control's posted name, in the same order as the template's
			// columns in the INSERT above.
			Assert.Equal(new string[] { name + " title", "Toner is empty", "3", "2", "1", category.ToString() }, new string[] {
				form[WebSession.Name(page, "TitleTextBox")], form[WebSession.Name(page, "DescriptionTextArea")], form[WebSession.Name(page, "GroupDropdownList")],
				form[WebSession.Name(page, "StatusDropDownList")], form[WebSession.Name(page, "PriorityDropdownList")], form[WebSession.Name(page, "IncidentCategoryDropdownList")] });

			// Null changes post the form exactly as the template filled it in.
			long incident = Save(url, page, null);
			DataRow row = WebSession.Query("SELECT * FROM Incident WHERE IncidentID = @ID", "@ID", incident).Rows[0];
			Assert.Equal(new object[] { name + " title", "Toner is empty", 3L, 2L, 1L, category },
				new object[] { row["Title"], row["Description"], row["GroupID"], row["IncidentStatusID"], row["PriorityID"], row["IncidentCategoryID"] });
		}

		[Fact]
		public void ReopenedIncidentShowsAndKeepsItsBusinessUnit()
		{
			string page = _web.Get(NewIncident);
			long incident = Save(NewIncident, page, WebSession.Fields(page, "TitleTextBox", BusinessTestHost.Unique("unit")));
			// BusinessUnitID is set directly in the database, not through the editor, so reopening
			// the incident must load it from the row.
			WebSession.Query("UPDATE Incident SET BusinessUnitID = 1 WHERE IncidentID = @ID", "@ID", incident);
			string url = "IncidentManagementDesktop/IncidentEdit.aspx?PrimaryKey=" + incident;
			page = _web.Get(url);
			Assert.Equal("1", WebSession.Form(page)[WebSession.Name(page, "BusinessUnitDropdownList")]);
			// The form is posted unchanged, so the dropdown's value alone decides what is stored.
			Save(url, page, null);
			Assert.Equal(1L, Convert.ToInt64(WebSession.Scalar("SELECT BusinessUnitID FROM Incident WHERE IncidentID = @ID", "@ID", incident)));
		}

		[Fact]
		public void WorkOrderFromATemplateUnderAnIncidentKeepsItsHistory()
		{
			string name = BusinessTestHost.Unique("workorder");
			string page = _web.Get(NewIncident);
			long incident = Save(NewIncident, page, WebSession.Fields(page, "TitleTextBox", name));
			WebSession.Query("INSERT INTO WorkOrderTemplate (WorkOrderTemplateName, WorkOrderTitle, WorkOrderStatusID, PriorityID, AssigeeGroupID, Description) " +
				"VALUES (@Name, @Title, 2, 4, 3, 'Order new toner')", "@Name", name, "@Title", name + " title");
			long template = Convert.ToInt64(WebSession.Scalar("SELECT WorkOrderTemplateID FROM WorkOrderTemplate WHERE WorkOrderTemplateName = @Name", "@Name", name));

			string picker = _web.Get("CommonDialogs/SelectWorkOrderTemplatePopup.aspx");
			picker = _web.Post("CommonDialogs/SelectWorkOrderTemplatePopup.aspx", picker, null, null, WebSession.Fields(picker, "TemplateListBox", template.ToString(), "OkButton", "OK"));
			string url = Regex.Match(picker, "window.open\\('\\.\\./([^']*)'").Groups[1].Value;
			page = _web.Get(url);
			// The work-order template's Description fills the editor's resolution box.
			Assert.Equal("Order new toner", WebSession.Form(page)[WebSession.Name(page, "ResolutionTextArea")]);
			// Picking the incident through its finder fills the related-incident text box, which
			// the next line checks.
			page = _web.Pick(url, page, "RelatedToIncidentFindSingleEntity", null, incident);
			Assert.Equal(incident.ToString(), WebSession.Form(page)[WebSession.Name(page, "RelatedToIncidentIDTextBox")]);
			page = _web.Post(url, page, "GPE$GT$MT", "0", WebSession.Fields(page, "NoteTextBox", "Ask purchasing"));
			// Saved also works for work orders, which show their ID in the window title the same
			// way.
			long workOrder = Saved(page);
			DataRow row = WebSession.Query("SELECT * FROM WorkOrder WHERE WorkOrderID = @ID", "@ID", workOrder).Rows[0];
			Assert.Equal(new object[] { name + " title", 2L, 4L, 3L, incident, "Order new toner" },
				new object[] { row["WorkOrderTitle"], row["WorkOrderStatusID"], row["PriorityID"], row["AssigeeGroupID"], row["IncidentID"], row["Description"] });

			// edited: completed; each save is a history entry, which opens in its own window
			url = "IncidentManagementDesktop/WorkOrderEdit.aspx?PrimaryKey=" + workOrder;
			page = _web.Get(url);
			page = _web.Post(url, page, "GPE$GT$MT", "0", WebSession.Fields(page, "StatusDropDownList", "3", "ResolutionTextArea", "Toner replaced"));
			// Ordering by ID puts entries in the order they were saved: the first save, then the
			// completion.
			DataTable history = WebSession.Query("SELECT * FROM WorkOrderHistory WHERE WorkOrderID = @ID ORDER BY WorkOrderHistoryID", "@ID", workOrder);
			Assert.Equal(new object[] { 2L, "Ask purchasing", 3L, "Toner replaced" },
				new object[] { history.Rows[0]["WorkOrderStatusID"], history.Rows[0]["Note"], history.Rows[1]["WorkOrderStatusID"], history.Rows[1]["Description"] });
			Assert.Contains("WorkOrderHistoryEdit.aspx?PrimaryKey=" + history.Rows[0]["WorkOrderHistoryID"], page);
			page = _web.Get("IncidentManagementDesktop/WorkOrderHistoryEdit.aspx?PrimaryKey=" + history.Rows[0]["WorkOrderHistoryID"]);
			// Opening the first entry still shows the template's text, not the later resolution.
			Assert.Equal("Order new toner", WebSession.Form(page)[WebSession.Name(page, "ResolutionTextArea")]);

			// reopened, it shows the latest resolution, in its print preview too, and a save of the priority keeps it
			page = _web.Get(url);
			Assert.Equal("Toner replaced", WebSession.Form(page)[WebSession.Name(page, "ResolutionTextArea")]);
			Assert.Contains(">Toner replaced</textarea>", _web.Get("Printing/ViewWorkOrderFrame.aspx?PrimaryKey=" + workOrder));
			_web.Post(url, page, "GPE$GT$MT", "0", WebSession.Fields(page, "PriorityDropdownList", High.ToString()));
			// The Description column still holds the latest resolution after a save that changed
			// only the priority.
			Assert.Equal("Toner replaced", WebSession.Scalar("SELECT Description FROM WorkOrder WHERE WorkOrderID = @ID", "@ID", workOrder));
			// also when the database keeps the first entry behind the others (an update moves it there)
			WebSession.Query("UPDATE WorkOrderHistory SET Note = Note WHERE WorkOrderHistoryID = @ID", "@ID", history.Rows[0]["WorkOrderHistoryID"]);
			page = _web.Get(url);
			// Reloading after the database reorder must still pick the latest entry, not the one
			// the database now returns last.
			Assert.Equal("Toner replaced", WebSession.Form(page)[WebSession.Name(page, "ResolutionTextArea")]);
		}

		// The work-order editor is for users who may read work orders: one who reads the administration desktop, users
		// and technicians (items 4, 6 and 12) but not work orders is sent to the unauthorized page.
		[Fact]
		public void WorkOrderEditorRefusesAUserWhoMayNotReadWorkOrders()
		{
			string name = BusinessTestHost.Unique("workorder");
			// The work order is inserted by SQL, so its ID is looked up by its unique title.
			WebSession.Query("INSERT INTO WorkOrder (CreatedBy, WorkOrderTitle, WorkOrderStatusID, PriorityID, AssigeeGroupID) VALUES (2, @Title, 1, 2, 1)", "@Title", name);
			string url = "IncidentManagementDesktop/WorkOrderEdit.aspx?PrimaryKey=" + WebSession.Scalar("SELECT WorkOrderID FROM WorkOrder WHERE WorkOrderTitle = @Title", "@Title", name);
			// The administrator can open it; this shows the address is valid before it is tried as
			// the limited user.
			Assert.Contains(name, _web.Get(url));
			using (HttpWebResponse response = AdministrationUsersTests.Reading(name, 4, 6, 12).Send(url, "Mozilla/5.0", null))
			{
				// The editor answers with a redirect (302 Found) rather than a page, and its
				// Location header names the unauthorized page.
				Assert.Equal(HttpStatusCode.Found, response.StatusCode);
				Assert.Contains("CommonDialogs/UnauthorizedRequest.aspx", response.Headers["Location"]);
			}
		}

		[Fact]
		public void IncidentWithoutTitleShowsTheValidationMessageAndIsNotSaved()
		{
			string description = BusinessTestHost.Unique("untitled");
			string page = _web.Get(NewIncident);
			page = _web.Post(NewIncident, page, "GPE$GT$MT", "0", WebSession.Fields(page, "DescriptionTextArea", description));
			// The message popup's query string is URL-decoded so its Text and Title parameters can
			// be matched as plain text.
			string message = HttpUtility.UrlDecode(Popup(page, "MessagePopup.aspx"));
			Assert.Contains("Text=Please enter the title of the incident.<br>&Title=Validation Errors", message);
			// Because the description is unique, finding no history row that carries it means the
			// save did not happen.
			Assert.Null(WebSession.Scalar("SELECT IncidentHistoryID FROM IncidentHistory WHERE Description = @Text", "@Text", description));
		}

		private static long Insert(string table, string column, string value)
		{
			// Only the name column is filled, so the table must accept defaults for every other
			// column.
			WebSession.Query("INSERT INTO " + table + " (" + column + ") VALUES (@Value)", "@Value", value);
			// The ID column is named after the table, for example IncidentCategory gives
			// IncidentCategoryID; Groups is the one exception and uses GroupID.
			return Convert.ToInt64(WebSession.Scalar("SELECT " + (table == "Groups" ? "GroupID" : table + "ID") + " FROM " + table + " WHERE " + column + " = @Value", "@Value", value));
		}

		// a user with an e-mail address (<name>@example.org), member of a group
		private static long NewUser(string name, long group)
		{
			WebSession.Query("INSERT INTO Users (UserName, FirstName, LastName, Email, ReceiveEmails, Active) VALUES (@Name, @Name, 'Test', @Email, 1, 1)",
				"@Name", name, "@Email", name + "@example.org");
			// The ID is looked up by user name, which assumes the names given are unique.
			long user = Convert.ToInt64(WebSession.Scalar("SELECT UserID FROM Users WHERE UserName = @Name", "@Name", name));
			WebSession.Query("INSERT INTO User_Group (UserID, GroupID) VALUES (@User, @Group)", "@User", user, "@Group", group);
			return user;
		}

		private static DataTable History(long incident)
		{
			// Ordering by ID gives the history in the order the entries were saved; the tests
			// index rows 0, 1 and 2 by this order.
			return WebSession.Query("SELECT * FROM IncidentHistory WHERE IncidentID = @ID ORDER BY IncidentHistoryID", "@ID", incident);
		}

		// the address of the modal popup that a control's click opens (or of the popup the page's script opens)
		private static string Popup(string page, string field)
		{
			// When field names an input, the popup address is taken from that input's onclick
			// script.
			Match tag = Regex.Match(page, "<input[^>]*name=\"" + Regex.Escape(field) + "\"[^>]*>");
			string script = tag.Success ? WebSession.Attribute(tag.Value, "onclick") : page;
			// Without a matching input, the whole page is searched for a showModalDialog address
			// that contains field, such as "MessagePopup.aspx".
			Match popup = Regex.Match(script, "showModalDialog\\('([^']*" + (tag.Success ? "" : Regex.Escape(field)) + "[^']*)'");
			Assert.True(popup.Success, "no popup " + field);
			return popup.Groups[1].Value;
		}

		// the toolbar's Save; the saved incident's number is in the window title
		private long Save(string url, string page, NameValueCollection changes)
		{
			// The event target and argument are those of the toolbar's Save button.
			return Saved(_web.Post(url, page, "GPE$GT$MT", "0", changes));
		}

		// the number of the incident or work order that a saved page shows in its window title
		private static long Saved(string page)
		{
			// A title of "ID: 42" gives 42. When there is no match, the whole page becomes the
			// failure message, which shows what was returned instead.
			Match id = Regex.Match(page, "<title[^>]*>ID: (\\d+)</title>");
			Assert.True(id.Success, page);
			return long.Parse(id.Groups[1].Value);
		}
	}
}
