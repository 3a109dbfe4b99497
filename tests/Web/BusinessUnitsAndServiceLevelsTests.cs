using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.Tests.Business;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The business layer (002) in a domain configured with the web application's database: it makes the
	/// users and incidents these tests need, as the business tests do.
	/// </summary>
	public class WebBusinessDomain : BusinessDomain
	{
		public WebBusinessDomain() : base(WebSession.Setting("RENRIDOR_DB_NAME", "RenridorHelpDesk"))
		{
		}
	}

	/// <summary>
	/// The administration desktop's business units, services, service levels and SLAs over HTTP through their
	/// pages and popups as a browser posts them, logged in as the administrator.
	/// </summary>
	public class BusinessUnitsAndServiceLevelsTests : IClassFixture<WebBusinessDomain>
	{
		private readonly WebSession _web = WebSession.Administrator();
		private readonly string _stamp = DateTime.Now.Ticks.ToString("x");
		private readonly WebBusinessDomain _business;

		public BusinessUnitsAndServiceLevelsTests(WebBusinessDomain business)
		{
			_business = business;
		}

		[Fact]
		public void BusinessUnitWithAChildUnitAndMembersIsStoredShownAgainAndLosesARemovedMember()
		{
			_business.Run(new ServiceUsers { Names = new string[] { "ada" + _stamp, "bob" + _stamp } }.Create);
			string parent = "Parent " + _stamp;
			const string path = "AdministrationDesktop/BusinessUnitEdit.aspx?PrimaryKey=0";
			string page = _web.Get(path);
			page = _web.AddThroughPopup(path, page, "GroupFindMembers", ((long)GroupEntityEnum.ServiceUsers).ToString(), _stamp, "ada" + _stamp, "bob" + _stamp);
			page = _web.Post(path, page, "GPE$GM$MM", "Save", WebSession.Fields(page, "BusinessUnitNameTextBox", parent, "CityTextBox", "Springfield", "ActiveCheckbox", "on"));
			long parentID = Id("SELECT BusinessUnitID FROM BusinessUnit WHERE BusinessUnitName = @Name", parent);
			Assert.Equal(2, WebSession.Query("SELECT UserID FROM User_BusinessUnit WHERE BusinessUnitID = @ID", "@ID", parentID).Rows.Count);

			// the child names its parent through the finder of one business unit
			string child = "Child " + _stamp;
			page = _web.Get(path);
			page = _web.Pick(path, page, "ParentBusinessUnitFindSingleEntity", parent, parentID);
			_web.Post(path, page, "GPE$GM$MM", "Save", WebSession.Fields(page, "BusinessUnitNameTextBox", child));
			Assert.Equal(parentID, Id("SELECT ParentBusinessUnitID FROM BusinessUnit WHERE BusinessUnitName = @Name", child));

			Assert.Matches(">" + child + "</span></div></td><td[^>]*><div[^>]*><span[^>]*>" + parent + "<", _web.Get("AdministrationDesktop/BusinessUnitFrame.aspx"));
			string edit = "AdministrationDesktop/BusinessUnitEdit.aspx?PrimaryKey=" + parentID;
			page = _web.Get(edit);
			Assert.Contains("value=\"" + parent + "\"", page);
			Assert.Contains("value=\"Springfield\"", page);
			Assert.Contains(">" + child + "<", page);
			Assert.Contains(">ada" + _stamp + "<", page);

			// a member ticked and removed, then the unit saved
			string row = Regex.Match(page, "name=\"([^\"]*MembersDataGridBase[^\"]*SelectCheckBox)\"[^>]*></td><td[^>]*>(<[^>]*>)*Test(<[^>]*>)*</td><td[^>]*>(<[^>]*>)*bob" + _stamp + "<").Groups[1].Value;
			Assert.NotEqual("", row);
			page = _web.Post(edit, page, Toolbar(page, "MembersDataGridBase"), "1", WebSession.Fields(page, row, "on"));
			Assert.DoesNotContain(">bob" + _stamp + "<", page);
			_web.Post(edit, page, "GPE$GM$MM", "Save", null);
			Assert.Equal("ada" + _stamp, WebSession.Scalar("SELECT Users.UserName FROM User_BusinessUnit INNER JOIN Users ON Users.UserID = User_BusinessUnit.UserID WHERE BusinessUnitID = @ID", "@ID", parentID));
		}

		[Fact]
		public void ServiceLevelWithOperatingTimesNotificationsAndEscalationIsStoredAndShownAgain()
		{
			string name = "Office hours " + _stamp;
			const string path = "AdministrationDesktop/ServiceLevelEdit.aspx?PrimaryKey=0";
			Assert.Contains("../AdministrationDesktop/ServiceLevelEdit.aspx?PrimaryKey=0", WebUtility.HtmlDecode(_web.Get("AdministrationDesktop/SLMFrame.aspx")));
			string page = _web.Get(path);
			DateTime blocked;
			page = ChooseBlockedDate(path, page, out blocked);
			// Monday 7:30 to 18:00 and Saturday 9:00 to 12:00 worked; the creation notified to the incident's user, a
			// close to its assignee; Planning escalated after 2:15 with a mail to the assigned group
			page = _web.Post(path, page, "GPE$GM$MM", "Save", WebSession.Fields(page, "NameTextBox", name, "DescriptionTextBox", "Weekdays",
				"BeginHourTextBox1", "7", "BeginMinuteTextBox1", "30", "EndHourTextBox1", "18", "ActivateCheckbox1", "on",
				"BeginHourTextBox6", "9", "EndHourTextBox6", "12", "ActivateCheckbox6", "on",
				"IncidentCreatedListBox", ((long)UsersToNotifyEnum.IncidentOwner).ToString(),
				"IncidentStatusNotificationStates", "9," + (long)UsersToNotifyEnum.CurrentAssignee,
				"PriorityRepeater$ctl00$HoursTextBox", "2", "PriorityRepeater$ctl00$MinutesTextBox", "15",
				"PriorityRepeater$ctl00$UsersListBox", ((long)UsersToNotifyEnum.MembersOfCurrentGroup).ToString()));
			long id = Id("SELECT ServiceLevelID FROM ServiceLevel WHERE ServiceLevelName = @Name", name);

			DataTable hours = WebSession.Query("SELECT WeekDay, StartTime, EndTime, Active FROM WorkingHour WHERE ServiceLevelID = @ID ORDER BY WeekDay", "@ID", id);
			Assert.Equal(7, hours.Rows.Count);
			Assert.Equal(new TimeSpan(7, 30, 0), ((DateTime)hours.Rows[0]["StartTime"]).TimeOfDay);
			Assert.Equal(new TimeSpan(18, 0, 0), ((DateTime)hours.Rows[0]["EndTime"]).TimeOfDay);
			Assert.True((bool)hours.Rows[0]["Active"]);
			Assert.False((bool)hours.Rows[1]["Active"]);
			Assert.True((bool)hours.Rows[5]["Active"]);
			Assert.Equal(blocked, ((DateTime)WebSession.Scalar("SELECT BlockedDate FROM BlockedDate WHERE ServiceLevelID = @ID", "@ID", id)).Date);
			Assert.Equal("1:1,9:2", WebSession.Rows("SELECT NotificationRuleID, UserToNotifyID FROM ServiceLevel_NotificationRule_UserToNotify WHERE ServiceLevelID = @ID ORDER BY NotificationRuleID", "@ID", id));
			Assert.Equal("1:4:2:15,2::0:0,3::0:0,4::0:0,5::0:0", WebSession.Rows("SELECT PriorityID, UserToNotifyID, HourValue, MinuteValue FROM ServiceLevel_PriorityEscalationTime WHERE ServiceLevelID = @ID ORDER BY PriorityID", "@ID", id));

			page = _web.Get("AdministrationDesktop/ServiceLevelEdit.aspx?PrimaryKey=" + id);
			Assert.Contains("value=\"" + name + "\"", page);
			Assert.Equal("7", WebSession.Form(page)[WebSession.Name(page, "BeginHourTextBox1")]);
			Assert.Equal("30", WebSession.Form(page)[WebSession.Name(page, "BeginMinuteTextBox1")]);
			Assert.Contains("on", WebSession.Form(page).GetValues(WebSession.Name(page, "ActivateCheckbox6")));
			Assert.Contains(blocked.ToShortDateString(), Regex.Match(page, "<select[^>]*BlockedListBox.*?</select>", RegexOptions.Singleline).Value);
			Assert.Equal("1", WebSession.Form(page)[WebSession.Name(page, "IncidentCreatedListBox")]);
			Assert.Equal("9,2", WebSession.Form(page)["IncidentStatusNotificationStates"]);
			Assert.Equal("2", WebSession.Form(page)[WebSession.Name(page, "PriorityRepeater$ctl00$HoursTextBox")]);
			Assert.Equal("15", WebSession.Form(page)[WebSession.Name(page, "PriorityRepeater$ctl00$MinutesTextBox")]);
			Assert.Equal("4", WebSession.Form(page)[WebSession.Name(page, "PriorityRepeater$ctl00$UsersListBox")]);
		}

		[Fact]
		public void SlaGivesTheUnitsIncidentsOfItsServiceItsLevelWhichEscalatesThemAndLosesARemovedUnit()
		{
			// a service, a service level worked around the clock that lets an incident stay one hour at Planning and
			// eight at each next priority, and a business unit
			string serviceName = "Printing " + _stamp;
			string page = _web.Get("AdministrationDesktop/ServiceEdit.aspx?PrimaryKey=0");
			_web.Post("AdministrationDesktop/ServiceEdit.aspx?PrimaryKey=0", page, "GPE$GM$MM", "Save", WebSession.Fields(page, "NameTextBox", serviceName, "DescriptionTextBox", "Printers"));
			long serviceID = Id("SELECT ServiceID FROM Service WHERE ServiceName = @Name", serviceName);

			string levelName = "Around the clock " + _stamp;
			string level = "AdministrationDesktop/ServiceLevelEdit.aspx?PrimaryKey=0";
			page = _web.Get(level);
			NameValueCollection fields = WebSession.Fields(page, "NameTextBox", levelName, "PriorityRepeater$ctl00$HoursTextBox", "1");
			for (int day = 1; day <= 7; day++)
			{
				fields.Add(WebSession.Fields(page, "BeginHourTextBox" + day, "0", "BeginMinuteTextBox" + day, "0", "EndHourTextBox" + day, "23", "EndMinuteTextBox" + day, "59", "ActivateCheckbox" + day, "on"));
			}
			for (int priority = 1; priority <= 3; priority++)
			{
				fields.Add(WebSession.Fields(page, "PriorityRepeater$ctl0" + priority + "$HoursTextBox", "8"));
			}
			_web.Post(level, page, "GPE$GM$MM", "Save", fields);
			long levelID = Id("SELECT ServiceLevelID FROM ServiceLevel WHERE ServiceLevelName = @Name", levelName);

			string unit = "Print room " + _stamp;
			page = _web.Get("AdministrationDesktop/BusinessUnitEdit.aspx?PrimaryKey=0");
			_web.Post("AdministrationDesktop/BusinessUnitEdit.aspx?PrimaryKey=0", page, "GPE$GM$MM", "Save", WebSession.Fields(page, "BusinessUnitNameTextBox", unit));
			long unitID = Id("SELECT BusinessUnitID FROM BusinessUnit WHERE BusinessUnitName = @Name", unit);

			// the SLA joins them; the service's SLA tab and the SLA tab of the desktop list it
			string slaName = "Printing for the print room " + _stamp;
			const string sla = "AdministrationDesktop/SLAEdit.aspx?PrimaryKey=0";
			page = _web.Get(sla);
			page = _web.AddThroughPopup(sla, page, "SLAFindBusinessUnits", null, _stamp, unit);
			_web.Post(sla, page, "GPE$GM$MM", "Save", WebSession.Fields(page, "NameTextBox", slaName, "ServiceDropdownlist", serviceID.ToString(),
				"ServiceLevelDropdownlist", levelID.ToString()));
			long slaID = Id("SELECT SLAID FROM SLA WHERE SLAName = @Name AND ServiceID = @Service AND ServiceLevelID = @Level", slaName, "@Service", serviceID, "@Level", levelID);
			Assert.Equal(unitID, Convert.ToInt64(WebSession.Scalar("SELECT BusinessUnitID FROM SLA_BusinessUnit WHERE SLAID = @ID", "@ID", slaID)));
			Assert.Contains(">" + slaName + "<", _web.Get("AdministrationDesktop/ServiceEdit.aspx?PrimaryKey=" + serviceID));
			Assert.Contains(">" + slaName + "<", _web.Get("AdministrationDesktop/SLMFrame.aspx"));

			// an incident of the unit and the service made through the business layer gets the SLA's level
			string title = "Jammed " + _stamp;
			_business.Run(new UnitIncident { Title = title, BusinessUnitID = unitID, ServiceID = serviceID, ServiceLevelID = levelID, SLAID = slaID }.Create);
			long incidentID = Id("SELECT IncidentID FROM Incident WHERE Title = @Name", title);

			// two hours later (its history moved back) the level is saved again: its incidents are looked at again, this
			// one is raised from Planning to Low and its next check is scheduled
			DateTime before = DateTime.Now.AddHours(-2);
			WebSession.Query("UPDATE IncidentHistory SET CreatedOn = @Before, ModifiedOn = @Before WHERE IncidentID = @ID", "@Before", before, "@ID", incidentID);
			// another one waited from a minute after it was made until a minute ago, which does not count: it stays at Planning
			string waited = "Waited " + _stamp;
			_business.Run(new UnitIncident { Title = waited, BusinessUnitID = unitID, ServiceID = serviceID, ServiceLevelID = levelID, SLAID = slaID }.Create);
			long waitedID = Id("SELECT IncidentID FROM Incident WHERE Title = @Name", waited);
			WebSession.Query("UPDATE IncidentHistory SET CreatedOn = @Before, ModifiedOn = @Before WHERE IncidentID = @ID", "@Before", before, "@ID", waitedID);
			const string entry = "INSERT INTO IncidentHistory (IncidentID, CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, CreatedOn, ModifiedOn)"
				+ " SELECT TOP 1 IncidentID, CreatedBy, Title, ServiceUserID, @Status, PriorityID, GroupID, @At, @At FROM IncidentHistory WHERE IncidentID = @ID";
			WebSession.Query(entry, "@ID", waitedID, "@Status", (long)IncidentStatusEnum.Waiting, "@At", before.AddMinutes(1));
			WebSession.Query(entry, "@ID", waitedID, "@Status", (long)IncidentStatusEnum.InProgress, "@At", DateTime.Now.AddMinutes(-1));
			WebSession.Query("UPDATE Incident SET IncidentStatusID = @Status WHERE IncidentID = @ID", "@Status", (long)IncidentStatusEnum.InProgress, "@ID", waitedID);
			level = "AdministrationDesktop/ServiceLevelEdit.aspx?PrimaryKey=" + levelID;
			page = _web.Get(level);
			_web.Post(level, page, "GPE$GM$MM", "Save", null);
			Assert.Equal((long)PriorityEnum.Low, Convert.ToInt64(WebSession.Scalar("SELECT PriorityID FROM Incident WHERE IncidentID = @ID", "@ID", incidentID)));
			Assert.Equal((long)PriorityEnum.Planning, Convert.ToInt64(WebSession.Scalar("SELECT PriorityID FROM Incident WHERE IncidentID = @ID", "@ID", waitedID)));
			Assert.Equal(1, WebSession.Query("SELECT IncidentHistoryID FROM IncidentHistory WHERE IncidentID = @ID AND PriorityID = @Low", "@ID", incidentID, "@Low", (long)PriorityEnum.Low).Rows.Count);
			Assert.NotNull(WebSession.Scalar("SELECT ScheduleID FROM Schedule WHERE ScheduleEntityID = @ID", "@ID", incidentID));

			// the unit removed from the SLA on its business units tab
			string edit = "AdministrationDesktop/SLAEdit.aspx?PrimaryKey=" + slaID;
			page = _web.Get(edit);
			Assert.Contains("value=\"" + slaName + "\"", page);
			string row = Regex.Match(page, "name=\"([^\"]*MembersDataGridBase[^\"]*SelectCheckBox)\"[^>]*></td>(<td[^>]*>(<[^>]*>)*[^<]*(<[^>]*>)*</td>)?<td[^>]*>(<[^>]*>)*" + unit + "<").Groups[1].Value;
			Assert.NotEqual("", row);
			page = _web.Post(edit, page, Toolbar(page, "MembersDataGridBase"), "1", WebSession.Fields(page, row, "on"));
			_web.Post(edit, page, "GPE$GM$MM", "Save", null);
			Assert.Null(WebSession.Scalar("SELECT BusinessUnitID FROM SLA_BusinessUnit WHERE SLAID = @ID", "@ID", slaID));
		}

		[Fact]
		public void RequiredFieldLeftEmptyGivesThePagesMessageAndStoresNothing()
		{
			const string path = "AdministrationDesktop/ServiceLevelEdit.aspx?PrimaryKey=0";
			string page = _web.Get(path);
			page = _web.Post(path, page, "GPE$GM$MM", "Save", WebSession.Fields(page, "NameTextBox", "No hours " + _stamp, "BeginHourTextBox3", ""));
			Assert.Contains("Please enter valid working hours (hh:mm) for each day.", HttpUtility.UrlDecode(page));
			Assert.Null(WebSession.Scalar("SELECT ServiceLevelID FROM ServiceLevel WHERE ServiceLevelName = @Name", "@Name", "No hours " + _stamp));

			page = _web.Get(path);
			page = _web.Post(path, page, "GPE$GM$MM", "Save", WebSession.Fields(page, "NameTextBox", "No limit " + _stamp, "PriorityRepeater$ctl02$MinutesTextBox", ""));
			Assert.Contains("Please enter valid time limits (hours and minutes) for each priority.", HttpUtility.UrlDecode(page));
			Assert.Null(WebSession.Scalar("SELECT ServiceLevelID FROM ServiceLevel WHERE ServiceLevelName = @Name", "@Name", "No limit " + _stamp));
		}

		/// <summary>
		/// Service users (first name Test, the user name as last name) in the group Service Users, made through the
		/// business layer.
		/// </summary>
		[Serializable]
		class ServiceUsers
		{
			public string[] Names;

			public void Create()
			{
				IBusinessService service = BusinessTestHost.LoggedInAdministrator();
				foreach (string name in Names)
				{
					BusinessTestHost.NewUser(service, name, "secret1", name + "@renridor.test");
				}
			}
		}

		/// <summary>
		/// A new Planning incident of the administrator for a business unit and a service, made through the business
		/// layer without a service level; read back, it has the level and the SLA expected.
		/// </summary>
		[Serializable]
		class UnitIncident
		{
			public string Title;
			public long BusinessUnitID, ServiceID, ServiceLevelID, SLAID;

			public void Create()
			{
				IBusinessService service = BusinessTestHost.LoggedInAdministrator();
				IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
				IncidentEntity incident = (IncidentEntity)manager.CreateEmptyEntity();
				incident.AddIncidentRow(0, 2, "", Title, 2, "", (long)IncidentStatusEnum.New, "", (long)PriorityEnum.Planning, "",
					(long)GroupEntityEnum.SupportRepresent, "", 0, "", 0, "", 0, "", 0, "", 0, "", BusinessUnitID, "", ServiceID, "", 0, "",
					"It jams.", "", "", DateTime.Now, DateTime.Now);
				((IncidentHistoryEntity)incident.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory))
					.AddIncidentHistoryRow(0, 0, 2, Title, 2, (long)IncidentStatusEnum.New, (long)PriorityEnum.Planning, (long)GroupEntityEnum.SupportRepresent,
						0, 0, 0, 0, 0, BusinessUnitID, ServiceID, 0, "It jams.", "");
				ArrayList ids = manager.CreateEntity(incident);
				Assert.True(1 == ids.Count, manager.GetLastError().ToString());

				IncidentDataSet.IncidentRow row = ((IncidentEntity)manager.FindEntity(ids)).Incident[0];
				Assert.Equal(ServiceLevelID, row.ServiceLevelID);
				Assert.Equal(SLAID, row.SLAID);
			}
		}

		/// <summary>
		/// The operating time tab's choose button: the date popup it opens, the last day its calendar shows chosen, OK;
		/// then the button's postback, which lists the day as blocked. The opener's page is returned and the day given.
		/// </summary>
		private string ChooseBlockedDate(string path, string page, out DateTime date)
		{
			string url = WebUtility.HtmlDecode(Regex.Match(page, "showModalDialog\\(&#39;/(CommonDialogs/ChooseDatePopup\\.aspx\\?.*?)&#39;").Groups[1].Value);
			string popupPage = _web.Get(url);
			int day = 0;
			foreach (Match link in Regex.Matches(popupPage, "__doPostBack\\('DateCalendar','(\\d+)'\\)"))
			{
				day = Math.Max(day, int.Parse(link.Groups[1].Value));
			}
			date = new DateTime(2000, 1, 1).AddDays(day);
			popupPage = _web.Post(url, popupPage, "DateCalendar", day.ToString(), null);
			_web.Post(url, popupPage, null, null, WebSession.Fields(popupPage, "OkButton", "OK"));
			return _web.Post(path, page, null, null, WebSession.Fields(page, "ChooseBlockedButton", "Choose"));
		}

		/// <summary>
		/// The event target of the grid toolbar beside the grid named grid (its Add and Remove buttons post it back
		/// with 0 and 1).
		/// </summary>
		private static string Toolbar(string page, string grid)
		{
			string owner = Regex.Match(page, "name=\"([^\"]*)\\$" + grid + "\\$").Groups[1].Value;
			return owner + "$GGT$MT";
		}

		/// <summary>
		/// The id in the first column of the one row of a query whose first parameter, @Name, is name (then name,
		/// value pairs).
		/// </summary>
		private static long Id(string sql, string name, params object[] parameters)
		{
			object[] all = new object[parameters.Length + 2];
			all[0] = "@Name";
			all[1] = name;
			parameters.CopyTo(all, 2);
			DataTable table = WebSession.Query(sql, all);
			Assert.True(1 == table.Rows.Count, sql + " " + name + ": " + table.Rows.Count + " rows");
			return Convert.ToInt64(table.Rows[0][0]);
		}
	}
}
