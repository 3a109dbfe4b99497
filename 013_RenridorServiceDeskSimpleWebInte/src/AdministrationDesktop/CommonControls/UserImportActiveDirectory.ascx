<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.UserImportActiveDirectory" %>
<table cellspacing="0" cellpadding="3" width="100%">
	<tr><td><asp:Label id="PathTextLabel" runat="server" /></td><td><asp:TextBox id="PathTextBox" runat="server" Columns="60" /></td></tr>
	<tr><td><asp:Label id="UsernameLabel" runat="server" /></td><td><asp:TextBox id="UsernameTextbox" runat="server" Columns="40" /></td></tr>
	<tr><td><asp:Label id="PasswordLabel" runat="server" /></td><td><asp:TextBox id="PasswordTextbox" runat="server" Columns="40" /></td></tr>
	<tr><td><asp:Label id="FilterTextLabel" runat="server" /></td><td><asp:TextBox id="FilterTextBox" runat="server" Columns="60" /></td></tr>
	<tr><td><asp:Label id="DestinationGroupLabel" runat="server" /></td><td><asp:DropDownList id="DestinationGroupDropDownList" runat="server" /></td></tr>
	<tr><td><asp:Label id="DestinationRoleLabel" runat="server" /></td><td><asp:DropDownList id="DestinationRoleDropdownlist" runat="server" /></td></tr>
	<tr><td valign="top"><asp:Label id="TranslationTableLabel" runat="server" /></td><td><asp:TextBox id="TranslationTableTextBox" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
</table>
