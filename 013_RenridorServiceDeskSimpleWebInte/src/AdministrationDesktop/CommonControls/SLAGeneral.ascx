<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.SLAGeneral" %>
<table cellspacing="0" cellpadding="4">
	<tr><td><asp:Label id="NameLabel" runat="server" /></td><td><asp:TextBox id="NameTextBox" runat="server" Columns="50" /></td></tr>
	<tr><td><asp:Label id="ServiceLabel" runat="server" /></td><td><asp:DropDownList id="ServiceDropdownlist" runat="server" /></td></tr>
	<tr><td><asp:Label id="ServiceLevelLabel" runat="server" /></td><td><asp:DropDownList id="ServiceLevelDropdownlist" runat="server" /></td></tr>
	<tr><td><asp:Label id="DescriptionLabel" runat="server" /></td><td><asp:TextBox id="DescriptionTextBox" runat="server" Columns="50" /></td></tr>
</table>
