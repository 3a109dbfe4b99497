using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.Tests.Business;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// Incidents, work orders, groups, lookups and users in the site's database, made through the business
	/// layer (002) in the domain of WebBusinessDomain. Every name begins with Tag. Three incidents of the user
	/// ServiceUser, each an index of the arrays of values: 0 and 2 assigned to the administrator, 1 to ServiceUser;
	/// work order 0 (under incident 0) assigned to the administrator, 1 to ServiceUser; an inactive user; a user of
	/// the administrators (Administrator, who may log in: password secret1).
	/// </summary>
	public class HelpDeskDesktopData : WebBusinessDomain
	{
		public readonly string Tag = BusinessTestHost.Unique("desk");
		public readonly long[] Incidents, WorkOrders;
		public readonly long ServiceUser, InactiveUser, Administrator;

		// the value of each tree's field for incident 0, 1, 2 (the groups, categories, ... are made here)
		public static readonly long[] Statuses = { (long)IncidentStatusEnum.New, (long)IncidentStatusEnum.InProgress, (long)IncidentStatusEnum.New };
		public static readonly long[] Priorities = { (long)PriorityEnum.Low, (long)PriorityEnum.High, (long)PriorityEnum.High };
		public readonly long[] Groups, Categories, Origins, Closures, Services;

		public HelpDeskDesktopData()
		{
			domain.SetData("tag", Tag);
			Run(Make);
			Incidents = (long[])domain.GetData("incidents");
			WorkOrders = (long[])domain.GetData("workOrders");
			Groups = (long[])domain.GetData("groups");
			Categories = (long[])domain.GetData("categories");
			Origins = (long[])domain.GetData("origins");
			Closures = (long[])domain.GetData("closures");
			Services = (long[])domain.GetData("services");
			ServiceUser = (long)domain.GetData("serviceUser");
			InactiveUser = (long)domain.GetData("inactiveUser");
			Administrator = (long)domain.GetData("administrator");
		}

		static void Make()
		{
			string tag = (string)AppDomain.CurrentDomain.GetData("tag");
			IBusinessService service = BusinessTestHost.LoggedInAdministrator();
			long serviceUser = BusinessTestHost.NewUser(service, tag + "user", "secret1", tag + "user@example.org");
			AppDomain.CurrentDomain.SetData("serviceUser", serviceUser);
			AppDomain.CurrentDomain.SetData("inactiveUser", NewUser(service, tag + "gone", false, RoleEntityEnum.ServiceUser, GroupEntityEnum.ServiceUsers));
			AppDomain.CurrentDomain.SetData("administrator", NewUser(service, tag + "admin", true, RoleEntityEnum.Administrator, GroupEntityEnum.Administrators));

			long[] groups = new long[2], categories = new long[2], origins = new long[2], closures = new long[2], services = new long[2];
			for (int i = 0; i < 2; i++)
			{
				string name = tag + " " + (char)('A' + i);
				GroupEntity group = new GroupEntity();
				group.AddGroupsRow(0, name);
				group.GetChildEntity(ChildEntityEnum.GroupEntity_UserEntity_Member).Add(2L);
				groups[i] = Create(service, EntityManagerEnum.GroupEntityManager, group);
				IncidentCategoryEntity category = new IncidentCategoryEntity();
				category.AddIncidentCategoryRow(0, name, true);
				categories[i] = Create(service, EntityManagerEnum.IncidentCategoryEntityManager, category);
				IncidentOriginEntity origin = new IncidentOriginEntity();
				origin.AddIncidentOriginRow(0, name, true);
				origins[i] = Create(service, EntityManagerEnum.IncidentOriginEntityManager, origin);
				ClosureClassificationEntity closure = new ClosureClassificationEntity();
				closure.AddClosureClassificationRow(0, name, true);
				closures[i] = Create(service, EntityManagerEnum.ClosureClassificationEntityManager, closure);
				ServiceEntity help = new ServiceEntity();
				help.AddServiceRow(0, name, 1, "", 2, "", "", true);
				services[i] = Create(service, EntityManagerEnum.ServiceEntityManager, help);
			}

			// group, category, origin, closure classification, service of incident 0, 1, 2 (indexes of the arrays)
			int[][] values = { new int[] { 0, 0, 0, 0, 0 }, new int[] { 0, 0, 1, 1, 1 }, new int[] { 1, 1, 0, 0, 0 } };
			string[] names = { "groups", "categories", "origins", "closures", "services" };
			long[][] made = { groups, categories, origins, closures, services };
			for (int j = 0; j < names.Length; j++)
			{
				AppDomain.CurrentDomain.SetData(names[j], new long[] { made[j][values[0][j]], made[j][values[1][j]], made[j][values[2][j]] });
			}
			long[] assignees = { 2, serviceUser, 2 };
			long[] incidents = new long[3];
			for (int i = 0; i < 3; i++)
			{
				IncidentEntity incident = new IncidentEntity();
				string title = tag + " incident " + i;
				incident.AddIncidentRow(0, 2, "", title, serviceUser, "", Statuses[i], "", Priorities[i], "", groups[values[i][0]], "",
					assignees[i], "", closures[values[i][3]], "", (long)ServiceLevelEntityEnum.DefaultServiceLevel, "", categories[values[i][1]], "",
					origins[values[i][2]], "", 0, "", services[values[i][4]], "", 0, "", "Description of " + title, "", "", DateTime.Now, DateTime.Now);
				IncidentDataSet.IncidentRow row = incident.Incident[0];
				((IncidentHistoryEntity)incident.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory))
					.AddIncidentHistoryRow(0, 0, 2, title, serviceUser, row.IncidentStatusID, row.PriorityID, row.GroupID, row.AssigneeID, row.ClosureClassificationID,
						row.ServiceLevelID, row.IncidentCategoryID, row.IncidentOriginID, 0, row.ServiceID, 0, row.Description, "");
				incidents[i] = Create(service, EntityManagerEnum.IncidentEntityManager, incident);
			}
			AppDomain.CurrentDomain.SetData("incidents", incidents);

			long[] workOrders = new long[2];
			for (int i = 0; i < 2; i++)
			{
				WorkOrderEntity workOrder = new WorkOrderEntity();
				string title = tag + " work order " + i;
				workOrder.AddWorkOrderRow(0, 2, title, 1, (long)PriorityEnum.Medium, DateTime.Now.AddDays(3), groups[0], assignees[i], incidents[0],
					"Description of " + title, "", DateTime.Now, DateTime.Now);
				WorkOrderDataSet.WorkOrderRow row = workOrder.WorkOrder[0];
				((WorkOrderHistoryEntity)workOrder.GetFullChildEntity(ChildEntityEnum.WorkOrderEntity_WorkOrderHistoryEntity_WorkOrderHistory))
					.AddWorkOrderHistoryRow(0, 0, 2, "", title, row.WorkOrderStatusID, "", row.PriorityID, "", row.Deadline, row.AssigeeGroupID, "",
						row.AssigneeID, "", row.IncidentID, "", DateTime.Now, DateTime.Now, row.Description, "");
				workOrders[i] = Create(service, EntityManagerEnum.WorkOrderEntityManager, workOrder);
			}
			AppDomain.CurrentDomain.SetData("workOrders", workOrders);
		}

		static long Create(IBusinessService service, EntityManagerEnum kind, IEntity entity)
		{
			IEntityManager manager = service.CreateEntityManager(kind);
			ArrayList ids = manager.CreateEntity(entity);
			Assert.True(1 == ids.Count, kind + ": " + manager.GetLastError());
			return (long)ids[0];
		}

		// A user who receives e-mail, of one role and group; password secret1.
		static long NewUser(IBusinessService service, string userName, bool active, RoleEntityEnum role, GroupEntityEnum group)
		{
			UserEntity user = new UserEntity();
			user.AddUsersRow(0, "Test", userName, "", "", "", userName + "@example.org", "", "", "", "", "", "", 0, "", "", "", "", "", "", "", "", "",
				"secret1", userName, "", 0, "", "", true, active);
			user.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member).Add((long)role);
			user.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member).Add((long)group);
			return Create(service, EntityManagerEnum.UserEntityManager, user);
		}
	}

	/// <summary>
	/// The help-desk desktop over HTTP as the administrator reaches it: the left menu's tabs, their
	/// trees and grids, the preview frames, the user profile, the users and the incoming e-mail lists.
	/// </summary>
	public class HelpDeskDesktopTests : IClassFixture<HelpDeskDesktopData>
	{
		readonly HelpDeskDesktopData data;
		readonly WebSession web = WebSession.Administrator();

		public HelpDeskDesktopTests(HelpDeskDesktopData data)
		{
			this.data = data;
		}

		// Each tree tab (frame, Incident's column, the values of the data's incidents, the lookup's table and name
		// column when the data made the values, null for the seeded statuses and priorities): each node of the
		// data's values shows the count of the incidents of the administrator's groups, and choosing it lists them.
		[Fact]
		public void EachTreeCountsItsNodesIncidentsAndChoosingANodeListsThem()
		{
			CheckTree("IncidentsByStatusFrame", "IncidentStatusID", HelpDeskDesktopData.Statuses, "IncidentStatus", null);
			CheckTree("IncidentsByPriorityFrame", "PriorityID", HelpDeskDesktopData.Priorities, "Priority", null);
			CheckTree("IncidentsByCategoryFrame", "IncidentCategoryID", data.Categories, "IncidentCategory", "IncidentCategoryName");
			CheckTree("IncidentsByGroupFrame", "GroupID", data.Groups, "Groups", "GroupName");
			CheckTree("IncidentsByOriginFrame", "IncidentOriginID", data.Origins, "IncidentOrigin", "IncidentOriginName");
			CheckTree("IncidentsBySLAFrame", "ServiceID", data.Services, "Service", "ServiceName");
			CheckTree("IncidentsByClosureClasificationFrame", "ClosureClassificationID", data.Closures, "ClosureClassification", "ClosureClassificationName");
		}

		void CheckTree(string frame, string column, long[] values, string table, string nameColumn)
		{
			string path = "IncidentManagementDesktop/" + frame + ".aspx";
			string page = web.Get(path);
			const string groups = " AND GroupID IN (SELECT GroupID FROM User_Group WHERE UserID = 2)";
			foreach (long value in values)
			{
				string node;
				if (nameColumn == null)
				{
					// the seeded rows, in the order of their IDs
					node = "0." + WebSession.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + column + " < @value", "@value", value);
				}
				else
				{
					node = Node(page, (string)WebSession.Scalar("SELECT " + nameColumn + " FROM " + table + " WHERE " + column + " = @value", "@value", value));
				}
				int count = Convert.ToInt32(WebSession.Scalar("SELECT COUNT(*) FROM Incident WHERE " + column + " = @value" + groups, "@value", value));
				Assert.Equal(count, Count(page, node));

				string list = web.Post(path, page, Tree(page), node, null);
				List<long> listed = WebSession.Listed(list, "IncidentPreviewFrame.aspx");
				foreach (long incident in listed)
				{
					Assert.Equal(value, Convert.ToInt64(WebSession.Scalar("SELECT " + column + " FROM Incident WHERE IncidentID = @id", "@id", incident)));
				}
				for (int i = 0; i < data.Incidents.Length; i++)
				{
					Assert.True((values[i] == value) == listed.Contains(data.Incidents[i]), frame + " " + node + ": incident " + i);
				}
				if (nameColumn != null)
				{
					Assert.Equal(Array.FindAll(values, delegate(long v) { return v == value; }).Length, listed.Count);
				}
			}
		}

		// The incident preview of a chosen row shows its title.
		[Fact]
		public void IncidentPreviewShowsTheChosenIncident()
		{
			string preview = web.Get("IncidentManagementDesktop/IncidentPreviewFrame.aspx?PrimaryKey=" + data.Incidents[1]);
			Assert.Contains("value=\"" + data.Tag + " incident 1\"", preview);
		}

		// My incidents: the status nodes count the incidents assigned to the administrator, a node lists those of its
		// status; my work orders list those assigned to the administrator, also when searched.
		[Fact]
		public void MyIncidentsAndMyWorkOrdersListOnlyThoseAssignedToTheLoggedUser()
		{
			const string path = "IncidentManagementDesktop/MyIncidentsFrame.aspx";
			string page = web.Get(path);
			foreach (long status in new long[] { (long)IncidentStatusEnum.InProgress, (long)IncidentStatusEnum.New })
			{
				string node = "0." + WebSession.Scalar("SELECT COUNT(*) FROM IncidentStatus WHERE IncidentStatusID < @status", "@status", status);
				int count = Convert.ToInt32(WebSession.Scalar("SELECT COUNT(*) FROM Incident WHERE AssigneeID = 2 AND IncidentStatusID = @status", "@status", status));
				Assert.Equal(count, Count(page, node));
				List<long> listed = WebSession.Listed(web.Post(path, page, Tree(page), node, null), "IncidentPreviewFrame.aspx");
				foreach (long incident in listed)
				{
					Assert.Equal(2L, Convert.ToInt64(WebSession.Scalar("SELECT AssigneeID FROM Incident WHERE IncidentID = @id", "@id", incident)));
				}
				for (int i = 0; i < data.Incidents.Length; i++)
				{
					Assert.True((status == HelpDeskDesktopData.Statuses[i] && i != 1) == listed.Contains(data.Incidents[i]), node + ": incident " + i);
				}
			}

			const string myWorkOrders = "IncidentManagementDesktop/MyWorkOrdersFrame.aspx";
			page = web.Get(myWorkOrders);
			List<long> mine = WebSession.Listed(page, "WorkOrderPreviewFrame.aspx");
			Assert.Contains(data.WorkOrders[0], mine);
			Assert.DoesNotContain(data.WorkOrders[1], mine);
			foreach (long workOrder in mine)
			{
				Assert.Equal(2L, Convert.ToInt64(WebSession.Scalar("SELECT AssigneeID FROM WorkOrder WHERE WorkOrderID = @id", "@id", workOrder)));
			}
			// a search there keeps to them
			mine = WebSession.Listed(web.Post(myWorkOrders, page, null, null, WebSession.Fields(page, "FindTextBox", data.Tag, "GoButton", "Go")), "WorkOrderPreviewFrame.aspx");
			Assert.Contains(data.WorkOrders[0], mine);
			Assert.DoesNotContain(data.WorkOrders[1], mine);
		}

		// The work orders tab lists the work orders of the last day, whoever they are assigned to; the preview of a
		// chosen row shows its title and description.
		[Fact]
		public void WorkOrdersTabListsTheWorkOrdersAndThePreviewShowsTheChosenOne()
		{
			List<long> listed = WebSession.Listed(web.Get("IncidentManagementDesktop/WorkOrdersFrame.aspx"), "WorkOrderPreviewFrame.aspx");
			Assert.Contains(data.WorkOrders[0], listed);
			Assert.Contains(data.WorkOrders[1], listed);

			string preview = web.Get("IncidentManagementDesktop/WorkOrderPreviewFrame.aspx?PrimaryKey=" + data.WorkOrders[1]);
			Assert.Contains("value=\"" + data.Tag + " work order 1\"", preview);
			Assert.Contains("Description of " + data.Tag + " work order 1</textarea>", preview);
		}

		// The users tab: the search finds the users whose names contain the text, active or not; the preview of a
		// chosen row shows the user.
		[Fact]
		public void UsersTabFindsUsersAndThePreviewShowsTheChosenOne()
		{
			const string path = "IncidentManagementDesktop/UsersFrame.aspx";
			string page = web.Get(path);
			Assert.NotEmpty(WebSession.Listed(page, "UsersPreviewFrame.aspx"));
			List<long> found = WebSession.Listed(web.Post(path, page, null, null, WebSession.Fields(page, "FindTextBox", data.Tag, "GoButton", "Go")), "UsersPreviewFrame.aspx");
			found.Sort();
			Assert.Equal(new long[] { data.ServiceUser, data.InactiveUser, data.Administrator }, found.ToArray());

			string preview = web.Get("IncidentManagementDesktop/UsersPreviewFrame.aspx?PrimaryKey=" + data.ServiceUser);
			Assert.Contains("value=\"" + data.Tag + "user@example.org\"", preview);
			Assert.Contains("value=\"" + data.Tag + "user\"", preview);
		}

		// A scheduler run reads the POP mailbox of scripts/mailserver into the queue: the e-mail tab lists the message
		// with its sender and subject, and its preview shows the subject and body.
		[Fact]
		public void EmailTabListsTheQueuedMessageAndThePreviewShowsIt()
		{
			string sender = data.Tag + "@example.org";
			string subject = data.Tag + " printer";
			string maildir = WebSession.MailServer("maildir");
			foreach (string folder in new string[] { "new", "cur" })
			{
				foreach (string file in Directory.GetFiles(Path.Combine(maildir, folder)))
				{
					File.Delete(file);
				}
			}
			WebSession.Deliver("Ann <" + sender + ">", subject, "\nThe printer jams.\n");

			WebSession.ReadMailbox();

			long email = Convert.ToInt64(WebSession.Scalar("SELECT EmailID FROM Email WHERE Title = @subject", "@subject", subject));
			string list = web.Get("IncidentManagementDesktop/EmailFrame.aspx");
			string row = SearchAndEmailQueueTests.Row(list, email);
			Assert.True(row != null, "no row of e-mail " + email);
			Assert.Contains(sender, row);
			Assert.Contains(subject, row);

			string preview = web.Get("IncidentManagementDesktop/EmailPreviewFrame.aspx?PrimaryKey=" + email);
			Assert.Contains(subject, preview);
			Assert.Contains("The printer jams.", preview);
		}

		// My profile opens the user editor on the logged user's own record: a preference changed there (no e-mails) is
		// stored, and the next page, the user's preview, shows it.
		[Fact]
		public void UserProfileSavesAChangedPreferenceThatTheNextPageShows()
		{
			WebSession own = WebSession.LoggedIn(data.Tag + "admin", "secret1");
			string profile = HttpUtility.HtmlDecode(own.Get("IncidentManagementDesktop/UserProfileFrame.aspx"));
			string path = Regex.Match(profile, "window\\.open\\('/(AdministrationDesktop/UserEdit\\.aspx\\?PrimaryKey=" + data.Administrator + "&[^']*)'").Groups[1].Value;
			Assert.NotEqual("", path);
			string page = own.Get(path);
			Assert.True(SendMails(page));
			own.Post(path, page, "GPE$GT$MT", "0", WebSession.Fields(page, "SendMailsCheckBox", null));

			Assert.False((bool)WebSession.Scalar("SELECT ReceiveEmails FROM Users WHERE UserID = @id", "@id", data.Administrator));
			Assert.False(SendMails(own.Get("IncidentManagementDesktop/UsersPreviewFrame.aspx?PrimaryKey=" + data.Administrator)));
		}

		// Whether a page's "receive e-mails" check box is checked.
		static bool SendMails(string page)
		{
			Match box = Regex.Match(page, "<input[^>]*id=\"[^\"]*SendMailsCheckBox\"[^>]*>");
			Assert.True(box.Success, "no SendMailsCheckBox");
			return box.Value.Contains("checked");
		}

		// Each tab of the left menu loads its frame (the frame's own control in it).
		[Fact]
		public void EachTabOfTheLeftMenuOpensItsFrame()
		{
			Dictionary<string, string> controls = new Dictionary<string, string>();
			controls["HomeFrame.aspx"] = "class=\"psHome\"";
			controls["UserProfileFrame.aspx"] = "UserEdit.aspx?PrimaryKey=2&amp;";
			controls["UsersFrame.aspx"] = "UsersPreviewFrame.aspx";
			controls["EmailFrame.aspx"] = "EmailsDataGridBase";
			controls["WorkOrdersFrame.aspx"] = "WorkOrderPreviewFrame.aspx";
			controls["MyWorkOrdersFrame.aspx"] = "WorkOrderPreviewFrame.aspx";
			string menu = web.Get("IncidentManagementDesktop/DesktopLeftMenu.aspx");
			MatchCollection tabs = Regex.Matches(menu, "tabid=\"(\\w+)\"");
			Assert.Equal(14, tabs.Count);
			List<string> frames = new List<string>();
			foreach (Match tab in tabs)
			{
				string frame = Regex.Match(menu, "\\b" + tab.Groups[1].Value + ": \"(\\w+\\.aspx)\"").Groups[1].Value;
				Assert.DoesNotContain(frame, frames);
				frames.Add(frame);
				Assert.Contains(controls.ContainsKey(frame) ? controls[frame] : "GeneralTreeViewBaseControl", web.Get("IncidentManagementDesktop/" + frame));
			}
		}

		// The node at an index path ("0.2") of the page's tree whose text begins with text.
		static string Node(string page, string text)
		{
			Match match = Regex.Match(page, "__doPostBack\\(&#39;[^&]*GeneralTreeViewBaseControl&#39;,&#39;([0-9.]+)&#39;\\)\"[^>]*>" + Regex.Escape(text));
			Assert.True(match.Success, "no node " + text);
			return match.Groups[1].Value;
		}

		// The count a node shows after its name: "Name (2)", or only "Name" for none.
		static int Count(string page, string node)
		{
			Match match = Regex.Match(page, "GeneralTreeViewBaseControl&#39;,&#39;" + Regex.Escape(node) + "&#39;\\)\"[^>]*>[^<]*?(?: \\((\\d+)\\))?<");
			Assert.True(match.Success, "no node " + node);
			return match.Groups[1].Success ? int.Parse(match.Groups[1].Value) : 0;
		}

		// The event target of the page's tree.
		internal static string Tree(string page)
		{
			return Regex.Match(page, "__doPostBack\\(&#39;([^&]*GeneralTreeViewBaseControl)&#39;").Groups[1].Value;
		}
	}
}
