<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.EmailSettingsIMAP" %>
<table cellspacing="0" cellpadding="4">
	<tr><td colspan="2"><b><asp:Label id="IMAPSectionLabel" runat="server" /></b></td></tr>
	<tr><td colspan="2"><asp:CheckBox id="IMAPEnableCheckBox" runat="server" /></td></tr>
	<tr>
		<td><asp:Label id="IMAPServerLabel" runat="server" /></td>
		<td><asp:TextBox id="IMAPServerTextbox" runat="server" Width="240" /></td>
	</tr>
	<tr>
		<td><asp:Label id="IMAPPortLabel" runat="server" /></td>
		<td><asp:TextBox id="IMAPPortTextbox" runat="server" Width="60" /></td>
	</tr>
	<tr>
		<td><asp:Label id="IMAPUsernameLabel" runat="server" /></td>
		<td><asp:TextBox id="IMAPUsernameTextbox" runat="server" Width="240" /></td>
	</tr>
	<tr>
		<td><asp:Label id="IMAPPasswordLabel" runat="server" /></td>
		<td><input type="password" name="IMAPPasswordINPUT" value="<%= Server.HtmlEncode(IMAPPasswordText) %>" style="width: 240px" /></td>
	</tr>
	<tr><td colspan="2"><asp:CheckBox id="IMAPPeekCheckBox" runat="server" /></td></tr>
	<tr><td colspan="2"><asp:Button id="TestIMAPButton" runat="server" CssClass="psButton" /></td></tr>
	<tr><td colspan="2"><b><asp:Label id="AddFolderSectionLabel" runat="server" /></b></td></tr>
	<tr>
		<td><asp:Label id="NewFolderLabel" runat="server" /></td>
		<td><asp:TextBox id="NewFolderTextbox" runat="server" Width="160" /> <asp:Button id="AddFolderButton" runat="server" CssClass="psButton" /></td>
	</tr>
	<tr>
		<td valign="top"><asp:Label id="FolderListLabel" runat="server" /></td>
		<td><asp:ListBox id="FolderListbox" runat="server" Rows="5" Width="160" /> <asp:Button id="DeleteFolderButton" runat="server" CssClass="psButton" /></td>
	</tr>
</table>
