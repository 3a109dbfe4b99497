<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop.CommonControls.CalendarMenu" %>
<asp:DropDownList id="MonthDropDownList" runat="server" AutoPostBack="true" />
<asp:DropDownList id="YearDropDownList" runat="server" AutoPostBack="true" />
<asp:Calendar id="ReportCalendar" runat="server" SelectionMode="DayWeek" />
