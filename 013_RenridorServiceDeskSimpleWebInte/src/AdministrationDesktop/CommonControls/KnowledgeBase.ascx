<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.KnowledgeBase" %>
<table cellspacing="0" cellpadding="4">
	<tr><td><asp:Button id="ViewPropertiesButton" runat="server" CssClass="psButton" /></td><td><asp:Label id="ViewPropertiesLabel" runat="server" /></td></tr>
</table>
<asp:PlaceHolder runat="server" Visible="false">
	<asp:Button id="EmailServerButton" runat="server" /><asp:Label id="EmailServerLabel" runat="server" />
	<asp:Button id="ScheduleButton" runat="server" /><asp:Label id="ScheduleLabel" runat="server" />
	<asp:Button id="LicensingButton" runat="server" /><asp:Label id="LicensingLabel" runat="server" />
</asp:PlaceHolder>
