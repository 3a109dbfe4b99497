/*
 * Builds a date-picker menu for reports. On first load it fills the month and year lists, shows
 * the current month and preselects the current Monday-to-Sunday week. Changing either list moves
 * the calendar's visible month, and paging the calendar moves the lists back; both directions map
 * a year to its list index as year minus 2001. Every selection change sends the first and last
 * selected dates to the parent frame through a registered script call.
 */
using System;
using System.Globalization;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop.CommonControls
{
	public class CalendarMenu : ControlBase
	{
	
		protected System.Web.UI.WebControls.DropDownList MonthDropDownList;
		protected System.Web.UI.WebControls.DropDownList YearDropDownList;
		public System.Web.UI.WebControls.Calendar ReportCalendar;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				DateTime currentTime = DateTime.Now;
				string[] MonthName;
				int[] Year = this.Numbers(2001,currentTime.Year,1);
				DateTimeFormatInfo dtinfo = new DateTimeFormatInfo();
				MonthName = dtinfo.MonthNames;
				
				MonthDropDownList.DataSource =MonthName;
				MonthDropDownList.DataBind();
				// MonthNames holds thirteen entries, so dropping the last leaves twelve and each
				// index equals month minus one.
				MonthDropDownList.Items.RemoveAt(MonthDropDownList.Items.Count-1);
			
				YearDropDownList.DataSource = Year;
				YearDropDownList.DataBind();

				MonthDropDownList.SelectedIndex=currentTime.Month-1;
				YearDropDownList.SelectedIndex=currentTime.Year-2001;
			
				this.ChangeCalendarSelection();
			
				//**************************生成一个星期
				DateTime myTime=DateTime.Now;
				DateTime currentCalendar;
				int minDayCount = 0;
				// Starts the week on Monday: for a Wednesday (value 3) the offset is -2, while a
				// Sunday (value 0) needs -6 to reach the previous Monday.
				if (myTime.DayOfWeek!=DayOfWeek.Sunday)
				{
					minDayCount=-(int)myTime.DayOfWeek+1;
				}
				else
				{
					minDayCount=-6;
				}
				for (int i=0;i<7;i++)
				{
					currentCalendar=myTime.AddDays(minDayCount);
					ReportCalendar.SelectedDates.Add(currentCalendar);
					minDayCount++;
				}
				// Reports the initial week to the parent the same way a user selection would.
				ReportCalendar_SelectionChanged(ReportCalendar,null);
			}
		}
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}
		
		private void InitializeComponent()
		{	
			this.MonthDropDownList.SelectedIndexChanged += new System.EventHandler(this.ChangeSelection);
			this.YearDropDownList.SelectedIndexChanged += new System.EventHandler(this.ChangeSelection);
			this.ReportCalendar.SelectionChanged += new System.EventHandler(this.ReportCalendar_SelectionChanged);
			this.ReportCalendar.VisibleMonthChanged +=new System.Web.UI.WebControls.MonthChangedEventHandler(this.ReportCalendar_VisibleMonthChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		public void ChangeSelection(object sender, System.EventArgs e)
		{
			this.ChangeCalendarSelection();
			return;
		}
		private void ChangeCalendarSelection()
		{
			// Adding 2001 to the year index undoes the list mapping, and day 1 shows the start of
			// the chosen month.
			ReportCalendar.VisibleDate=new DateTime(YearDropDownList.SelectedIndex+2001, MonthDropDownList.SelectedIndex+1, 1);
		}
		protected void ReportCalendar_SelectionChanged(object sender, System.EventArgs e)
		{
			SelectedDatesCollection SelectedDays =ReportCalendar.SelectedDates;
			int intSelDayCount = SelectedDays.Count;
			// Requires at least one selected date.
			DateTime FirstDay = SelectedDays[0];
			DateTime LastDay = SelectedDays[intSelDayCount-1];

			(this.Page as PageBase).ClientScriptingManager.AddGlobalScriptCode("parent.fSetViewReportDate('"+
				FirstDay.ToFileTime()+
				   "', '"+LastDay.ToFileTime()+"');");
		}
		
		protected int[] Numbers(int intStartNumber,int intEndNumber,int intIncreasement)
		{
			// Counts the terms of the stepped sequence: start 3, end 9 and step 2 give (9-3)/2+1 =
			// 4 slots, holding 3, 5, 7 and 9.
			int [] arrNumbers =new int[(intEndNumber-intStartNumber)/intIncreasement+1];
			int arrIndex=0;
			for(;intStartNumber<=intEndNumber;intStartNumber=intStartNumber+intIncreasement)
			{
				arrNumbers[arrIndex++]=intStartNumber;
			}
			return arrNumbers;
		}
		
		private void ReportCalendar_VisibleMonthChanged(object sender, System.Web.UI.WebControls.MonthChangedEventArgs e)
		{
			// Syncs only when the visible year is in the list, from 2001 up to the last entry;
			// otherwise the lists keep their old selection.
			if(this.ReportCalendar.VisibleDate.Year - 2001 <= this.YearDropDownList.Items.Count-1)
			{
				if(this.ReportCalendar.VisibleDate.Year >= 2001)
				{
					this.MonthDropDownList.SelectedIndex = this.ReportCalendar.VisibleDate.Month - 1;
					this.YearDropDownList.SelectedIndex = this.ReportCalendar.VisibleDate.Year - 2001;
				}
			}
		}
	}
}
