/*
 * Runs data access classes against a database made fresh by the setup scripts, inside a separate
 * application domain whose configuration file holds the connection string. DataAccessDatabase
 * creates the database, writes that file to the temp folder and makes the domain. Run wraps a test
 * body in a serializable Job, which DoCallBack copies into the domain and runs there, and Dispose
 * unloads the domain. One fixture serves every test of DataAccessTests, so all tests share one
 * database and its rows. The tests create, find, update and delete priorities, incidents, work
 * orders, templates and users, and read back joined names, history entries, link tables and tree
 * counts.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.DataAccessLogic;
using Renridor.ServiceDesk.Tests.SqlServer;
using Xunit;

namespace Renridor.ServiceDesk.Tests.DataAccess
{
	/// <summary>
	/// A fresh database made by the setup scripts through the SQL Server stand-in (scripts/database
	/// starts it), and a domain whose configuration holds its connectionString key of appSettings,
	/// as the web application's web.config does: the data access classes run there.
	/// </summary>
	public class DataAccessDatabase : IDisposable
	{
		/// <summary>
		/// Names the database, the configuration file in the temp folder and the domain.
		/// </summary>
		const string Name = "RenridorDataAccessTest";
		AppDomain domain;

		public DataAccessDatabase()
		{
			// The database exists before the domain is made, so any data access run in that domain
			// finds it.
			SetupDatabase.Create(Name);

			AppDomainSetup setup = new AppDomainSetup();
			// The domain loads assemblies from the tests' own folder.
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			setup.ConfigurationFile = Path.Combine(Path.GetTempPath(), Name + ".config");
			// The connection string goes into the value attribute as it is.
			File.WriteAllText(setup.ConfigurationFile, "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"connectionString\" value=\"" + SetupDatabase.ConnectionString(Name) + "\"/></appSettings></configuration>");
			domain = AppDomain.CreateDomain(Name, null, setup);
		}

		/// <summary>
		/// Runs a test's body in the configured domain; its failure comes back as the message of an exception
		/// </summary>
		public void Run(CrossAppDomainDelegate body)
		{
			// DoCallBack serializes Job together with its delegate; the test bodies are static
			// methods, so the delegate carries no target object to copy.
			domain.DoCallBack(new CrossAppDomainDelegate(new Job(body).Run));
		}

		[Serializable]
		class Job
		{
			CrossAppDomainDelegate body;

			public Job(CrossAppDomainDelegate body)
			{
				this.body = body;
			}

			public void Run()
			{
				try
				{
					body();
				}
				catch (Exception e)
				{
					// Only text crosses back: the new plain Exception holds e.ToString(), which
					// includes the original type, message and stack trace.
					throw new Exception(e.ToString());
				}
			}
		}

		public void Dispose()
		{
			AppDomain.Unload(domain);
			// Clears the connection pools of this domain after the other domain is unloaded.
			SqlConnection.ClearAllPools();
		}
	}

	/// <summary>
	/// xUnit makes one DataAccessDatabase for all tests in the class, so their rows accumulate in
	/// the same database.
	/// </summary>
	public class DataAccessTests : IClassFixture<DataAccessDatabase>
	{
		DataAccessDatabase database;

		public DataAccessTests(DataAccessDatabase database)
		{
			this.database = database;
		}

		/// <summary>
		/// FindEntity, DeleteEntity, GetEntityID and the child lists work with ArrayLists of boxed
		/// longs, so the assertions compare values in the same form.
		/// </summary>
		static ArrayList IDs(params long[] ids)
		{
			return new ArrayList(ids);
		}

		// A lookup through its data access class: create, find by id and by example, update, (soft) delete.
		[Fact]
		public void PriorityIsCreatedFoundUpdatedAndDeleted()
		{
			database.Run(PriorityIsCreatedFoundUpdatedAndDeletedBody);
		}

		static void PriorityIsCreatedFoundUpdatedAndDeletedBody()
		{
			PriorityDataAccess priorities = (PriorityDataAccess)DataAccessLogicFactory.CreateEntityManager(EntityManagerEnum.PriorityEntityManager);
			PriorityEntity created = new PriorityEntity();
			created.Priority.AddPriorityRow(0, "Data access 'test'");
			// CreateEntity gives back the new ids in an ArrayList; the 0 passed as id is replaced
			// by the database's id.
			long id = (long)priorities.CreateEntity(created)[0];

			Assert.Equal("Data access 'test'", ((PriorityEntity)priorities.FindEntity(IDs(id))).Priority[0].PriorityName);

			PriorityEntity example = new PriorityEntity();
			PriorityEntity mask = new PriorityEntity();
			example.Priority.AddPriorityRow(0, "DATA ACCESS 'TEST'");
			mask.Priority.AddPriorityRow(0, "true");
			// The mask's "true" makes the name a condition. The upper-case example still finds the
			// stored mixed-case name with its apostrophe, so the match ignores case.
			PriorityEntity found = (PriorityEntity)priorities.FindEntity(new FindEntityData(example, mask));
			Assert.Equal(1, found.Priority.Count);
			Assert.Equal(id, found.Priority[0].PriorityID);

			found.Priority[0].PriorityName = "Renamed";
			priorities.UpdateEntity(found);
			Assert.Equal("Renamed", ((PriorityEntity)priorities.FindEntity(IDs(id))).Priority[0].PriorityName);

			priorities.DeleteEntity(IDs(id));
			// The deleted row no longer comes back by id, while rows 1 to 5 of the fresh database
			// all still do.
			Assert.Equal(0, ((PriorityEntity)priorities.FindEntity(IDs(id))).Priority.Count);
			Assert.Equal(5, ((PriorityEntity)priorities.FindEntity(IDs(1, 2, 3, 4, 5))).Priority.Count);
		}

		static long CreateIncident(long statusID, string title)
		{
			IncidentEntity incident = new IncidentEntity();
			// Only status and title vary; every other column gets the same fixed values.
			incident.AddIncidentRow(0, 2, title, 2, statusID, 4, 3, 2, 0, 0, 0, 0, 1, "The printer on floor 2 jams.", "", "");
			return (long)new IncidentDataAccess().CreateEntity(incident)[0];
		}

		// An incident is stored with its keys and read back with the names of the joined lookups.
		[Fact]
		public void IncidentIsFoundWithItsJoinedNames()
		{
			database.Run(IncidentIsFoundWithItsJoinedNamesBody);
		}

		static void IncidentIsFoundWithItsJoinedNamesBody()
		{
			long id = CreateIncident((long)IncidentStatusEnum.Waiting, "Printer jam");

			IncidentEntity found = (IncidentEntity)new IncidentDataAccess().FindEntity(IDs(id));

			Assert.Equal(1, found.Incident.Count);
			IncidentDataSet.IncidentRow row = found.Incident[0];
			Assert.Equal("Printer jam", row.Title);
			// These names come from the lookups joined on the incident's keys, not from its own
			// columns.
			Assert.Equal("Waiting", row.IncidentStatusName);
			Assert.Equal("High", row.PriorityName);
			Assert.Equal("Administrators", row.GroupName);
		}

		// Incidents created together each get the history entry under their own ID.
		[Fact]
		public void IncidentsCreatedTogetherEachGetTheirHistory()
		{
			database.Run(IncidentsCreatedTogetherEachGetTheirHistoryBody);
		}

		static void IncidentsCreatedTogetherEachGetTheirHistoryBody()
		{
			IncidentEntity incident = new IncidentEntity();
			incident.AddIncidentRow(0, 2, "Printer jam", 2, (long)IncidentStatusEnum.New, 4, 3, 2, 0, 0, 0, 0, 1, "The printer on floor 2 jams.", "", "");
			incident.AddIncidentRow(0, 2, "Scanner jam", 2, (long)IncidentStatusEnum.New, 4, 3, 2, 0, 0, 0, 0, 1, "The scanner on floor 2 jams.", "", "");
			// One history row is added to the entity for both incidents, yet each incident ends up
			// with exactly one, under its own id.
			AddHistory(incident, "Reported");
			ArrayList ids = new IncidentDataAccess().CreateEntity(incident);

			Assert.Equal(1, Histories((long)ids[0]));
			Assert.Equal(1, Histories((long)ids[1]));
		}

		// Incidents updated together, without their work-order lists (as the escalation saves them), each get
		// the history entry under their own ID and keep their own work orders.
		[Fact]
		public void IncidentsUpdatedTogetherEachKeepTheirHistoryAndWorkOrders()
		{
			database.Run(IncidentsUpdatedTogetherEachKeepTheirHistoryAndWorkOrdersBody);
		}

		static void IncidentsUpdatedTogetherEachKeepTheirHistoryAndWorkOrdersBody()
		{
			IncidentDataAccess incidents = new IncidentDataAccess();
			long first = CreateIncident((long)IncidentStatusEnum.New, "Printer jam");
			long second = CreateIncident((long)IncidentStatusEnum.New, "Scanner jam");
			WorkOrderEntity workOrder = new WorkOrderEntity();
			workOrder.AddWorkOrderRow(0, 2, "Replace the toner", 1, 2, DateTime.Now, 1, 0, first, "", "", DateTime.Now, DateTime.Now);
			long workOrderID = (long)new WorkOrderDataAccess().CreateEntity(workOrder)[0];

			IncidentEntity found = (IncidentEntity)incidents.FindEntity(IDs(first, second));
			// Emptying the work order list before the update must leave the first incident's work
			// order linked to it, as the last assertion checks.
			found.GetChildEntity(ChildEntityEnum.IncidentEntity_WorkOrderEntity_WorkOrder).Clear();
			AddHistory(found, "Looked at");
			incidents.UpdateEntity(found);

			Assert.Equal(1, Histories(first));
			Assert.Equal(1, Histories(second));
			Assert.Equal(first, ((WorkOrderEntity)new WorkOrderDataAccess().FindEntity(IDs(workOrderID))).WorkOrder[0].IncidentID);
		}

		static void AddHistory(IncidentEntity incident, string description)
		{
			((IncidentHistoryEntity)incident.GetFullChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory))
				.AddIncidentHistoryRow(0, 0, 2, "Printer jam", 2, (long)IncidentStatusEnum.New, 4, 3, 2, 0, 0, 0, 0, 0, 1, 0, description, "");
		}

		static int Histories(long incidentID)
		{
			// Reads the incident back and counts its history child list.
			return ((IncidentEntity)new IncidentDataAccess().FindEntity(IDs(incidentID))).GetChildEntity(ChildEntityEnum.IncidentEntity_IncidentHistoryEntity_IncidentHistory).Count;
		}

		// The trees of incidents by status and by group count each status's and group's incidents;
		// the group tree hides the groups of all users and of the system.
		[Fact]
		public void TreesCountIncidentsByStatusAndGroup()
		{
			database.Run(TreesCountIncidentsByStatusAndGroupBody);
		}

		static void TreesCountIncidentsByStatusAndGroupBody()
		{
			TreeIncidentByStatusDataAccess statuses = new TreeIncidentByStatusDataAccess();
			TreeIncidentByGroupDataAccess groups = new TreeIncidentByGroupDataAccess();
			// Counts are taken before creating, because the shared database holds other tests'
			// incidents; the assertions check only the increase of 2.
			int resolved = Count(statuses, (long)IncidentStatusEnum.Resolved);
			int administrators = Count(groups, (long)GroupEntityEnum.Administrators);

			CreateIncident((long)IncidentStatusEnum.Resolved, "Resolved one");
			CreateIncident((long)IncidentStatusEnum.Resolved, "Resolved two");

			Assert.Equal(resolved + 2, Count(statuses, (long)IncidentStatusEnum.Resolved));
			Assert.Equal(administrators + 2, Count(groups, (long)GroupEntityEnum.Administrators));
			Assert.Equal(6, Tree(statuses).Tree.Count);
			// The group tree lists node ids 3, 5 and 4, in that order.
			Assert.Equal(IDs(3, 5, 4), Tree(groups).GetEntityID());
		}

		static TreeEntity Tree(TreeDataAccess tree)
		{
			// An empty entity and an empty mask find the whole tree.
			return (TreeEntity)tree.FindEntity(new FindEntityData(new TreeEntity(), new TreeEntity()));
		}

		static int Count(TreeDataAccess tree, long entityID)
		{
			foreach (TreeDataSet.TreeRow row in Tree(tree).Tree)
			{
				if (row.EntityID == entityID)
				{
					// ItemCount is the node's incident count; a missing node throws rather than
					// counting as 0.
					return row.ItemCount;
				}
			}
			throw new Exception("no node " + entityID + " in the tree");
		}

		// An attachment linked to two incident templates (the second's settings copied from the first)
		// stays on the first when the second drops it.
		[Fact]
		public void TemplateDropsOnlyItsOwnLinkToASharedAttachment()
		{
			database.Run(TemplateDropsOnlyItsOwnLinkToASharedAttachmentBody);
		}

		static void TemplateDropsOnlyItsOwnLinkToASharedAttachmentBody()
		{
			AttachmentEntity attachment = new AttachmentEntity();
			attachment.AddAttachmentRow("steps.txt", new byte[] { 1, 2, 3 });
			long attachmentID = (long)new AttachmentDataAccess().CreateEntity(attachment)[0];
			IncidentTemplateDataAccess templates = new IncidentTemplateDataAccess();
			// Both templates link the same attachment row.
			long first = CreateTemplate(templates, "Printer jam", attachmentID);
			long second = CreateTemplate(templates, "Printer jam, copy", attachmentID);

			IncidentTemplateEntity copy = (IncidentTemplateEntity)templates.FindEntity(IDs(second));
			// Clearing the copy's list and updating it removes only the copy's link row.
			Attachments(copy).Clear();
			templates.UpdateEntity(copy);

			Assert.Equal(0, Attachments((IncidentTemplateEntity)templates.FindEntity(IDs(second))).Count);
			Assert.Equal(IDs(attachmentID), Attachments((IncidentTemplateEntity)templates.FindEntity(IDs(first))));
		}

		static long CreateTemplate(IncidentTemplateDataAccess templates, string name, long attachmentID)
		{
			IncidentTemplateEntity template = new IncidentTemplateEntity();
			template.AddIncidentTemplateRow(0, name, "The printer on floor 2 jams.", "", 3, 2, "Printer jam", (long)IncidentStatusEnum.Waiting, 0, 0, 0, 0, 4, 0, 1, 0);
			Attachments(template).Add(attachmentID);
			return (long)templates.CreateEntity(template)[0];
		}

		static ArrayList Attachments(IncidentTemplateEntity template)
		{
			// The returned list is the template's own, so adding or clearing ids in it changes
			// what CreateEntity and UpdateEntity save.
			return template.GetChildEntity(ChildEntityEnum.IncidentTemplateEntity_AttachmentEntity_Attachment);
		}

		// A user is saved with its groups and roles (link tables), and an update replaces them.
		[Fact]
		public void UserKeepsItsGroupsAndRoles()
		{
			database.Run(UserKeepsItsGroupsAndRolesBody);
		}

		static void UserKeepsItsGroupsAndRolesBody()
		{
			UserDataAccess users = new UserDataAccess();
			UserEntity user = new UserEntity();
			user.AddUsersRow(0, "Ada", "Lovelace", "ada@example.org", 0, "secret", "ada", true);
			// Groups and roles go in as id lists, which CreateEntity writes as link rows.
			user.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member).AddRange(IDs((long)GroupEntityEnum.SupportRepresent, (long)GroupEntityEnum.ServiceUsers));
			user.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member).Add((long)RoleEntityEnum.SupportRepresent);
			long id = (long)users.CreateEntity(user)[0];

			UserEntity found = (UserEntity)users.FindEntity(IDs(id));
			Assert.Equal("ada", found.Users[0].UserName);
			ArrayList groups = found.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member);
			// Sorted because the link rows need not come back in the order they were added.
			groups.Sort();
			Assert.Equal(IDs(4, 5), groups);
			Assert.Equal(IDs(3), found.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member));

			// the members of a group are found through the group filter
			FindEntityData members = new FindEntityData(new UserEntity(), new UserEntity());
			members.FindFilter[enumFindEntity.GroupMembers] = (long)GroupEntityEnum.ServiceUsers;
			// Only the new user is in that group in the database at this point.
			Assert.Equal(IDs(id), ((UserEntity)users.FindEntity(members)).GetEntityID());

			found.Users[0].FirstName = "Augusta";
			// Clearing and refilling the same list replaces the user's groups; the role list keeps
			// its first id and gains a second.
			groups.Clear();
			groups.Add((long)GroupEntityEnum.Administrators);
			found.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member).Add((long)RoleEntityEnum.Administrator);
			users.UpdateEntity(found);

			UserEntity updated = (UserEntity)users.FindEntity(IDs(id));
			Assert.Equal("Augusta", updated.Users[0].FirstName);
			// The update removed both earlier group links and kept the one just added, while the
			// roles now hold both ids.
			Assert.Equal(IDs(3), updated.GetChildEntity(ChildEntityEnum.UserEntity_GroupEntity_Member));
			ArrayList roles = updated.GetChildEntity(ChildEntityEnum.UserEntity_RoleEntity_Member);
			roles.Sort();
			Assert.Equal(IDs(2, 3), roles);
		}
	}
}
