using System;
using System.Net;
using Xunit;

namespace Renridor.ServiceDesk.Tests.Web
{
	/// <summary>
	/// The reports desktop over HTTP: its calendar hands the chosen dates to the contents frame; its report tree
	/// stops at the tree control's licence check (the report kinds are tested in Business/ReportContainerTests).
	/// </summary>
	public class ReportsDesktopTests
	{
		[Fact]
		public void CalendarHandsTheChosenDayOrWeekToTheContentsAndTheTreeStopsAtTheLicence()
		{
			WebSession web = WebSession.Administrator();
			Assert.Contains("CalendarFrame.aspx", web.Get("ReportsDesktop/DesktopLeftMenu.aspx"));

			// the calendar opens on this week, Monday to Sunday
			DateTime today = DateTime.Today;
			DateTime monday = today.AddDays(today.DayOfWeek == DayOfWeek.Sunday ? -6 : 1 - (int)today.DayOfWeek);
			string calendar = web.Get("ReportsDesktop/CalendarFrame.aspx");
			Assert.Contains(Range(monday, monday.AddDays(6)), calendar);

			// a day, then the week of the 10th, as the calendar's links post them (days since 1 January 2000)
			string day = web.Post("ReportsDesktop/CalendarFrame.aspx", calendar, "CalendarMenu$ReportCalendar", Days(today).ToString(), null);
			Assert.Contains(Range(today, today), day);
			DateTime tenth = new DateTime(today.Year, today.Month, 10);
			DateTime sunday = tenth.AddDays(-(int)tenth.DayOfWeek);
			// (Mono's calendar selects the week and the day after it: the range starts on that Sunday)
			string week = web.Post("ReportsDesktop/CalendarFrame.aspx", day, "CalendarMenu$ReportCalendar", "R" + Days(sunday) + "07", null);
			Assert.Contains("parent.fSetViewReportDate('" + sunday.ToFileTime() + "', '", week);

			using (HttpWebResponse response = web.Send("ReportsDesktop/TreeFrame.aspx", "Mozilla/5.0", null))
			{
				Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
				Assert.Contains("No licence was found for UltraWebTree", WebSession.Text(response));
			}
			Assert.Contains("ReportTitleLabel", web.Get("ReportsDesktop/ContentsFrame.aspx?ReportStartDate=" + today.ToFileTime() + "&ReportEndDate=" + today.ToFileTime()));
		}

		private static string Range(DateTime first, DateTime last)
		{
			return "parent.fSetViewReportDate('" + first.ToFileTime() + "', '" + last.ToFileTime() + "');";
		}

		private static int Days(DateTime date)
		{
			return (date - new DateTime(2000, 1, 1)).Days;
		}
	}
}
