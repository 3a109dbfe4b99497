<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.ServiceLevelNotification" %>
<script type="text/javascript" src="../Javascript/ServiceLevelNotification.js"></script>
<input type="hidden" id="IncidentStatusNotificationData" name="IncidentStatusNotificationData" value="<%= Server.HtmlEncode( IncidentStatusNotificationData ) %>" />
<input type="hidden" id="IncidentStatusNotificationStates" name="IncidentStatusNotificationStates" value="<%= Server.HtmlEncode( IncidentStatusNotificationStates ) %>" />
<table cellspacing="0" cellpadding="4">
	<tr><td colspan="2"><b><asp:Label id="Label18" runat="server" /></b></td></tr>
	<tr><td colspan="2"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
	<tr><td valign="top"><asp:Label id="Label1" runat="server" /></td><td><asp:ListBox id="IncidentCreatedListBox" runat="server" SelectionMode="Multiple" Rows="4" /></td></tr>
	<tr><td valign="top"><asp:Label id="Label4" runat="server" /></td><td><asp:ListBox id="IncidentPersonReassagniedListbox" runat="server" SelectionMode="Multiple" Rows="4" /></td></tr>
	<tr><td valign="top"><asp:Label id="Label2" runat="server" /></td><td><asp:ListBox id="IncidentGroupReassagniedListbox" runat="server" SelectionMode="Multiple" Rows="5" /></td></tr>
	<tr><td></td><td><asp:ListBox id="IncidentUpdatedListbox" runat="server" SelectionMode="Multiple" Rows="4" /></td></tr>
	<tr><td valign="top"><asp:Label id="IncidentStatusChangedToLabel" runat="server" /></td><td><table id="IncidentStatusNotificationTable" class="psGrid" cellspacing="0" cellpadding="2"></table></td></tr>
</table>
<script type="text/javascript">fServiceLevelNotification( "IncidentStatusNotificationData", "IncidentStatusNotificationStates", "IncidentStatusNotificationTable" );</script>
