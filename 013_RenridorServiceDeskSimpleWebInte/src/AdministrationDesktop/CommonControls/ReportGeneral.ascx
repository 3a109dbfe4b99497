<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.ReportGeneral" %>
<table cellspacing="0" cellpadding="4">
	<tr><td><asp:Label id="ReportNameLabel" runat="server" /></td><td><asp:TextBox id="ReportNameTextBox" runat="server" Columns="50" /></td></tr>
	<tr><td><asp:Label id="ReportGroupLabel" runat="server" /></td><td><asp:DropDownList id="SelectReportGroupDropDownList" runat="server" /></td></tr>
	<tr><td><asp:Label id="ReportPathLabel" runat="server" /></td><td><asp:TextBox id="ReportPathTextBox" runat="server" Columns="50" /></td></tr>
	<tr><td></td><td><input id="FileInput" type="file" runat="server" /> <asp:Button id="ImportReportDefinitionButton" runat="server" CssClass="psButton" /></td></tr>
</table>
