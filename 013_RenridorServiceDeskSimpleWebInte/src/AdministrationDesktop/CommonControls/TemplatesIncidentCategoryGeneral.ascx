<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.TemplatesIncidentCategoryGeneral" %>
<table cellspacing="0" cellpadding="4">
	<tr><td><asp:Label id="NameLabel" runat="server" /></td><td><asp:TextBox id="NameTextBox" runat="server" Columns="50" /></td></tr>
</table>
