<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.IncidentCategoryGeneral" %>
<table cellspacing="0" cellpadding="4">
	<tr><td><asp:Label id="NameLabel" runat="server" /></td><td><asp:TextBox id="NameTextBox" runat="server" Columns="50" /></td></tr>
	<tr><td></td><td><asp:CheckBox id="ActiveCheckBox" runat="server" /></td></tr>
</table>
