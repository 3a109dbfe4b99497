<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop.DesktopLeftMenu" %>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<script type="text/javascript">
	// the report tree (TreeFrame) chooses the report, the calendar (CalendarFrame) its date range; the
	// contents frame of the desktop shows the chosen report for the chosen range
	var gReportID = "";
	var gReportStartDate = "";
	var gReportEndDate = "";
	function fShowReport()
	{
		var url = "ContentsFrame.aspx?ReportID=" + gReportID;
		if( "" != gReportStartDate && "" != gReportEndDate )
		{
			url += "&ReportStartDate=" + gReportStartDate + "&ReportEndDate=" + gReportEndDate;
		}
		if( "" == gReportID )
		{
			url = url.replace( "ReportID=&", "" ).replace( "?ReportID=", "" );
		}
		parent.gDesktopContentsLoader.LoadMaster( url );
	}
	function fSetViewReport( reportID )
	{
		gReportID = reportID;
		fShowReport();
	}
	function fSetViewReportDate( startDate, endDate )
	{
		gReportStartDate = startDate;
		gReportEndDate = endDate;
		fShowReport();
	}
	</script>
</head>
<frameset rows="*,240" border="1" frameborder="1" framespacing="2">
	<frame id="PSDTreeFRAME" name="PSDTreeFRAME" src="TreeFrame.aspx" scrolling="auto" frameborder="1" />
	<frame id="PSDCalendarFRAME" name="PSDCalendarFRAME" src="CalendarFrame.aspx" scrolling="auto" frameborder="1" />
</frameset>
</html>
