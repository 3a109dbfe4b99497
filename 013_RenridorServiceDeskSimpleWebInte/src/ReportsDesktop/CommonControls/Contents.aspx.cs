/*
 * Renders one report, chosen by query string, as an Infragistics chart plus a data grid with
 * headers, totals and per-row click handlers. Page_Load reads the date range and report ID, or
 * falls back to report 1 over the current Monday-to-Sunday week, looks the report up through
 * TreeFrame.FindReport and passes its container type to Display2DChart. That method fetches the
 * report table through the business-layer entity manager, sets up and binds the chart, and lets
 * CalculateDecisionForWriteXLabel decide whether to swap the chart's rows and columns. It then
 * calls FillEntityDataGrid, which stores the report type in _reportContainerEnum before binding
 * the grid, because EntityDataGrid_ItemDataBound reads that field to size cells and pick each
 * row's popup script.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Renridor.ServiceDesk.BusinessEntities;
using Renridor.ServiceDesk.BusinessProcesses;
using Renridor.ServiceDesk.SimpleWebInterface.Styles;
using Renridor.ServiceDesk.SimpleWebInterface.CommonControls;
using Infragistics.WebUI.UltraWebChart;
using Infragistics.WebUI.UltraWebNavigator;
using Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop;
using Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop;
using JaltaZo;

namespace Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop.CommonControls
{
	/// <summary>
	/// Shows a report as a chart and a data grid.
	/// </summary>
	public class Contents : ControlBase
	{
		protected System.Web.UI.WebControls.Label ReportTitleLabel;
		protected System.Web.UI.WebControls.Label  ReportDescriptionLabel;
		protected System.Web.UI.WebControls.Label DateLabel;
		protected Infragistics.WebUI.UltraWebChart.UltraChart UltraChart1;
		protected Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DataGridBase EntityDataGrid;

		/// <summary>
		/// Report type of the grid being bound. FillEntityDataGrid sets it just before DataBind so
		/// that EntityDataGrid_ItemDataBound, raised during that bind, can choose each row's
		/// onclick popup.
		/// </summary>
		protected ReportContainerEnum _reportContainerEnum;


		/// <summary>
		/// Reporting range passed to the business layer. Page_Load fills it from the query string
		/// or from the current week; when a ReportID is given without both dates, both stay at
		/// DateTime's default value.
		/// </summary>
		DateTime startDate ;
		DateTime endDate ;

		/// <summary>
		/// Builds the page on each load: no-cache headers, date range, chart axis defaults, then
		/// the report lookup and rendering inside a try whose empty catch leaves the page with
		/// whatever labels and controls were already set when anything throws.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Enable Response Buffering so we can clear reponses AddHeader various headers to prevent browser caching of the HTML (primarily for Netscape)
			//
			Response.Buffer = true;
			Response.Expires = 0;
			Response.AddHeader( "pragma", "no-cache" );
			Response.AddHeader( "cache-control", "private" );

			// Both dates arrive as Windows file-time tick counts (100-nanosecond intervals since
			// 1601), which FromFileTime turns into local DateTime values.
			string rawStartDate = Request.QueryString["ReportStartDate"];
			string rawEndDate = Request.QueryString["ReportEndDate"];

			if ( rawStartDate != null && rawStartDate != string.Empty &&
				rawEndDate != null && rawEndDate != string.Empty)
			{
				// long.Parse runs outside the try block, so a non-numeric or out-of-range value
				// throws from Page_Load instead of being swallowed by the catch below.
				startDate = DateTime.FromFileTime(long.Parse(rawStartDate));
				endDate = DateTime.FromFileTime(long.Parse(rawEndDate));
			}

			// Y-axis labels print the raw data value through the "#" custom format, so no
			// decimals, with percentage-style tickmarks; Display2DChart later sets the tick
			// interval from the largest quantity.
			UltraChart1.Axis.Y.Labels.ItemFormat = Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.General;
			UltraChart1.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:#>";
			UltraChart1.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Percentage;


			string reportID = Request.QueryString["ReportID"];
			// Hidden first so that Display2DChart is the only code that can make it visible; the
			// check after the call relies on this to tell a missing or empty report from one with
			// rows.
			UltraChart1.Visible = false;
			

			try
			{
				if (reportID != null)
				{
					// Parsing the ID and looking up the report can throw; if FindReport returns
					// null, the property access below throws too, and each such exception lands in
					// the empty catch with the labels unset.
					long foundReportID = long.Parse(reportID);

					ReportPresentationItem foundReportPresentationItem = TreeFrame.FindReport(foundReportID);

					// Display2DChart receives the report's container type and the query-string
					// range; it sets chart visibility, fills the grid and writes DateLabel.
					Display2DChart(foundReportPresentationItem.ReportContainerType,
						startDate, endDate, UltraChart1);
					// These first assignments are replaced by the branch just below, which picks
					// either the no-records message or the same report texts again.
					ReportTitleLabel.Text = foundReportPresentationItem.LongReportName;
					ReportDescriptionLabel.Text = foundReportPresentationItem.ReportDescription;

					// Visible is still false when the report was not found or had zero rows; the
					// title then carries the no-records message and the description a single
					// space.
					if (!UltraChart1.Visible)
					{
						ReportTitleLabel.Text = base.GetLanguageLabel(LanguageLabelEnum.NoRecordsFountMessageLabel);
						ReportDescriptionLabel.Text =" ";
					}
					else
					{
						ReportTitleLabel.Text = foundReportPresentationItem.LongReportName;
						ReportDescriptionLabel.Text = foundReportPresentationItem.ReportDescription;
					}
				}
				else
				{
					// Report 1 is shown when no ReportID is given.
					long foundReportID = 1;
					// This finds the current week when no report is asked for. DayOfWeek counts
					// Sunday as 0 and Monday as 1, so on a Wednesday (3) the start offset is -3 +
					// 1 = -2, which lands on Monday, and the end offset is 7 - 3 = 4, which
					// lands on the following Sunday at 00:00.
					DateTime tempDate = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,0,0,0);
					int addDaysNumber = 0;

					if (tempDate.DayOfWeek != DayOfWeek.Sunday)
					{
						addDaysNumber = -1 * (int)tempDate.DayOfWeek + 1; 
						startDate = tempDate.AddDays(addDaysNumber);
						addDaysNumber = (7 - (int)tempDate.DayOfWeek); 
						endDate = tempDate.AddDays(addDaysNumber);
					}
					else
					{
						// On a Sunday the week runs from the Monday six days earlier up to this
						// Sunday at 00:00, the same Sunday end as on the other
						// six days.
						addDaysNumber = -6; 
						startDate = tempDate.AddDays(addDaysNumber);
						endDate = tempDate ;
					}

					// Unlike the ReportID branch, this one does not swap in the no-records message
					// when the chart stays hidden, so the report name and description show even
					// with no data.
					ReportPresentationItem foundReportPresentationItem = TreeFrame.FindReport(foundReportID);

					Display2DChart(foundReportPresentationItem.ReportContainerType,
						startDate, endDate, UltraChart1);
					ReportTitleLabel.Text = foundReportPresentationItem.LongReportName;
					ReportDescriptionLabel.Text = foundReportPresentationItem.ReportDescription;
					
				}
			}
			catch {}
		

		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that the Load and ItemDataBound handlers
		/// are attached before those events can fire.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.EntityDataGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.EntityDataGrid_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Fetches the report table for the type and date range and, when it has rows, binds it to
		/// the chart and the grid. A null result or an empty table leaves the chart hidden and the
		/// grid unbound in this method, and DateLabel is written in every case.
		/// </summary>
		private void Display2DChart(ReportContainerEnum reportContainerType, 
			DateTime startDate, DateTime endDate, Infragistics.WebUI.UltraWebChart.UltraChart Chart)
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.ReportContainerEntityManager);

			// The filter carries start, end and type; FindEntity also gets a fresh empty entity
			// and mask from the same manager, and its result is checked for null and then for zero
			// rows.
			FindEntityData findEntityData = new FindEntityData();
			findEntityData.FindFilter.Add(enumFindEntity.ReportContainerStartDate, startDate);
			findEntityData.FindFilter.Add(enumFindEntity.ReportContainerEndDate, endDate);
			findEntityData.FindFilter.Add(enumFindEntity.ReportContainerType, reportContainerType);
			
			ReportContainerEntity reportContainerEntityEmpty = (ReportContainerEntity)entityManager.CreateEmptyEntity();

			findEntityData.Entity = reportContainerEntityEmpty;
			findEntityData.EntityMask = entityManager.CreateEmptyEntity();
			
			IEntity foundReport = entityManager.FindEntity(findEntityData);

			if (foundReport == null)
			{
				Chart.Visible = false;
			}
			else if 
				(((ReportContainerEntity)foundReport).GetTable().Rows.Count!=
				0)
			{
				
				// The whole table is the chart source; the IncludeColumn calls below narrow what
				// is plotted.
				Chart.Data.DataSource = foundReport.GetTable();

				ReportContainerEntity reportContainerEntity = (ReportContainerEntity)foundReport;
				// The largest Quantity sets the Y tick spacing: up to 10 gives one tick per unit,
				// otherwise a tenth of the maximum rounded up, so a maximum of 47 gives 4.7,
				// rounded to 5, about ten ticks. With every quantity at zero or below the maximum
				// stays 0 and the interval is 1.
				long maxPercentageRange =0;
				foreach (Renridor.ServiceDesk.BusinessEntities.ReportContainerDataSet.ReportContainerRow reportContainerRow
							 in reportContainerEntity.ReportContainer.Rows)
				{
				
					if (maxPercentageRange < reportContainerRow.Quantity)
					{
						maxPercentageRange = reportContainerRow.Quantity;
					}
				}
				
				if ( maxPercentageRange <=10)
				{
					Chart.Axis.Y.TickmarkInterval = 1;
				}
				else
				{
					Chart.Axis.Y.TickmarkInterval = Math.Ceiling(0.1*maxPercentageRange) ;
				}


				// Only columns 1 and 2 of the table are plotted; column 0 and columns 3 to 9 are
				// excluded.
				Chart.Data.IncludeColumn(0, false);
				Chart.Data.IncludeColumn(1, true);
				Chart.Data.IncludeColumn(2, true);
				Chart.Data.IncludeColumn(3, false);
				Chart.Data.IncludeColumn(4, false);
				Chart.Data.IncludeColumn(5, false);
				Chart.Data.IncludeColumn(6, false);
				Chart.Data.IncludeColumn(7, false);
				Chart.Data.IncludeColumn(8, false);
				Chart.Data.IncludeColumn(9, false);
				
				// Runs before DataBind so that any row/column swap and X-label format it sets are
				// already in place when the chart binds.
				CalculateDecisionForWriteXLabel(foundReport ,
					reportContainerType,  startDate,  endDate,
					 Chart);
				
				Chart.Data.DataBind();

				Chart.Visible = true;

				// The grid is filled only on this path, so for a missing or empty report it is not
				// bound here.
				FillEntityDataGrid(foundReport, reportContainerType);
			}
			else
			{
				Chart.Visible = false ;
			}

	
			// The end is shown as the last second of its day: an end of Sunday 00:00 displays as
			// Sunday 23:59:59, so the default week reads from Monday 00:00 to Sunday 23:59:59.
			DateLabel.Text = startDate.ToString() +" - "+ endDate.AddDays(1).AddSeconds(-1).ToString();
		}

		/// <summary>
		/// Takes the same steps as Display2DChart with the same settings: lookup by type and range,
		/// Y tick spacing from the largest quantity, columns 1 and 2 plotted, label decision, bind,
		/// grid fill and the date label.
		/// </summary>
		private void Display3DChart(ReportContainerEnum reportContainerType, 
			DateTime startDate, DateTime endDate, Infragistics.WebUI.UltraWebChart.UltraChart Chart)
		{
			IBusinessService businessService = BusinessFactory.CreateService();
			IEntityManager entityManager = businessService.CreateEntityManager(EntityManagerEnum.ReportContainerEntityManager);

			FindEntityData findEntityData = new FindEntityData();
			findEntityData.FindFilter.Add(enumFindEntity.ReportContainerStartDate, startDate);
			findEntityData.FindFilter.Add(enumFindEntity.ReportContainerEndDate, endDate);
			findEntityData.FindFilter.Add(enumFindEntity.ReportContainerType, reportContainerType);

			ReportContainerEntity reportContainerEntityEmpty = (ReportContainerEntity)entityManager.CreateEmptyEntity();

			findEntityData.Entity = reportContainerEntityEmpty;
			findEntityData.EntityMask = entityManager.CreateEmptyEntity();

			IEntity foundReport = entityManager.FindEntity(findEntityData);

			if (foundReport == null)
			{
				Chart.Visible = false;
			}
			else if 
				(((ReportContainerEntity)foundReport).GetTable().Rows.Count!=
				0)
			{
				Chart.Data.DataSource = foundReport.GetTable();

				ReportContainerEntity reportContainerEntity = (ReportContainerEntity)foundReport;
				// Same tick rule as Display2DChart: a maximum of 8 gives an interval of 1, and a
				// maximum of 120 gives 12.
				long maxPercentageRange =0;
				foreach (Renridor.ServiceDesk.BusinessEntities.ReportContainerDataSet.ReportContainerRow reportContainerRow
							 in reportContainerEntity.ReportContainer.Rows)
				{
					
					if (maxPercentageRange < reportContainerRow.Quantity)
					{
						maxPercentageRange = reportContainerRow.Quantity;
					}
				}
				
				if ( maxPercentageRange <=10)
				{
					Chart.Axis.Y.TickmarkInterval = 1;
				}
				else
				{
					Chart.Axis.Y.TickmarkInterval = Math.Ceiling(0.1*maxPercentageRange) ;
				}

				Chart.Data.IncludeColumn(0, false);
				Chart.Data.IncludeColumn(1, true);
				Chart.Data.IncludeColumn(2, true);
				Chart.Data.IncludeColumn(3, false);
				Chart.Data.IncludeColumn(4, false);
				Chart.Data.IncludeColumn(5, false);
				Chart.Data.IncludeColumn(6, false);
				Chart.Data.IncludeColumn(7, false);
				Chart.Data.IncludeColumn(8, false);
				Chart.Data.IncludeColumn(9, false);
				
				CalculateDecisionForWriteXLabel(foundReport ,
					reportContainerType,  startDate,  endDate,
					 Chart);
				
				Chart.Data.DataBind();

				Chart.Visible = true;

				FillEntityDataGrid(foundReport, reportContainerType);
			}
			else
			{
				Chart.Visible = false ;
			}
	
			DateLabel.Text = startDate.ToString() +" - "+ endDate.AddDays(1).AddSeconds(-1).ToString();
		}


		/// <summary>
		/// Decides per report type whether MakeAxisXVerticale should swap the chart's rows and
		/// columns and switch the X axis to item labels. Types with no case in the switch leave the
		/// chart unchanged, and foundReport is read only for its row count, so it must be a
		/// ReportContainerEntity for those cases.
		/// </summary>
		public void CalculateDecisionForWriteXLabel(IEntity foundReport ,ReportContainerEnum reportContainerType, 
						DateTime startDate, DateTime endDate, 
						Infragistics.WebUI.UltraWebChart.UltraChart Chart)
		{

			// Days counts only whole days. A span under one day or over seven days is "all", so
			// the chart may switch to item labels. The default Wednesday week (Monday to
			// Sunday) spans 6 days and is not "all".
			TimeSpan spanDates = endDate - startDate;
			bool all = false;
			// For example, Monday 00:00 to Monday 18:00 gives Days 0, so "all"; a 30-day span
			// gives 30, also "all"; an exact 7-day span is not.
			if (spanDates.Days < 1)
			{
				all = true;
			}
			else if (spanDates.Days > 7)
			{
				all = true;
			}

			switch (reportContainerType)
			{
				// Day-of-week and weekly reports, like the two over-time reports further down,
				// swap only when the span is "all", whatever the row count.
				case ReportContainerEnum.DayOfWeekCalendarDate:
					
					if (all == true)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				case ReportContainerEnum.OpenedIncidentsForWeeklyTicket:
					
					if (all == true)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				// Closure classifications swap regardless of span or row count.
				case ReportContainerEnum.ClosureClassificationsByNumberOfClosedIncidents:
					MakeAxisXVerticale(Chart);
					break;
	
				// This and the following SLA, category, business-unit, monthly, service and
				// user-hour cases need both an "all" span and more than five rows;
				// GroupForDaysOfWeek over 30 days with 8 rows swaps, while the same 8 rows over 6
				// days do not.
				case ReportContainerEnum.GroupForDaysOfWeek:
					int rows = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (all == true && rows > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				case ReportContainerEnum.GroupForHourParts:
					int rows2 = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (all == true && rows2 > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;
				case ReportContainerEnum.SLAViolationForGroupByAssignationCalendarDateForDay:
					int rows3 = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (all == true && rows3 > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;
				case ReportContainerEnum.SLAViolationForGroupByOpenCalendarDateForDay:
					int rows4 = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (all == true && rows4 > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				case ReportContainerEnum.IncidentCategoriesByNumberOfRegisteredIncidents:
					int rows5 = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (all == true && rows5 > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				case ReportContainerEnum.BusinessUnitsByNumberOfRegisteredIncidents:
					int rows6 = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (all == true && rows6 > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				case ReportContainerEnum.OpenedIncidentsForMonthlyTicket:
					int rows7 = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (all == true && rows7 > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				case ReportContainerEnum.ClosedIncidentsOverTime:
					if (all == true)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				case ReportContainerEnum.RegisteredIncidentsOverTime:
					if (all == true)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				case ReportContainerEnum.ServicesByNumberOfRegisteredIncidents:
					int rows8 = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (all == true && rows8 > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				// Service users ignore the span: any result with more than five rows swaps, even
				// within a single week.
				case ReportContainerEnum.ServiceUsersByNumberOfRegisteredIncidents:
					int rows9 = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (rows9 > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;

				case ReportContainerEnum.UserForHourParts:
					int rows10 = ((ReportContainerEntity)foundReport).GetTable().Rows.Count;
					if (all == true && rows10 > 5)
					{
						MakeAxisXVerticale(Chart);
					}
					break;
			}//end switch
		}

		/// <summary>
		/// Swaps the rows and columns of the chart data and makes the X axis print item labels with
		/// an empty series format string; it only sets properties, and its callers invoke it before
		/// Chart.Data.DataBind.
		/// </summary>
		private void MakeAxisXVerticale(Infragistics.WebUI.UltraWebChart.UltraChart Chart)
		{
			Chart.Data.SwapRowsAndColumns = true;
			Chart.Axis.X.Labels.ItemFormat = Infragistics.UltraChart.Shared.Styles.AxisItemLabelFormat.ItemLabel;
			Chart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
			Chart.Axis.X.Labels.SeriesFormatString = "";
		}

		/// <summary>
		/// Sets column headers for the report type, sums Quantity for the footer, drops the
		/// percentage column for some types, then binds the report table through a DataView. Types
		/// with no case in the switch keep whatever header text columns 0 and 1 already have.
		/// </summary>
		private void FillEntityDataGrid(IEntity foundReport, ReportContainerEnum reportContainerType)
		{
			// Stored before DataBind because EntityDataGrid_ItemDataBound, raised during that
			// bind, reads it to choose each row's click action.
			_reportContainerEnum = reportContainerType;

			switch (reportContainerType)
			{
				case ReportContainerEnum.ServiceUsersByNumberOfRegisteredIncidents:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.UserName);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;

				case ReportContainerEnum.IncidentCategoriesByNumberOfRegisteredIncidents:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.Ticket);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;

				case ReportContainerEnum.DayOfWeekCalendarDate:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.CalendarDate);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;
				case ReportContainerEnum.ClosedIncidentsOverTime:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.CalendarDate);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;

				case ReportContainerEnum.RegisteredIncidentsOverTime:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.CalendarDate);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;

				case ReportContainerEnum.OpenedIncidentsForMonthlyTicket:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.IncidentNameLabel);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.IncidentByMonth);
					break;

				case ReportContainerEnum.OpenedIncidentsForWeeklyTicket:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.IncidentNameLabel);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.IncidentByWeekDay);
					break;
				
				case ReportContainerEnum.ServicesByNumberOfRegisteredIncidents:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.ServiceCaption);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;

				case ReportContainerEnum.ClosureClassificationsByNumberOfClosedIncidents:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.ClousureClasificationTypeLabel);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;

				case ReportContainerEnum.IncidentOriginsByNumberOfRegisteredIncidents:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.LabelOrigin);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;
				
				case ReportContainerEnum.HourPartCalendarDate:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.LabelHour);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;

				case ReportContainerEnum.UserForHourParts:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.ServicePerson);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;

				case ReportContainerEnum.GroupForHourParts:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.GroupCaption);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.HourParts);
					break;

				case ReportContainerEnum.GroupForDaysOfWeek:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.GroupCaption);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.HourParts);
					break;

				case ReportContainerEnum.SLAViolationForGroupByAssignationCalendarDateForDay:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.GroupCaption);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.HourParts);
					break;

				case ReportContainerEnum.SLAViolationForGroupByOpenCalendarDateForDay:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.GroupCaption);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;
				case ReportContainerEnum.BusinessUnitsByNumberOfRegisteredIncidents:
					EntityDataGrid.Columns[0].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.BusinessUnitCaption);
					EntityDataGrid.Columns[1].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.QuantityLabel);
					break;
			}

			// Column 2 gets the percentage header for every type, including those whose column 2
			// is removed further down.
			EntityDataGrid.Columns[2].HeaderText = this.GetLanguageLabel(LanguageLabelEnum.Percentage);

			ReportContainerEntity reportContainerEntity = (ReportContainerEntity)foundReport;
			// Sums Quantity over all rows, each cast to int; rows with 3, 5 and 2 give a footer
			// total of 10 beside the 100% label.
			int foundRecordsQuantity =0;
			for (int rowCounter = 0; rowCounter <((ReportContainerEntity)reportContainerEntity).ReportContainer.Rows.Count; rowCounter++)
			{
				foundRecordsQuantity += (int)((ReportContainerEntity)reportContainerEntity).ReportContainer[rowCounter].Quantity;
			}

			// Footer totals are written for every type except these five, all of which also lose
			// column 2 below; service-user and incident-category reports keep the total but lose
			// the 100% footer when their column 2 is removed.
			if (reportContainerType!=ReportContainerEnum.GroupForHourParts && 
				reportContainerType != ReportContainerEnum.GroupForDaysOfWeek && 
				reportContainerType != ReportContainerEnum.SLAViolationForGroupByAssignationCalendarDateForDay  && 
				reportContainerType != ReportContainerEnum.ClosedIncidentsOverTime   && 
				reportContainerType != ReportContainerEnum.OpenedIncidentsForMonthlyTicket)
			{
				EntityDataGrid.Columns[0].FooterText = this.GetLanguageLabel(LanguageLabelEnum.TotalLabel);
				EntityDataGrid.Columns[1].FooterText = foundRecordsQuantity.ToString();
				EntityDataGrid.Columns[2].FooterText = this.GetLanguageLabel(LanguageLabelEnum.HundredPercentLabel);
			}

			if (
				reportContainerType == ReportContainerEnum.OpenedIncidentsForMonthlyTicket   || 
				reportContainerType == ReportContainerEnum.ServiceUsersByNumberOfRegisteredIncidents || 
				reportContainerType == ReportContainerEnum.IncidentCategoriesByNumberOfRegisteredIncidents ||
				reportContainerType == ReportContainerEnum.GroupForDaysOfWeek ||
				reportContainerType == ReportContainerEnum.SLAViolationForGroupByAssignationCalendarDateForDay||
				reportContainerType == ReportContainerEnum.ClosedIncidentsOverTime ||
				reportContainerType == ReportContainerEnum.GroupForHourParts )
				 
				
			{
				// Removing column 2 leaves two cells per row, which EntityDataGrid_ItemDataBound
				// sizes 70/30 instead of 60/30/10, without the percentage suffix.
				EntityDataGrid.Columns.RemoveAt(2);
			}
			
			// A DataView over the report table is the grid source; ShowFooter is turned on before
			// DataBind so the footer row with the totals is rendered.
			DataView reportContainerDataView = new DataView(reportContainerEntity.GetTable());
			EntityDataGrid.DataSource = reportContainerDataView;
			
			EntityDataGrid.ShowFooter = true;
			EntityDataGrid.DataBind();
		}
		

		/// <summary>
		/// Binds the chart to a generated table: a Time column, three double columns and ten rows
		/// labelled "time 1" to "time 10", each value from Random.Next(1,10), which yields 1 to 9.
		/// The fixed seed 0 makes the values repeat on every call.
		/// </summary>
		private void FillChartOneColon(Infragistics.WebUI.UltraWebChart.UltraChart Chart)
		{
			System.Data.DataSet dataSet = new DataSet("MarketDataSet");
			dataSet.Tables.Add("Market1");
			Random random = new Random(0);
			
			dataSet.Tables[0].Columns.Add("Time", typeof(string));
			dataSet.Tables[0].Columns.Add("Product"+1, typeof(double));
			dataSet.Tables[0].Columns.Add("Product"+2, typeof(double));
			dataSet.Tables[0].Columns.Add("Product"+3, typeof(double));
			
			for (short i = 0; i < 10; i++)
			{
				dataSet.Tables[0].Rows.Add(new object[] {"time "+(i+1), random.Next(1,10), random.Next(1,10), random.Next(1,10)});
			}
			
			Chart.Data.DataSource = dataSet.Tables["Market1"];
			Chart.Data.DataBind();
		}

		/// <summary>
		/// Runs for every grid item, header and footer included, during EntityDataGrid.DataBind.
		/// Cell widths follow the column count, and data rows with a non-zero key get hover styling
		/// and an onclick popup chosen by _reportContainerEnum.
		/// </summary>
		private void EntityDataGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if (e.Item.Cells.Count == 3)
			{
				e.Item.Cells[0].Width = Unit.Percentage(60);
				e.Item.Cells[1].Width = Unit.Percentage(30);
				e.Item.Cells[2].Width = Unit.Percentage(10);

				if (e.Item.ItemType == ListItemType.AlternatingItem ||
					e.Item.ItemType == ListItemType.Item)
				{
					// Only item and alternating-item rows get the percentage label appended to
					// their third cell; header and footer text stays as FillEntityDataGrid set it.
					e.Item.Cells[2].Text +=	this.GetLanguageLabel(LanguageLabelEnum.Percentage);
				}
			}
			else if (e.Item.Cells.Count == 2)
			{
				e.Item.Cells[0].Width = Unit.Percentage(70);
				e.Item.Cells[1].Width = Unit.Percentage(30);
			}
			if (e.Item.ItemType == ListItemType.AlternatingItem ||
				e.Item.ItemType == ListItemType.Item)
			{
				// With no data keys on the grid, rows get neither hover style nor click script; a
				// key of 0 is skipped the same way, and HourPartCalendarDate rows get neither.
				if(EntityDataGrid.DataKeys.Count > 0)
				{
					// ItemIndex indexes DataKeys, so the key belongs to the row being bound.
					long dataKeyID = Convert.ToInt64(EntityDataGrid.DataKeys[e.Item.ItemIndex]);

					if (dataKeyID!=0)
					{
						if (_reportContainerEnum!=ReportContainerEnum.HourPartCalendarDate)						
						{
							// add mouse events
							DataGridStyle.SetMouseOverStyle(this, e);


							// Each cell of the row gets the same onclick script, so a click
							// anywhere on the row opens the popup. Types with no case here, such
							// as DayOfWeekCalendarDate or the two over-time reports, still get the
							// hover style but no onclick.
							foreach (TableCell tableCell in e.Item.Cells)
							{
								switch (_reportContainerEnum)
								{
									case ReportContainerEnum.ServicesByNumberOfRegisteredIncidents:
										tableCell.Attributes["onclick"] = ServiceEdit.BuildShowPopupScript((dataKeyID));									
										break;
									case ReportContainerEnum.GroupForDaysOfWeek :
										tableCell.Attributes["onclick"] = GroupEdit.BuildShowPopupScript((dataKeyID));									
										break;
									case ReportContainerEnum.GroupForHourParts :
										tableCell.Attributes["onclick"] = GroupEdit.BuildShowPopupScript((dataKeyID));									
										break;
									case ReportContainerEnum.SLAViolationForGroupByAssignationCalendarDateForDay:
										tableCell.Attributes["onclick"] = GroupEdit.BuildShowPopupScript((dataKeyID));									
										break;
									case ReportContainerEnum.SLAViolationForGroupByOpenCalendarDateForDay:
										tableCell.Attributes["onclick"] = GroupEdit.BuildShowPopupScript((dataKeyID));									
										break;
									case ReportContainerEnum.ServiceUsersByNumberOfRegisteredIncidents:
										// User popups pass 0 as their second argument, and
										// incident popups further down pass 0 and 0.
										tableCell.Attributes["onclick"] = UserEdit.BuildShowPopupScript((dataKeyID), 0);									
										break;
									case ReportContainerEnum.UserForHourParts:
										tableCell.Attributes["onclick"] = UserEdit.BuildShowPopupScript((dataKeyID), 0);									
										break;
									case ReportContainerEnum.OpenedIncidentsForMonthlyTicket:
										tableCell.Attributes["onclick"] = IncidentEdit.BuildShowPopupScript((dataKeyID), 0, 0);									
										break;
									case ReportContainerEnum.IncidentCategoriesByNumberOfRegisteredIncidents:
										tableCell.Attributes["onclick"] = IncidentCategoryEdit.BuildShowPopupScript((dataKeyID));									
										break;
									case ReportContainerEnum.IncidentOriginsByNumberOfRegisteredIncidents:
										tableCell.Attributes["onclick"] = IncidentOriginEdit.BuildShowPopupScript((dataKeyID));									
										break;
									case ReportContainerEnum.ClosureClassificationsByNumberOfClosedIncidents:
										tableCell.Attributes["onclick"] = IncidentClousureClasificationEdit.BuildShowPopupScript((dataKeyID));									
										break;
									case ReportContainerEnum.BusinessUnitsByNumberOfRegisteredIncidents:
										tableCell.Attributes["onclick"] = BusinessUnitEdit.BuildShowPopupScript((dataKeyID));									
										break;
									case ReportContainerEnum.OpenedIncidentsForWeeklyTicket:
										tableCell.Attributes["onclick"] = IncidentEdit.BuildShowPopupScript((dataKeyID), 0, 0);									
										break;

								}
							}
				
						}				
					}
				}
			}

		}

	}
}
