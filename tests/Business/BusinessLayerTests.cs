/*
 * Tests of the service desk business layer run each case inside the business application domain.
 * Each xUnit fact passes a static method to BusinessDomain.Run, so the delegate carries no
 * instance across the domain boundary. Sessions come from BusinessTestHost, which installs a new
 * in-memory persistence provider before it creates a business service. Several tests change
 * options in the shared database and restore them in finally blocks, and the Business collection
 * keeps these tests from running in parallel. The helpers at the end build incidents with their
 * first history row, a round-the-clock service level, and history lookups by incident ID.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Xml;
using JaltaZo;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.BusinessProcesses.BusinessComponent;
using Renridor.ServiceDesk.BusinessProcesses.BusinessWorkFlow;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Business
{
	// Through the business layer (002) against the seeded database, behind the SQL Server stand-in.
	[Collection("Business")]
	public class BusinessLayerTests
	{
		/// <summary>
		/// xUnit supplies this through BusinessCollection's collection fixture, so every test in
		/// the collection shares one domain and one database.
		/// </summary>
		readonly BusinessDomain business;

		public BusinessLayerTests(BusinessDomain business)
		{
			this.business = business;
		}

		[Fact]
		public void AdministratorLogsInAndAWrongPasswordIsRefused()
		{
			business.Run(AdministratorLogsInAndAWrongPasswordIsRefusedIn);
		}

		static void AdministratorLogsInAndAWrongPasswordIsRefusedIn()
		{
			// NewSession replaces the provider before creating the service, so nobody is logged in
			// to this manager yet.
			IIdentificationManager identification = BusinessTestHost.NewSession().GetIdentificationManager();
			// The right name with an altered password must be refused, and the refusal must leave
			// nobody logged in, as the next assertion checks.
			Assert.Equal(LogInResult.WrongUserNameOrPassword, identification.LogIn("", BusinessTestHost.AdministratorName, "wrong" + BusinessTestHost.AdministratorPassword, false));
			Assert.False(identification.IsUserLogged);

			// The same manager accepts the right password afterwards, so a failed attempt does not
			// block a later one.
			Assert.Equal(LogInResult.Success, identification.LogIn("", BusinessTestHost.AdministratorName, BusinessTestHost.AdministratorPassword, false));
			// The seeded administrator has user ID 2, the same ID the incident helpers pass as
			// service user.
			Assert.Equal(2L, identification.LoggedUserID);
		}

		[Fact]
		public void UserWhoIsNotAnAdministratorIsRefusedByTheLicenceCheck()
		{
			business.Run(UserWhoIsNotAnAdministratorIsRefusedByTheLicenceCheckIn);
		}

		static void UserWhoIsNotAnAdministratorIsRefusedByTheLicenceCheckIn()
		{
			string userName = BusinessTestHost.Unique("user");
			// NewUser asserts that exactly one key came back, so the user exists before the login
			// below.
			BusinessTestHost.NewUser(BusinessTestHost.LoggedInAdministrator(), userName, "secret1", userName + "@example.org");

			// The placeholder public key lets no licence key in, so the stored licence data does not verify.
			IIdentificationManager identification = BusinessTestHost.NewSession().GetIdentificationManager();
			// The credentials are right, so this result shows the licence check refused the login,
			// not the password check.
			Assert.Equal(LogInResult.InvalidLicenseData, identification.LogIn("", userName, "secret1", false));
			Assert.False(identification.IsUserLogged);
		}

		[Fact]
		public void AdministratorHasTheAdministratorPermissions()
		{
			business.Run(AdministratorHasTheAdministratorPermissionsIn);
		}

		static void AdministratorHasTheAdministratorPermissionsIn()
		{
			IBusinessService service = BusinessTestHost.LoggedInAdministrator();
			// Permissions are read from the user that this session's identification manager holds
			// after the login.
			Permissions permissions = new Permissions(service.GetIdentificationManager().LoggedUser);

			Assert.Equal(UserEntityEnum.Administrator, permissions.GetUserType());
			Assert.True(permissions.Get(ItemsEnum.AdministratorDesktop).Read);
			Assert.True(permissions.Get(ItemsEnum.Incident).Create);
		}

		[Fact]
		public void DelegatedAdministratorCannotGiveAdministratorRights()
		{
			business.Run(DelegatedAdministratorCannotGiveAdministratorRightsIn);
		}

		static void DelegatedAdministratorCannotGiveAdministratorRightsIn()
		{
			// A role that opens the reports desktop, not the administrator desktop, makes its users
			// delegated administrators.
			long roleID = ReportContainerTests.Insert("INSERT INTO Role (RoleName) VALUES (@p0)", BusinessTestHost.Unique("Delegated "));
			// The parameters @p0 and @p1 take the arguments in order, and only Read is granted, on
			// the reports desktop alone.
			ReportContainerTests.Insert("INSERT INTO Permission (RoleID, ItemID, PermissionRead) VALUES (@p0, @p1, 1)", roleID, (long)ItemsEnum.ReportsDesktop);
			string userName = BusinessTestHost.Unique("delegated");
			// The administrator's user manager saves the user, and one key back means the save was
			// accepted.
			Assert.Single(BusinessTestHost.CreateUser(BusinessTestHost.LoggedInAdministrator().CreateEntityManager(EntityManagerEnum.UserEntityManager), userName, "secret1", userName + "@example.org", roleID));

			// Logged in without sessions, as the scheduler is: no licence count is kept then.
			BusinessFactory.PersistenceProvider = null;
			// With a null provider, later CreateService calls in this test also run without
			// sessions until NewSession sets a provider again.
			IIdentificationManager identification = BusinessFactory.CreateService().GetIdentificationManager();
			Assert.Equal(LogInResult.Success, identification.LogIn("", userName, "secret1", false));
			try
			{
				// A user whose role reads the reports desktop is classed as Support, not
				// Administrator.
				Assert.Equal(UserEntityEnum.Support, new Permissions(identification.LoggedUser).GetUserType());
				// The assertions below hold only if this second service acts for the user logged
				// in above. An administrator would be allowed to create the second user.
				IEntityManager manager = BusinessFactory.CreateService().CreateEntityManager(EntityManagerEnum.UserEntityManager);
				string helper = BusinessTestHost.Unique("helper");
				Assert.Single(BusinessTestHost.CreateUser(manager, helper, "secret1", helper + "@example.org", (long)RoleEntityEnum.ServiceUser));
				string boss = BusinessTestHost.Unique("boss");
				// An empty key list means the manager refused the save, so a delegated
				// administrator cannot hand out the Administrator role.
				Assert.Empty(BusinessTestHost.CreateUser(manager, boss, "secret1", boss + "@example.org", (long)RoleEntityEnum.Administrator));
			}
			finally
			{
				// This runs in finally, so the sessionless login ends even when an assertion
				// fails.
				identification.LogOut();
			}
		}

		[Fact]
		public void UserIsSavedWhileNobodyIsLoggedIn()
		{
			business.Run(UserIsSavedWhileNobodyIsLoggedInIn);
		}

		static void UserIsSavedWhileNobodyIsLoggedInIn()
		{
			string userName = BusinessTestHost.Unique("nobody");
			// The session has nobody logged in, and NewUser still asserts that one key came back.
			BusinessTestHost.NewUser(BusinessTestHost.NewSession(), userName, "secret1", userName + "@example.org");
		}

		[Fact]
		public void UsersExportedToATextFileAreImportedAgainWithTheirNotes()
		{
			business.Run(UsersExportedToATextFileAreImportedAgainWithTheirNotesIn);
		}

		static void UsersExportedToATextFileAreImportedAgainWithTheirNotesIn()
		{
			IEntityManager manager = BusinessTestHost.LoggedInAdministrator().CreateEntityManager(EntityManagerEnum.UserEntityManager);
			long groupID = ReportContainerTests.Insert("INSERT INTO Groups (GroupName) VALUES (@p0)", BusinessTestHost.Unique("Export "));
			string userName = BusinessTestHost.Unique("export");
			// The notes hold a quote, a tab and a newline, which a tab-separated file must carry
			// without breaking its fields or rows.
			const string notes = "Call \"Ann\"\tafter 5\nor 6";
			UserEntity user = (UserEntity)manager.CreateEmptyEntity();
			// The notes go in as the 20th argument of this positional row.
			user.AddUsersRow(0, "Test", userName, "", "", "", userName + "@example.org", "", "", "", "", "", "", 0, "", "", "", "", "", notes, "", "", "",
				"secret1", userName, "", 0, "", "", false, true);
			user.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member).Add((long)RoleEntityEnum.ServiceUser);
			user.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member).Add(groupID);
			// The group is new, so the export below holds only this user.
			Assert.Single(manager.CreateEntity(user));

			// Only UserName and Notes are mapped, each to a column of the same name.
			const string translation = "<translation><translate from=\"UserName\" to=\"UserName\"/><translate from=\"Notes\" to=\"Notes\"/></translation>";
			MemoryStream file = new MemoryStream();
			new TextFileUsersExporter(file, translation).ExportInto(groupID);
			// Imported again under another name, as another help desk takes it.
			byte[] copy = Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(file.ToArray()).Replace(userName, "copy" + userName));
			using (TextFileUsersExporter importer = new TextFileUsersExporter(new MemoryStream(copy), translation))
			{
				// The tab is the field separator. Imported users join the same group with the
				// ServiceUser role.
				importer.ImportInto("\t", groupID, (long)RoleEntityEnum.ServiceUser);
				// The importer reports problems through GetLastError instead of throwing, so an
				// empty message list means every row went in.
				Assert.Empty(importer.GetLastError().Messages);
			}
			UserEntity key = (UserEntity)manager.CreateEmptyEntity();
			// FindEntity compares the key row only in the columns the mask row marks. Here that is
			// the user name.
			key.AddUsersRow("copy" + userName, "", false);
			UserEntity mask = (UserEntity)manager.CreateEmptyEntity();
			mask.AddUsersRow("true", "", false);
			UserEntity imported = (UserEntity)manager.FindEntity(new FindEntityData(key, mask));
			Assert.Equal(1, imported.Users.Count);
			// Exact equality shows that the quote, tab and newline survived export and import.
			Assert.Equal(notes, imported.Users[0].Notes);
		}

		[Fact]
		public void IncidentCreatedThroughItsManagerGetsItsHistoryAndItsNotification()
		{
			business.Run(IncidentCreatedThroughItsManagerGetsItsHistoryAndItsNotificationIn);
		}

		static void IncidentCreatedThroughItsManagerGetsItsHistoryAndItsNotificationIn()
		{
			IBusinessService service = BusinessTestHost.LoggedInAdministrator();
			string userName = BusinessTestHost.Unique("owner");
			// The owner has an address of its own, so the recipient in the captured mail
			// identifies who was notified.
			long ownerID = BusinessTestHost.NewUser(service, userName, "secret1", userName + "@example.org");

			// The incident owner of the default service level is told of new incidents.
			IEntityManager ruleManager = service.CreateEntityManager(EntityManagerEnum.ServiceLevelNotificationRuleUserEntityManager);
			ServiceLevelNotificationRuleUserEntity rule = (ServiceLevelNotificationRuleUserEntity)ruleManager.CreateEmptyEntity();
			// This rule notifies the incident owner when an incident is created on the default
			// service level.
			rule.AddServiceLevel_NotificationRule_UserToNotifyRow(0, (long)NotificationRuleEntityEnum.IncidentCreated, "",
				(long)ServiceLevelEntityEnum.DefaultServiceLevel, "", (long)UsersToNotifyEnum.IncidentOwner, "");
			// The keys are kept so the rule can be deleted in the finally block.
			ArrayList ruleIDs = ruleManager.CreateEntity(rule);

			using (SmtpSink smtp = new SmtpSink())
			{
				// SetOption returns the former value. The three options point outgoing mail at the
				// sink's loopback port and enable sending.
				string server = BusinessTestHost.SetOption(service, OptionsEntityEnum.OutgoingEmailServer, "127.0.0.1");
				string port = BusinessTestHost.SetOption(service, OptionsEntityEnum.OutgoingEmailServerPortNumber, smtp.Port.ToString());
				string sending = BusinessTestHost.SetOption(service, OptionsEntityEnum.EnableSendingEmails, "true");
				long incidentID;
				try
				{
					// The new user is passed as service user, so the notification goes to that
					// user.
					incidentID = CreateIncident(service, ownerID, "Printer on fire", (long)ServiceLevelEntityEnum.DefaultServiceLevel, PriorityEnum.Medium, DateTime.Now);
				}
				finally
				{
					// The options live in the shared database, so they are restored, in reverse
					// order, even when creation throws.
					BusinessTestHost.SetOption(service, OptionsEntityEnum.EnableSendingEmails, sending);
					BusinessTestHost.SetOption(service, OptionsEntityEnum.OutgoingEmailServerPortNumber, port);
					BusinessTestHost.SetOption(service, OptionsEntityEnum.OutgoingEmailServer, server);
					ruleManager.DeleteEntity(ruleIDs);
				}

				IncidentHistoryEntity history = FindHistory(service, incidentID);
				// Only the history row that CreateIncident adds is expected, because the default
				// service level escalates nothing.
				Assert.Equal(1, history.IncidentHistory.Count);
				Assert.Equal("Printer on fire", history.IncidentHistory[0].Title);

				// The sink stores a message before it answers 250 to DATA, so a mail sent during
				// creation is already recorded here.
				string[] mails = smtp.Messages;
				Assert.Single(mails);
				// The sink records RCPT TO lines with the message text, which is why the recipient
				// address appears in it.
				Assert.Contains(userName + "@example.org", mails[0]);
				Assert.Contains("[ID: " + incidentID + "]", mails[0]);
			}
		}

		[Fact]
		public void SchedulerRunRaisesSchedulerExecutedAndTheFileAutomationMakesTheIncident()
		{
			business.Run(SchedulerRunRaisesSchedulerExecutedAndTheFileAutomationMakesTheIncidentIn);
		}

		static void SchedulerRunRaisesSchedulerExecutedAndTheFileAutomationMakesTheIncidentIn()
		{
			IBusinessService service = BusinessTestHost.LoggedInAdministrator();
			// A unique folder under the temp path keeps runs from picking up each other's files.
			string directory = Path.Combine(Path.GetTempPath(), BusinessTestHost.Unique("automation"));
			Directory.CreateDirectory(directory);
			string title = BusinessTestHost.Unique("From file ");
			IncidentEntity incident = new IncidentEntity();
			// The incident XML is written with the same row layout that CreateIncident saves.
			AddIncidentRow(incident, 2, title, (long)ServiceLevelEntityEnum.DefaultServiceLevel, PriorityEnum.Medium, DateTime.Now);
			incident.WriteXml(Path.Combine(directory, "incident.xml"));

			int executed = 0;
			string enabled = BusinessTestHost.SetOption(service, OptionsEntityEnum.SchedulerEnabled, "true");
			string folder = BusinessTestHost.SetOption(service, OptionsEntityEnum.XmlFileAutomationDirectory, directory);
			try
			{
				// As the scheduler service and the "run now" button start it: nobody logged in,
				// the scheduler logs in as the system account.
				IBusinessService scheduled = BusinessTestHost.NewSession();
				// This handler counts only SchedulerExecuted messages, and the count relies on the
				// scheduler's events reaching this session's workflow manager.
				scheduled.GetBusinessWorkFlowManager().OnBusinessEvent += delegate(BusinessMessage message)
				{
					if (BusinessEventEnum.SchedulerExecuted == message.BusinessEvent)
					{
						executed++;
					}
				};
				// The scheduler runs twice, so the second run must find the file already processed
				// and make no second incident.
				new SchedulerEntryPoint().ExecuteSchedulerTask();
				new SchedulerEntryPoint().ExecuteSchedulerTask();
				// The scheduler's own login must not leave this sessionless service logged in.
				Assert.False(scheduled.GetIdentificationManager().IsUserLogged);
			}
			finally
			{
				BusinessTestHost.SetOption(service, OptionsEntityEnum.XmlFileAutomationDirectory, folder);
				BusinessTestHost.SetOption(service, OptionsEntityEnum.SchedulerEnabled, enabled);
				Directory.Delete(directory, true);
			}

			// Assertions wait until after the finally block, so a failure cannot leave the options
			// changed or the folder behind.
			Assert.Equal(2, executed);
			IEntityManager automationFiles = service.CreateEntityManager(EntityManagerEnum.AutomationFileEntityManager);
			AutomationFileEntity key = (AutomationFileEntity)automationFiles.CreateEmptyEntity();
			// The lookup is by file name alone, because the mask marks only that column.
			key.AutomationFile.AddAutomationFileRow(0, "incident.xml", 0, DateTime.MinValue);
			AutomationFileEntity mask = (AutomationFileEntity)automationFiles.CreateEmptyEntity();
			mask.AutomationFile.AddAutomationFileRow(0, "true", 0, DateTime.MinValue);
			AutomationFileEntity processed = (AutomationFileEntity)automationFiles.FindEntity(new FindEntityData(key, mask));
			// Made once, though the scheduler ran twice.
			Assert.Equal(1, processed.AutomationFile.Count);

			// The automation file record holds the ID of the incident made from the file.
			IncidentEntity made = (IncidentEntity)service.CreateEntityManager(EntityManagerEnum.IncidentEntityManager)
				.FindEntity(new ArrayList(new object[] { processed.AutomationFile[0].IncidentID }));
			Assert.Equal(title, made.Incident[0].Title);
			// Later runs look up the same file name, so a leftover record would break their count
			// of one.
			automationFiles.DeleteEntity(processed.GetEntityID());
		}

		[Fact]
		public void LanguageExportedAndImportedUnderAnotherNameBecomesACustomLanguage()
		{
			business.Run(LanguageExportedAndImportedUnderAnotherNameBecomesACustomLanguageIn);
		}

		static void LanguageExportedAndImportedUnderAnotherNameBecomesACustomLanguageIn()
		{
			ILanguageManager languages = BusinessTestHost.LoggedInAdministrator().GetLanguageManager();
			// As the setup does: the English language file gives the seeded language its texts.
			LanguageInfo english;
			// Checkout walks up from the test binaries to the folder that holds the installer
			// project.
			using (FileStream file = File.OpenRead(Path.Combine(BusinessDomain.Checkout, "013_RenridorServiceDeskSimpleWebInte/src/english.xml")))
			{
				// With no name given, the file updates the seeded default language, as the next
				// assertion checks.
				english = languages.Import(null, file);
			}
			// On failure Import returns null, and the error text becomes the assertion message.
			Assert.True(null != english, languages.GetLastError().ToString());
			Assert.Equal(LanguageResourceManager.DefaultLanguageID, english.LanguageID);
			Assert.True(english.AllLabelsPresent);

			string name = BusinessTestHost.Unique("Copy of English ");
			MemoryStream exported = new MemoryStream();
			// Exporting under a new name writes that name to the root's name attribute and one
			// data element per label.
			Assert.True(languages.Export(english.LanguageID, name, exported));
			XmlDocument document = new XmlDocument();
			// The copy from ToArray is read from its start whatever the stream's position is after
			// Export.
			document.Load(new MemoryStream(exported.ToArray()));
			Assert.Equal(name, document.DocumentElement.GetAttribute("name"));
			// One data element must exist for each LanguageLabelEnum value.
			Assert.Equal(Enum.GetValues(typeof(LanguageLabelEnum)).Length, document.DocumentElement.SelectNodes("data").Count);

			// With no name given, the name comes from the file. That name is new, so a separate
			// custom language is made.
			LanguageInfo copy = languages.Import(null, exported);
			Assert.True(null != copy, languages.GetLastError().ToString());
			Assert.NotEqual(english.LanguageID, copy.LanguageID);
			Assert.Equal(name, copy.LanguageName);
			Assert.Equal(LanguageType.CustomLanguage, copy.LanguageType);
			Assert.True(copy.Enabled);
			// The label texts are copied from the English language.
			Assert.Equal("Renridor Help Desk", languages.ReadLanguage(copy.LanguageID).Get(LanguageLabelEnum.ApplicationName));

			// A file that is no language file is refused with a message, and nothing is made.
			Assert.Null(languages.Import("Broken", new MemoryStream(Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><other/>"))));
			// The refusal leaves a message in GetLastError, and no language is made.
			Assert.NotEmpty(languages.GetLastError().Messages);
		}

		[Fact]
		public void IncidentPastItsServiceLevelThresholdIsRaisedAPriorityAndItsNextCheckScheduled()
		{
			business.Run(IncidentPastItsServiceLevelThresholdIsRaisedAPriorityAndItsNextCheckScheduledIn);
		}

		static void IncidentPastItsServiceLevelThresholdIsRaisedAPriorityAndItsNextCheckScheduledIn()
		{
			IBusinessService service = BusinessTestHost.LoggedInAdministrator();
			long levelID = AroundTheClockLevel(service);

			// The level's Planning threshold is zero hours, so creation raises the incident to Low
			// at once.
			long incidentID = CreateIncident(service, 2, "Slow printer", levelID, PriorityEnum.Planning, DateTime.Now);

			IncidentEntity incident = (IncidentEntity)service.CreateEntityManager(EntityManagerEnum.IncidentEntityManager)
				.FindEntity(new ArrayList(new object[] { incidentID }));
			Assert.Equal((long)PriorityEnum.Low, incident.Incident[0].PriorityID);
			// Two history rows: the one CreateIncident adds and one for the escalation.
			Assert.Equal(2, FindHistory(service, incidentID).IncidentHistory.Count);

			// The next check comes when the Low threshold is reached.
			IEntityManager schedules = service.CreateEntityManager(EntityManagerEnum.ScheduleEntityManager);
			ScheduleEntity key = (ScheduleEntity)schedules.CreateEmptyEntity();
			// The lookup matches on command, entity type and incident ID, the three columns the
			// mask marks with 1.
			key.AddScheduleRow((long)ScheduleEntity.ScheduleCommandEnum.RunDaemon, (long)ScheduleEntity.ScheduleEntityTypeEnum.Change, incidentID, DateTime.MinValue, DateTime.MinValue);
			ScheduleEntity mask = (ScheduleEntity)schedules.CreateEmptyEntity();
			mask.AddScheduleRow(1, 1, 1, DateTime.MinValue, DateTime.MinValue);
			ScheduleEntity check = (ScheduleEntity)schedules.FindEntity(new FindEntityData(key, mask));
			Assert.Equal(1, check.Schedule.Count);
			// The Low threshold is ten hours on a level worked around the clock, so ten working
			// hours are ten clock hours. That gives 600 minutes, and a window of 595 to 605 allows
			// for execution time.
			Assert.InRange((check.Schedule[0].ScheduledOn - DateTime.Now).TotalMinutes, 10 * 60 - 5, 10 * 60 + 5);
		}

		[Fact]
		public void IncidentsSavedTogetherAreEachEscalatedUnderTheirOwnID()
		{
			business.Run(IncidentsSavedTogetherAreEachEscalatedUnderTheirOwnIDIn);
		}

		static void IncidentsSavedTogetherAreEachEscalatedUnderTheirOwnIDIn()
		{
			IBusinessService service = BusinessTestHost.LoggedInAdministrator();
			// The default service level has no escalation times: its incident is left as it is.
			long quietID = CreateIncident(service, 2, "Quiet printer", (long)ServiceLevelEntityEnum.DefaultServiceLevel, PriorityEnum.Medium, DateTime.Now);
			long levelID = AroundTheClockLevel(service);
			long slowID = CreateIncident(service, 2, "Slow printer", levelID, PriorityEnum.Planning, DateTime.Now);

			// Both saved in one go, the second set back to Planning, which its service level raises again.
			IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
			// Both incidents go into one entity, the quiet one as row 0 and the slow one imported
			// as row 1.
			IncidentEntity both = (IncidentEntity)manager.FindEntity(new ArrayList(new object[] { quietID }));
			both.Incident.ImportRow(((IncidentEntity)manager.FindEntity(new ArrayList(new object[] { slowID }))).Incident[0]);
			// Setting row 1 back to Planning means the update must escalate it again.
			both.Incident[1].PriorityID = (long)PriorityEnum.Planning;
			// the level that an SLA of its service and business unit would give it
			both.Incident[1].ServiceLevelID = levelID;
			((IncidentHistoryEntity)both.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory)).AddIncidentHistoryRow(2, "", "", "");
			// A single UpdateEntity saves both rows. If escalation used the wrong row's ID, the
			// quiet incident would change or the slow one would stay at Planning.
			manager.UpdateEntity(both);

			IncidentEntity quiet = (IncidentEntity)manager.FindEntity(new ArrayList(new object[] { quietID }));
			Assert.Equal("Quiet printer", quiet.Incident[0].Title);
			// The quiet incident keeps its title and its Medium priority.
			Assert.Equal((long)PriorityEnum.Medium, quiet.Incident[0].PriorityID);
			IncidentEntity slow = (IncidentEntity)manager.FindEntity(new ArrayList(new object[] { slowID }));
			Assert.Equal((long)PriorityEnum.Low, slow.Incident[0].PriorityID);
		}

		// A service level worked around the clock that raises a Low incident after ten working
		// hours and a Planning one at once (the thresholds add up in priority order).
		static long AroundTheClockLevel(IBusinessService service)
		{
			IEntityManager levels = service.CreateEntityManager(EntityManagerEnum.ServiceLevelEntityManager);
			ServiceLevelEntity level = (ServiceLevelEntity)levels.CreateEmptyEntity();
			// A unique name keeps repeated runs on the shared database apart.
			level.AddServiceLevelRow(0, BusinessTestHost.Unique("Around the clock "), false, 1, "", "");
			WorkingHourEntity hours = (WorkingHourEntity)level.GetFullChildEntity(ChildEntityEnum.ServiceLevelEntity_WorkingHourEntity_WorkingHour);
			// Days 1 to 7 each get a row from midnight to 23:59, which makes the level worked
			// around the clock.
			for (byte day = 1; day <= 7; day++)
			{
				hours.AddWorkingHourRow(0, 0, day, new DateTime(1900, 1, 1, 0, 0, 0), new DateTime(1900, 1, 1, 23, 59, 0), true);
			}
			ServiceLevelPriorityEscalationTimeEntity times = (ServiceLevelPriorityEscalationTimeEntity)level.GetFullChildEntity(
				ChildEntityEnum.ServiceLevelEntity_ServiceLevelPriorityEscalationTimeEntity_PriorityEscalationTime);
			// The 10 gives the ten hours that the escalation test expects before the next check.
			times.AddServiceLevel_PriorityEscalationTimeRow(0, 0, "", (long)PriorityEnum.Low, "", (long)UsersToNotifyEnum.IncidentOwner, "", 10, 0);
			times.AddServiceLevel_PriorityEscalationTimeRow(0, 0, "", (long)PriorityEnum.Planning, "", (long)UsersToNotifyEnum.IncidentOwner, "", 0, 0);
			// The working hours and escalation times are saved with the level, and the first
			// returned key is the new level's ID.
			return (long)levels.CreateEntity(level)[0];
		}

		static void AddIncidentRow(IncidentEntity incident, long serviceUserID, string title, long serviceLevelID, PriorityEnum priority, DateTime loggedOn)
		{
			// Each incident is New, in the SupportRepresent group and on the default service, and
			// its loggedOn time is used for both date columns.
			incident.AddIncidentRow(0, 2, "", title, serviceUserID, "", (long)IncidentStatusEnum.New, "", (long)priority, "",
				(long)GroupEntityEnum.SupportRepresent, "", 0, "", 0, "", serviceLevelID, "", 0, "", 0, "",
				0, "", (long)ServiceEntityEnum.DefaultService, "", 0, "", "It smokes.", "", "", loggedOn, loggedOn);
		}

		static long CreateIncident(IBusinessService service, long serviceUserID, string title, long serviceLevelID, PriorityEnum priority, DateTime loggedOn)
		{
			IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.IncidentEntityManager);
			IncidentEntity incident = (IncidentEntity)manager.CreateEmptyEntity();
			AddIncidentRow(incident, serviceUserID, title, serviceLevelID, priority, loggedOn);
			// The history row copies status, priority, group, service level, service and
			// description from this row, so the first history entry matches the incident as
			// created.
			IncidentDataSet.IncidentRow row = incident.Incident[0];
			((IncidentHistoryEntity)incident.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory))
				.AddIncidentHistoryRow(0, 0, 2, title, serviceUserID, row.IncidentStatusID, row.PriorityID, row.GroupID, 0, 0,
					row.ServiceLevelID, 0, 0, 0, row.ServiceID, 0, row.Description, "");
			ArrayList ids = manager.CreateEntity(incident);
			// The manager's last error becomes the assertion message when the save fails.
			Assert.True(1 == ids.Count, manager.GetLastError().ToString());
			return (long)ids[0];
		}

		static IncidentHistoryEntity FindHistory(IBusinessService service, long incidentID)
		{
			IEntityManager manager = service.CreateEntityManager(EntityManagerEnum.IncidentHistoryEntityManager);
			IncidentHistoryEntity key = (IncidentHistoryEntity)manager.CreateEmptyEntity();
			// The key holds only the incident ID, and the mask's 1 makes it the one compared
			// column, so every history row of the incident is returned.
			key.AddIncidentHistoryRow(incidentID);
			IncidentHistoryEntity mask = (IncidentHistoryEntity)manager.CreateEmptyEntity();
			mask.AddIncidentHistoryRow(1);
			return (IncidentHistoryEntity)manager.FindEntity(new FindEntityData(key, mask));
		}
	}
}
