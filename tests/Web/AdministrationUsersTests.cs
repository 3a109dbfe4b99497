using System;
using System.Collections.Specialized;
using System.Data;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The administration desktop's users, groups and roles and the user import, over HTTP through their pages and
	/// popups as a browser posts them, logged in as the administrator. The directory import reads the private LDAP
	/// directory of scripts/directory (RENRIDOR_LDAP_PORT, default 10389).
	/// </summary>
	public class AdministrationUsersTests
	{
		private readonly WebSession _web = WebSession.Administrator();
		private readonly string _stamp = DateTime.Now.Ticks.ToString("x");

		[Fact]
		public void UserIsCreatedGroupedEditedLogsInAndIsDeleted()
		{
			string name = "wendy" + _stamp;
			// the users tab's toolbar opens the new-user popup
			Assert.Contains("../AdministrationDesktop/UserEdit.aspx?PrimaryKey=0", WebUtility.HtmlDecode(_web.Get("ServiceDeskDesktop/UserFrame.aspx")));
			const string path = "AdministrationDesktop/UserEdit.aspx?PrimaryKey=0";
			string page = _web.Get(path);
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "FirstNameTextBox", "Wendy", "LastNameTextBox", "Web",
				"EmailTextBox", name + "@renridor.test", "UserNameTextBox", name, "PasswordTextBox", "secret1"));
			DataTable user = WebSession.Query("SELECT UserID, Password FROM Users WHERE UserName = @Name", "@Name", name);
			Assert.Equal(1, user.Rows.Count);
			Assert.Equal(WebSession.Sha1("secret1"), user.Rows[0]["Password"]);
			long id = Convert.ToInt64(user.Rows[0]["UserID"]);

			// two groups and a role through their find popups, and a changed last name, saved together
			page = _web.AddThroughPopup(path, page, "UserFindGroups", null, null, "Administrators", "Support Representatives");
			page = _web.AddThroughPopup(path, page, "UserFindRoles", null, null, "Administrator");
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "LastNameTextBox", "Webber"));
			Assert.Equal("1,3,4", WebSession.Rows("SELECT GroupID FROM User_Group WHERE UserID = @ID ORDER BY GroupID", "@ID", id));
			Assert.Equal("2,4", WebSession.Rows("SELECT RoleID FROM User_Role WHERE UserID = @ID ORDER BY RoleID", "@ID", id));
			Assert.Equal("Webber", WebSession.Scalar("SELECT LastName FROM Users WHERE UserID = @ID", "@ID", id));
			Assert.Contains("value=\"Webber\"", _web.Get("AdministrationDesktop/UserEdit.aspx?PrimaryKey=" + id));

			// as an administrator the user may log in; the users tab's last log-ins list it
			WebSession.LoggedIn(name, "secret1");
			string frame = _web.Get("ServiceDeskDesktop/UserFrame.aspx");
			Assert.Contains(">" + name + "<", frame.Substring(frame.IndexOf("UserLoginLog_DesktopDataGridBase")));

			// found by name, ticked and deleted from the users tab: the dependency viewer deletes a user nothing refers to
			frame = _web.Post("ServiceDeskDesktop/UserFrame.aspx", frame, null, null, WebSession.Fields(frame, "DGDG$FindTextBox", name, "DGDG$GoButton", "Go"));
			string row = Regex.Match(frame, "name=\"([^\"]*DGDG[^\"]*SelectCheckBox)\"[^>]*></td><td[^>]*><div[^>]*><span[^>]*>" + name + "<").Groups[1].Value;
			_web.Confirm(frame, "PopupConfirmation_Delete");
			frame = _web.Post("ServiceDeskDesktop/UserFrame.aspx", frame, "CFS$ctl00$DGDG$GGT$MT", "1", WebSession.Fields(frame, row, "on"));
			string viewer = Regex.Match(frame, "window.open\\(\"\\.\\./(CommonDialogs/DependencyViewerPopup\\.aspx\\?[^\"]*)\"").Groups[1].Value;
			Assert.Contains("PrimaryKeyArray=" + id + "&", viewer);
			_web.Get(viewer);
			Assert.Null(WebSession.Scalar("SELECT UserID FROM Users WHERE UserID = @ID", "@ID", id));
		}

		[Fact]
		public void UserIncidentTabsListTheIncidentsTheUserReportedAndIsAssigned()
		{
			long id = CreateUser("ian" + _stamp);
			const string insert = "INSERT INTO Incident (CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, AssigneeID, ServiceID, BusinessUnitID) " +
				"VALUES (2, @Title, @ServiceUser, 1, 2, 1, @Assignee, 1, 1)";
			WebSession.Query(insert, "@Title", "Reported " + _stamp, "@ServiceUser", id, "@Assignee", null);
			WebSession.Query(insert, "@Title", "Assigned " + _stamp, "@ServiceUser", 2L, "@Assignee", id);

			string page = _web.Get("AdministrationDesktop/UserEdit.aspx?PrimaryKey=" + id);
			MatchCollection grids = Regex.Matches(page, "<table[^>]*id=\"[^\"]*IncidentDataGridBase\".*?</table>", RegexOptions.Singleline);
			Assert.Equal(2, grids.Count);
			Assert.Contains(">Reported " + _stamp + "<", grids[0].Value);
			Assert.DoesNotContain("Assigned " + _stamp, grids[0].Value);
			Assert.Contains(">Assigned " + _stamp + "<", grids[1].Value);
			Assert.DoesNotContain("Reported " + _stamp, grids[1].Value);
		}

		[Fact]
		public void AdministratorUnticksActiveAndTheUserIsSavedInactive()
		{
			long id = CreateUser("ivy" + _stamp);
			string path = "AdministrationDesktop/UserEdit.aspx?PrimaryKey=" + id;
			string page = _web.Get(path);
			_web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "ActiveCheckbox", null));
			Assert.False(Convert.ToBoolean(WebSession.Scalar("SELECT Active FROM Users WHERE UserID = @ID", "@ID", id)));
		}

		[Fact]
		public void GroupWithMembersIsStoredAndShownAgain()
		{
			string name = "Group " + _stamp;
			Assert.Contains(">Administrators<", _web.Get("AdministrationDesktop/GroupFrame.aspx"));
			const string path = "AdministrationDesktop/GroupEdit.aspx?PrimaryKey=0";
			long member = CreateUser("gus" + _stamp);
			string page = _web.Get(path);
			page = _web.AddThroughPopup(path, page, "GroupFindMembers", "4", "gus" + _stamp, "gus" + _stamp);
			page = _web.Post(path, page, "GPE$GM$MM", "Save", WebSession.Fields(page, "NameTextBox", name, "DescriptionTextBox", "Night shift"));
			long id = Convert.ToInt64(WebSession.Scalar("SELECT GroupID FROM Groups WHERE GroupName = @Name", "@Name", name));
			Assert.Equal("2," + member, WebSession.Rows("SELECT UserID FROM User_Group WHERE GroupID = @ID AND UserID <> 1 ORDER BY UserID", "@ID", id));

			page = _web.Get("AdministrationDesktop/GroupEdit.aspx?PrimaryKey=" + id);
			Assert.Contains("value=\"" + name + "\"", page);
			Assert.Contains("value=\"Night shift\"", page);
			Assert.Contains(">gus" + _stamp + "<", page);
		}

		[Fact]
		public void RoleWithPermissionsTemplatesAndMembersIsStoredAndShownAgain()
		{
			string name = "Role " + _stamp;
			Assert.Contains(">Administrator<", _web.Get("ServiceDeskDesktop/RoleFrame.aspx"));
			long member = CreateUser("rob" + _stamp);
			const string path = "AdministrationDesktop/RoleEdit.aspx?PrimaryKey=0";
			string page = _web.Get(path);
			page = _web.AddThroughPopup(path, page, "RoleFindIncidentTemplates", null, null, "Default");
			page = _web.AddThroughPopup(path, page, "RoleFindWorkOrderTemplates", null, null, "Default");
			page = _web.AddThroughPopup(path, page, "RoleFindMembers", "4", "rob" + _stamp, "rob" + _stamp);
			// read on incidents (item 5), which 002 requires of a role, as the permission grid's script posts it (RoleEdit
			// shows that grid's tab under the Professional licence only; its page view is in the form under every licence)
			page = _web.Post(path, page, "GPE$GM$MM", "Save", WebSession.Fields(page, "NameTextBox", name, "DescriptionTextBox", "Reads incidents",
				"RoleItemData", Grant(page, 5)));
			long id = Convert.ToInt64(WebSession.Scalar("SELECT RoleID FROM Role WHERE RoleName = @Name", "@Name", name));
			DataTable read = WebSession.Query("SELECT ItemID FROM Permission WHERE RoleID = @ID AND PermissionRead = @Read", "@ID", id, "@Read", true);
			Assert.Equal(1, read.Rows.Count);
			Assert.Equal(5L, Convert.ToInt64(read.Rows[0][0]));
			Assert.Equal("1", WebSession.Rows("SELECT IncidentTemplateID FROM Role_IncidentTemplate WHERE RoleID = @ID", "@ID", id));
			Assert.Equal("1", WebSession.Rows("SELECT WorkOrderTemplateID FROM Role_WorkOrderTemplate WHERE RoleID = @ID", "@ID", id));
			Assert.Equal(member.ToString(), WebSession.Rows("SELECT UserID FROM User_Role WHERE RoleID = @ID", "@ID", id));

			page = _web.Get("AdministrationDesktop/RoleEdit.aspx?PrimaryKey=" + id);
			Assert.Contains("value=\"" + name + "\"", page);
			Assert.Contains(",Incident,False,True,False,False,", page);
			Assert.Equal(2, Regex.Matches(page, "<span unselectable=\"on\">Default</span>").Count);
			Assert.Contains("<span unselectable=\"on\">rob" + _stamp + "</span>", page);
		}

		[Fact]
		public void RequiredFieldLeftEmptyGivesThePagesMessageAndStoresNothing()
		{
			const string path = "AdministrationDesktop/UserEdit.aspx?PrimaryKey=0";
			string page = _web.Get(path);
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "FirstNameTextBox", "No", "LastNameTextBox", "Mail",
				"UserNameTextBox", "nomail" + _stamp, "PasswordTextBox", "secret1"));
			Assert.Contains("The e-mail address is not valid.", HttpUtility.UrlDecode(page));
			Assert.Null(WebSession.Scalar("SELECT UserID FROM Users WHERE UserName = @Name", "@Name", "nomail" + _stamp));

			page = _web.Get("AdministrationDesktop/GroupEdit.aspx?PrimaryKey=0");
			page = _web.Post("AdministrationDesktop/GroupEdit.aspx?PrimaryKey=0", page, "GPE$GM$MM", "Save", WebSession.Fields(page, "DescriptionTextBox", _stamp));
			Assert.Contains("Please enter the group name.", HttpUtility.UrlDecode(page));
			Assert.Null(WebSession.Scalar("SELECT GroupID FROM Groups WHERE Description = @Text", "@Text", _stamp));
		}

		[Fact]
		public void ImportFromATextFileMakesItsUsers()
		{
			string text = "USERNAME;FIRSTNAME;LASTNAME;EMAIL;PASSWORD\r\n" +
				"ann" + _stamp + ";Ann;Text;ann" + _stamp + "@renridor.test;secret1\r\n" +
				"ben" + _stamp + ";Bén;Text;ben" + _stamp + "@renridor.test;secret2";
			Assert.Contains("The users were imported.", ImportFile("users.txt", text));
			DataTable users = WebSession.Query("SELECT UserName, Password, FirstName FROM Users WHERE UserName IN (@Ann, @Ben) ORDER BY UserName",
				"@Ann", "ann" + _stamp, "@Ben", "ben" + _stamp);
			Assert.Equal(2, users.Rows.Count);
			Assert.Equal(WebSession.Sha1("secret2"), users.Rows[1]["Password"]);
			Assert.Equal("Bén", users.Rows[1]["FirstName"]);
		}

		[Fact]
		public void ImportFromAnAccessXmlFileMakesItsUsersAndAFileInAnotherFormatNobody()
		{
			string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<dataroot xmlns:od=\"urn:schemas-microsoft-com:officedata\">\n" +
				"<Users><USERNAME>xena" + _stamp + "</USERNAME><FIRSTNAME>Xena</FIRSTNAME><LASTNAME>Xml</LASTNAME></Users>\n" +
				"<Users><USERNAME>yann" + _stamp + "</USERNAME><TITLE/><LASTNAME>Yml</LASTNAME></Users>\n</dataroot>";
			Assert.Contains("The users were imported.", ImportFile("users.xml", xml));
			Assert.Equal("Xml", WebSession.Scalar("SELECT LastName FROM Users WHERE UserName = @Name", "@Name", "xena" + _stamp));
			// an empty element, as an export writes an empty field, keeps the columns after it
			Assert.Equal("Yml", WebSession.Scalar("SELECT LastName FROM Users WHERE UserName = @Name", "@Name", "yann" + _stamp));

			long users = Convert.ToInt64(WebSession.Scalar("SELECT COUNT(*) FROM Users WHERE UserName LIKE @Name", "@Name", "%" + _stamp));
			Assert.Contains("The users could not be imported.", ImportFile("more.xml", "USERNAME;FIRSTNAME\r\nzed" + _stamp + ";Zed"));
			Assert.Equal(users, Convert.ToInt64(WebSession.Scalar("SELECT COUNT(*) FROM Users WHERE UserName LIKE @Name", "@Name", "%" + _stamp)));
		}

		[Fact]
		public void ImportFromTheLdapDirectoryMakesTheDirectorysUsers()
		{
			const string path = "AdministrationDesktop/UserImportActiveDirectoryPopUp.aspx";
			// the users tab offers the import popup, whose icons open the directory and file imports
			Assert.Contains("../AdministrationDesktop/ImportUsersPopUp.aspx", _web.Get("ServiceDeskDesktop/UserFrame.aspx"));
			Assert.Contains("href=\"UserImportActiveDirectoryPopUp.aspx\"", _web.Get("AdministrationDesktop/ImportUsersPopUp.aspx"));
			string page = _web.Get(path);
			// the user names get the prefix "<stamp>\" (the translation's method), so each run makes its own users
			string translation = "<translation version=\"1\"><translate from=\"uid\" to=\"UserName\" method=\"" + _stamp + "\"/>" +
				"<translate from=\"givenName\" to=\"FirstName\"/><translate from=\"sn\" to=\"LastName\"/><translate from=\"mail\" to=\"Email\"/></translation>";
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page,
				"PathTextBox", "LDAP://127.0.0.1:" + WebSession.Setting("RENRIDOR_LDAP_PORT", "10389") + "/ou=people,dc=renridor,dc=test",
				"UsernameTextbox", "cn=admin,dc=renridor,dc=test", "PasswordTextbox", "secret",
				"FilterTextBox", "(objectClass=inetOrgPerson)", "TranslationTableTextBox", translation));
			Assert.Contains("The users were imported.", HttpUtility.UrlDecode(page));
			DataTable users = WebSession.Query("SELECT UserName, Email, FirstName FROM Users WHERE UserName LIKE @Prefix ORDER BY UserName", "@Prefix", _stamp + "%");
			Assert.Equal(3, users.Rows.Count);
			Assert.Equal(_stamp + "\\alice", users.Rows[0]["UserName"]);
			Assert.Equal("alice@renridor.test", users.Rows[0]["Email"]);
			Assert.Equal("Carol", users.Rows[2]["FirstName"]);

			// a wrong directory password: the page's message, and nobody more
			page = _web.Get(path);
			page = _web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "PathTextBox", "LDAP://127.0.0.1:" + WebSession.Setting("RENRIDOR_LDAP_PORT", "10389") +
				"/ou=people,dc=renridor,dc=test", "UsernameTextbox", "cn=admin,dc=renridor,dc=test", "PasswordTextbox", "wrong",
				"FilterTextBox", "(objectClass=inetOrgPerson)", "TranslationTableTextBox", translation.Replace(_stamp, "x" + _stamp)));
			Assert.Contains("The users could not be imported: Invalid Credentials", HttpUtility.UrlDecode(page));
			Assert.Null(WebSession.Scalar("SELECT UserID FROM Users WHERE UserName LIKE @Prefix", "@Prefix", "x" + _stamp + "%"));
		}

		/// <summary>
		/// The file import popup's Import button with the file uploaded, ";" as delimiter and the page's own
		/// translation table; the page's message, decoded.
		/// </summary>
		private string ImportFile(string fileName, string content)
		{
			const string path = "AdministrationDesktop/UserImportFromFilePopUp.aspx";
			string page = _web.Get(path);
			NameValueCollection changes = WebSession.Fields(page, "DelimiterTextbox", ";");
			changes["__EVENTTARGET"] = "GPE$GT$MT";
			changes["__EVENTARGUMENT"] = "0";
			using (HttpWebResponse response = _web.Upload(path, page, WebSession.Name(page, "SourceFileINPUT"), fileName, Encoding.UTF8.GetBytes(content), changes))
			{
				Assert.Equal(HttpStatusCode.OK, response.StatusCode);
				return HttpUtility.UrlDecode(WebSession.Text(response));
			}
		}

		/// <summary>
		/// A user made through the user popup (name as user and first name, password secret1) and put into the group
		/// Support Representatives, so that the group filters of the find popups list it.
		/// </summary>
		private long CreateUser(string name)
		{
			const string path = "AdministrationDesktop/UserEdit.aspx?PrimaryKey=0";
			string page = _web.Get(path);
			page = _web.AddThroughPopup(path, page, "UserFindGroups", null, null, "Support Representatives");
			_web.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "FirstNameTextBox", name, "LastNameTextBox", "Test",
				"EmailTextBox", name + "@renridor.test", "UserNameTextBox", name, "PasswordTextBox", "secret1"));
			return Convert.ToInt64(WebSession.Scalar("SELECT UserID FROM Users WHERE UserName = @Name", "@Name", name));
		}

		/// <summary>
		/// A session of a new user (name as user name, password secret1) whose own role reads the items (ids of
		/// 002's ItemsEnum) and nothing else; the items hold the administration desktop (4), for the site's licence
		/// lets only such users log in.
		/// </summary>
		internal static WebSession Reading(string name, params long[] items)
		{
			WebSession.Query("INSERT INTO Role (RoleName) VALUES (@Name)", "@Name", name);
			long role = Convert.ToInt64(WebSession.Scalar("SELECT RoleID FROM Role WHERE RoleName = @Name", "@Name", name));
			foreach (long item in items)
			{
				WebSession.Query("INSERT INTO Permission (RoleID, ItemID, PermissionRead) VALUES (@Role, @Item, @Read)", "@Role", role, "@Item", item, "@Read", true);
			}
			WebSession.Query("INSERT INTO Users (UserName, FirstName, LastName, Password, LanguageID) VALUES (@Name, @Name, 'Test', @Password, 40)",
				"@Name", name, "@Password", WebSession.Sha1("secret1"));
			long user = Convert.ToInt64(WebSession.Scalar("SELECT UserID FROM Users WHERE UserName = @Name", "@Name", name));
			WebSession.Query("INSERT INTO User_Role (UserID, RoleID) VALUES (@User, @Role)", "@User", user, "@Role", role);
			return WebSession.LoggedIn(name, "secret1");
		}

		/// <summary>
		/// The role permission grid's field as its script posts it: 1 or 0 for each right, read granted on item.
		/// </summary>
		private static string Grant(string page, long item)
		{
			string[] values = WebUtility.HtmlDecode(Regex.Match(page, "name=\"RoleItemData\" value=\"([^\"]*)\"").Groups[1].Value).Split(',');
			for (int i = 0; i + 5 < values.Length; i += 56)
			{
				for (int f = i + 2; f < i + 6; f++)
				{
					values[f] = (f == i + 3 && values[i] == item.ToString()) ? "1" : "0";
				}
			}
			return string.Join(",", values);
		}
	}
}
