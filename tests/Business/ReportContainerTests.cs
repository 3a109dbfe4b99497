/*
 * Reads report kinds from the report container manager over a fixed week of seeded incidents, and
 * checks each report row's label, quantity and id. Seed inserts groups, services, closure classes,
 * two users and six incidents straight into the database once, and keeps their ids in static
 * fields that every test reads. Each test body runs through the business domain and asks an
 * administrator's manager for one report kind between a start date and an end date, using Report.
 * It then turns the rows into a label-to-quantity map with Rows, or sums the quantities of one id
 * with Quantity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.Tests.SqlServer;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Business
{
	// The report kinds of the reports desktop, asked of 002's report container manager as its report
	// page (ReportsDesktop/CommonControls/Contents) asks: the report tree that hands the page its kinds
	// stops at the chart library's licence check. The incidents lie in a week of 2004 that no other
	// test uses: Monday 1 March to Sunday 7 March, and one on the Monday after.
	[Collection("Business")]
	public class ReportContainerTests
	{
		/// <summary>
		/// Both bounds are midnight, yet a range ending on a day takes that whole day: the
		/// Monday-to-Monday query still counts the incident at 14:00.
		/// </summary>
		static readonly DateTime Monday = new DateTime(2004, 3, 1);
		static readonly DateTime Sunday = new DateTime(2004, 3, 7);
		/// <summary>
		/// Set only after every seed insert has run, so the rows go in once however many tests call
		/// Seed; if an insert throws, the next call starts over.
		/// </summary>
		static bool seeded = false;
		/// <summary>
		/// Database ids that Seed fills and the assertions compare row ids against.
		/// </summary>
		static long supportGroup, networkGroup, mailService, printService, hardwareClass, softwareClass, serviceUser, assignee;
		/// <summary>
		/// Holds the ids of the first five seeded incidents, the ones inside the week.
		/// </summary>
		static long[] incidents = new long[5];
		/// <summary>
		/// groupName is the suffix of every seeded name; the label assertions rebuild their keys
		/// from it and from serviceUserName.
		/// </summary>
		static string groupName, serviceUserName;

		readonly BusinessDomain business;

		public ReportContainerTests(BusinessDomain business)
		{
			this.business = business;
		}

		[Fact]
		public void OverTimeReportsCountTheRegisteredAndClosedIncidentsOfEachDayOrHour()
		{
			business.Run(OverTimeReportsCountTheRegisteredAndClosedIncidentsOfEachDayOrHourIn);
		}

		static void OverTimeReportsCountTheRegisteredAndClosedIncidentsOfEachDayOrHourIn()
		{
			Seed();
			// a week is labelled by weekday, a single day by hour; the Monday after is left out
			Dictionary<string, long> registered = Rows(ReportContainerEnum.RegisteredIncidentsOverTime, Monday, Sunday);
			// One row per weekday even when it has no incidents. Monday's 3 are the incidents at
			// 09:10, 09:40 and 14:00; the 09:00 incident of the Monday after is out of range.
			Assert.Equal(7, registered.Count);
			Assert.Equal(3, registered["Monday"]);
			Assert.Equal(0, registered["Tuesday"]);
			Assert.Equal(1, registered["Wednesday"]);
			Assert.Equal(1, registered["Friday"]);
			Assert.Equal(0, registered["Sunday"]);

			Dictionary<string, long> closed = Rows(ReportContainerEnum.ClosedIncidentsOverTime, Monday, Sunday);
			// Closed rows go by the day of an incident's last change: two Monday incidents changed
			// on Tuesday, and the Wednesday one changed the same day.
			Assert.Equal(0, closed["Monday"]);
			Assert.Equal(2, closed["Tuesday"]);
			Assert.Equal(1, closed["Wednesday"]);

			Dictionary<string, long> monday = Rows(ReportContainerEnum.RegisteredIncidentsOverTime, Monday, Monday);
			// One row per hour, labelled hh:00:00: 09:10 and 09:40 fall in the 09 hour, and 14:00
			// falls in the 14 hour.
			Assert.Equal(24, monday.Count);
			Assert.Equal(2, monday["09:00:00"]);
			Assert.Equal(1, monday["14:00:00"]);
			Assert.Equal(0, monday["10:00:00"]);
		}

		[Fact]
		public void OpenIncidentsOverTimeCountAnIncidentOnEachDayUntilItIsClosed()
		{
			business.Run(OpenIncidentsOverTimeCountAnIncidentOnEachDayUntilItIsClosedIn);
		}

		static void OpenIncidentsOverTimeCountAnIncidentOnEachDayUntilItIsClosedIn()
		{
			Seed();
			// the first incident opened in the month before, the second on Monday and closed on Tuesday
			string history = "INSERT INTO IncidentHistory (IncidentID, CreatedBy, ServiceUserID, IncidentStatusID, PriorityID, GroupID, ModifiedOn) VALUES (@p0, 2, @p1, @p2, 3, @p3, @p4)";
			// Only this test inserts history rows. The first incident's entry is dated before the
			// range, so it is open on every day of the week.
			Insert(history, incidents[0], serviceUser, 1, supportGroup, new DateTime(2004, 2, 27, 9, 0, 0));
			Insert(history, incidents[1], serviceUser, 1, supportGroup, Monday.AddHours(9).AddMinutes(40));
			Insert(history, incidents[1], serviceUser, 6, supportGroup, Monday.AddDays(1).AddHours(10));
			// Monday 2: both incidents are open. Tuesday 1: the second has a status 6 entry that
			// day. Sunday 1: the first has no later entry.
			Dictionary<string, long> open = Rows(ReportContainerEnum.NumberOfIncidentsInOpenStateOverTime, Monday, Sunday);
			Assert.Equal(2, open["Monday"]);
			Assert.Equal(1, open["Tuesday"]);
			Assert.Equal(1, open["Sunday"]);
		}

		[Fact]
		public void EntityReportsCountTheIncidentsOfEachGroupServiceClosureClassAndPersonInTheRange()
		{
			business.Run(EntityReportsCountTheIncidentsOfEachGroupServiceClosureClassAndPersonInTheRangeIn);
		}

		static void EntityReportsCountTheIncidentsOfEachGroupServiceClosureClassAndPersonInTheRangeIn()
		{
			Seed();
			ReportContainerEntity services = Report(ReportContainerEnum.ServicesByNumberOfRegisteredIncidents, Monday, Sunday);
			// Mail has the incidents at Monday 09:10 and 14:00, Wednesday and Friday; print has
			// only Monday 09:40.
			Assert.Equal(4, Quantity(services, mailService));
			Assert.Equal(1, Quantity(services, printService));

			// only closed incidents count
			ReportContainerEntity classes = Report(ReportContainerEnum.ClosureClassificationsByNumberOfClosedIncidents, Monday, Sunday);
			// Hardware is on the two incidents changed on Tuesday, and software is on the
			// Wednesday one.
			Assert.Equal(2, Quantity(classes, hardwareClass));
			Assert.Equal(1, Quantity(classes, softwareClass));

			ReportContainerEntity groups = Report(ReportContainerEnum.GroupsByNumberOfIncidents, Monday, Sunday);
			// Support has Monday 09:10, Monday 09:40 and Friday; network has Monday 14:00 and
			// Wednesday.
			Assert.Equal(3, Quantity(groups, supportGroup));
			Assert.Equal(2, Quantity(groups, networkGroup));

			// All five in-range incidents name the same service user and assignee; the assignee's
			// 3 match the three incidents with status 6.
			Assert.Equal(5, Quantity(Report(ReportContainerEnum.ServiceUsersByNumberOfRegisteredIncidents, Monday, Sunday), serviceUser));
			Assert.Equal(3, Quantity(Report(ReportContainerEnum.SupportRepresentativesByNumberOfCompletedIncidents, Monday, Sunday), assignee));
		}

		[Fact]
		public void TimePartReportsCountTheIncidentsOfEachWeekdayHourAndStatus()
		{
			business.Run(TimePartReportsCountTheIncidentsOfEachWeekdayHourAndStatusIn);
		}

		static void TimePartReportsCountTheIncidentsOfEachWeekdayHourAndStatusIn()
		{
			Seed();
			Dictionary<string, long> weekdays = Rows(ReportContainerEnum.DayOfWeekCalendarDate, Monday, Sunday);
			// Unlike the over-time reports, only weekdays with incidents get a row here, in
			// weekday order.
			Assert.Equal(new string[] { "Monday", "Wednesday", "Friday" }, new List<string>(weekdays.Keys).ToArray());
			Assert.Equal(new long[] { 3, 1, 1 }, new List<long>(weekdays.Values).ToArray());

			Dictionary<string, long> hours = Rows(ReportContainerEnum.HourPartCalendarDate, Monday, Sunday);
			// Hour labels are bare numbers without padding. 9 holds 09:10, 09:40 and Wednesday
			// 09:30; 14 holds Monday 14:00 and Friday 14:20.
			Assert.Equal(new string[] { "9", "14" }, new List<string>(hours.Keys).ToArray());
			Assert.Equal(new long[] { 3, 2 }, new List<long>(hours.Values).ToArray());

			Dictionary<string, long> statuses = Rows(ReportContainerEnum.INQU_Request_Status, Monday, Sunday);
			// Each of the five in-range incidents falls under one status name: 1 + 1 + 3.
			Assert.Equal(1, statuses["New"]);
			Assert.Equal(1, statuses["In Progress"]);
			Assert.Equal(3, statuses["Closed"]);
		}

		[Fact]
		public void GroupAndPersonReportsCountTheirIncidentsOfEachWeekdayHourAndStatus()
		{
			business.Run(GroupAndPersonReportsCountTheirIncidentsOfEachWeekdayHourAndStatusIn);
		}

		static void GroupAndPersonReportsCountTheirIncidentsOfEachWeekdayHourAndStatusIn()
		{
			Seed();
			Dictionary<string, long> days = Rows(ReportContainerEnum.GroupForDaysOfWeek, Monday, Sunday);
			// Labels join the group name and the weekday with " - ". Network also has a Monday
			// row, from the 14:00 incident.
			Assert.Equal(2, days["Support " + groupName + " - Monday"]);
			Assert.Equal(1, days["Support " + groupName + " - Friday"]);
			Assert.Equal(1, days["Network " + groupName + " - Wednesday"]);
			// A group and weekday pair with no incidents has no row at all.
			Assert.False(days.ContainsKey("Support " + groupName + " - Wednesday"));

			Dictionary<string, long> hours = Rows(ReportContainerEnum.GroupForHourParts, Monday, Sunday);
			// Hours are written h:00 here; the Monday 09:10 and 09:40 incidents make Support's 2.
			Assert.Equal(2, hours["Support " + groupName + " - 9:00"]);
			Assert.Equal(1, hours["Support " + groupName + " - 14:00"]);
			Assert.Equal(1, hours["Network " + groupName + " - 9:00"]);

			Dictionary<string, long> statuses = Rows(ReportContainerEnum.INQU_Group_Status, Monday, Sunday);
			Assert.Equal(1, statuses["Support " + groupName + " - New"]);
			Assert.Equal(1, statuses["Support " + groupName + " - Closed"]);
			Assert.Equal(2, statuses["Network " + groupName + " - Closed"]);

			// the rows of a group carry its id, which the report page's rows open
			ReportContainerEntity report = Report(ReportContainerEnum.GroupForHourParts, Monday, Sunday);
			// Summing the id's rows gives 2 at 9:00 plus 1 at 14:00.
			Assert.Equal(3, Quantity(report, supportGroup));

			Dictionary<string, long> user = Rows(ReportContainerEnum.UserForHourParts, Monday, Sunday);
			// All five incidents belong to the one service user: 3 in hour 9 and 2 in hour 14.
			Assert.Equal(3, user[serviceUserName + " - 9:00"]);
			Assert.Equal(2, user[serviceUserName + " - 14:00"]);
			Assert.Equal(3, Rows(ReportContainerEnum.INQU_Employee_Status, Monday, Sunday)[serviceUserName + " - Closed"]);
		}

		[Fact]
		public void IncidentReportsListEachIncidentOfTheRangeWithItsWeekdayOrMonth()
		{
			business.Run(IncidentReportsListEachIncidentOfTheRangeWithItsWeekdayOrMonthIn);
		}

		static void IncidentReportsListEachIncidentOfTheRangeWithItsWeekdayOrMonthIn()
		{
			Seed();
			ReportContainerEntity weekly = Report(ReportContainerEnum.OpenedIncidentsForWeeklyTicket, Monday, Sunday);
			// One row per in-range incident; the Monday after is left out.
			Assert.Equal(5, weekly.ReportContainer.Count);
			// Quantity here carries the weekday number of the registration: 2 for the Monday
			// incident, 4 for Wednesday and 6 for Friday.
			Assert.Equal(2, Quantity(weekly, incidents[0]));
			Assert.Equal(4, Quantity(weekly, incidents[3]));
			Assert.Equal(6, Quantity(weekly, incidents[4]));
			// The fourth row is the fourth seeded incident, whose title Seed built from its
			// position.
			Assert.Equal("Report incident 4", weekly.ReportContainer[3].ReportContainerName);

			ReportContainerEntity monthly = Report(ReportContainerEnum.OpenedIncidentsForMonthlyTicket, Monday, Sunday);
			Assert.Equal(5, monthly.ReportContainer.Count);
			// In the monthly report Quantity is the month, 3 for March.
			Assert.Equal(3, Quantity(monthly, incidents[2]));

			// a kind the product has nothing for (sectors) takes the data access's path for an unknown kind
			Assert.ThrowsAny<Exception>(delegate { Report(ReportContainerEnum.ADM_Sectors, Monday, Sunday); });
		}

		static ReportContainerEntity Report(ReportContainerEnum kind, DateTime start, DateTime end)
		{
			// A new manager is made for each report, from a session logged in as administrator.
			IEntityManager manager = BusinessTestHost.LoggedInAdministrator().CreateEntityManager(EntityManagerEnum.ReportContainerEntityManager);
			FindEntityData find = new FindEntityData();
			find.FindFilter.Add(enumFindEntity.ReportContainerStartDate, start);
			find.FindFilter.Add(enumFindEntity.ReportContainerEndDate, end);
			find.FindFilter.Add(enumFindEntity.ReportContainerType, kind);
			// Only the three filter entries choose the report; the empty entity and mask are what
			// FindEntity is given alongside them.
			find.Entity = manager.CreateEmptyEntity();
			find.EntityMask = manager.CreateEmptyEntity();
			return (ReportContainerEntity)manager.FindEntity(find);
		}

		// label -> quantity, in the report's order
		static Dictionary<string, long> Rows(ReportContainerEnum kind, DateTime start, DateTime end)
		{
			// Add throws on a label that appears twice, so a report with repeated labels fails the
			// test here.
			Dictionary<string, long> rows = new Dictionary<string, long>();
			foreach (ReportContainerDataSet.ReportContainerRow row in Report(kind, start, end).ReportContainer)
			{
				rows.Add(row.ReportContainerName, row.Quantity);
			}
			return rows;
		}

		// the quantities of the rows of an id
		static long Quantity(ReportContainerEntity report, long id)
		{
			// An id with no rows gives 0.
			long quantity = 0;
			foreach (ReportContainerDataSet.ReportContainerRow row in report.ReportContainer)
			{
				quantity += row.ReportContainerID == id ? row.Quantity : 0;
			}
			return quantity;
		}

		static void Seed()
		{
			if (seeded)
			{
				return;
			}
			groupName = BusinessTestHost.Unique("");
			supportGroup = Insert("INSERT INTO Groups (GroupName) VALUES (@p0)", "Support " + groupName);
			networkGroup = Insert("INSERT INTO Groups (GroupName) VALUES (@p0)", "Network " + groupName);
			mailService = Insert("INSERT INTO Service (ServiceName, ServiceTypeID) VALUES (@p0, 1)", "Mail " + groupName);
			printService = Insert("INSERT INTO Service (ServiceName, ServiceTypeID) VALUES (@p0, 1)", "Print " + groupName);
			hardwareClass = Insert("INSERT INTO ClosureClassification (ClosureClassificationName) VALUES (@p0)", "Hardware " + groupName);
			softwareClass = Insert("INSERT INTO ClosureClassification (ClosureClassificationName) VALUES (@p0)", "Software " + groupName);
			serviceUserName = "Employee " + groupName;
			// serviceUserName matches this row's FirstName, a space and LastName, which is the
			// form the user reports label with.
			serviceUser = Insert("INSERT INTO Users (FirstName, LastName, UserName) VALUES ('Employee', @p0, @p1)", groupName, "employee" + groupName);
			assignee = Insert("INSERT INTO Users (FirstName, LastName, UserName) VALUES ('Solver', @p0, @p1)", groupName, "solver" + groupName);

			// title, registered, status, group, service, closure class, last change
			object[][] rows = new object[][] {
				new object[] { Monday.AddHours(9).AddMinutes(10), 1, supportGroup, mailService, DBNull.Value, Monday.AddHours(9).AddMinutes(10) },
				new object[] { Monday.AddHours(9).AddMinutes(40), 6, supportGroup, printService, hardwareClass, Monday.AddDays(1).AddHours(10) },
				new object[] { Monday.AddHours(14), 6, networkGroup, mailService, hardwareClass, Monday.AddDays(1).AddHours(15) },
				new object[] { Monday.AddDays(2).AddHours(9).AddMinutes(30), 6, networkGroup, mailService, softwareClass, Monday.AddDays(2).AddHours(16) },
				new object[] { Monday.AddDays(4).AddHours(14).AddMinutes(20), 2, supportGroup, mailService, DBNull.Value, Monday.AddDays(4).AddHours(15) },
				new object[] { Monday.AddDays(7).AddHours(9), 1, supportGroup, mailService, DBNull.Value, Monday.AddDays(7).AddHours(9) } };
			// Each row goes in as CreatedOn from position 0, status from 1, group from 2, service
			// from 3, closure class from 4 and ModifiedOn from 5. The title is "Report incident "
			// followed by the one-based position, and every incident gets the same service user
			// and assignee.
			for (int i = 0; i < rows.Length; i++)
			{
				long id = Insert("INSERT INTO Incident (CreatedBy, Title, ServiceUserID, IncidentStatusID, PriorityID, GroupID, ServiceID, ClosureClassificationID, AssigneeID, CreatedOn, ModifiedOn)"
					+ " VALUES (2, @p0, @p1, @p2, 3, @p3, @p4, @p5, @p6, @p7, @p8)",
					"Report incident " + (i + 1), serviceUser, rows[i][1], rows[i][2], rows[i][3], rows[i][4], assignee, rows[i][0], rows[i][5]);
				// The sixth incident, on the Monday after, sits just outside the range and keeps
				// no id.
				if (i < incidents.Length)
				{
					incidents[i] = id;
				}
			}
			seeded = true;
		}

		internal static long Insert(string sql, params object[] values)
		{
			// Each insert opens its own connection to the business tests' database and bypasses
			// the business layer.
			using (SqlConnection connection = new SqlConnection(SetupDatabase.ConnectionString(BusinessDomain.Database)))
			{
				connection.Open();
				// The appended SELECT returns, as bigint, the identity that this statement's
				// insert created. Parameters are named @p0, @p1 and so on, by their position in
				// values.
				SqlCommand command = new SqlCommand(sql + "; SELECT CAST(SCOPE_IDENTITY() AS bigint)", connection);
				for (int i = 0; i < values.Length; i++)
				{
					SqlParameter parameter = command.Parameters.AddWithValue("@p" + i, values[i]);
					if (values[i] is DBNull)
					{
						// an id left empty
						parameter.SqlDbType = SqlDbType.BigInt;
					}
				}
				// The unboxing cast needs that bigint; an insert into a table without an identity
				// column would give DBNull, and the cast would throw.
				return (long)command.ExecuteScalar();
			}
		}
	}
}
