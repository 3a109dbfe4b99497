<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.GeneralScheduler" %>
<table cellspacing="0" cellpadding="4">
	<tr><td><b><asp:Label id="Label24" runat="server" /></b></td></tr>
	<tr><td><asp:CheckBox id="SchedulerEnabledCheckBox" runat="server" /></td></tr>
	<tr><td><asp:Button id="ForceSchedulerButton" runat="server" CssClass="psButton" /></td></tr>
</table>
