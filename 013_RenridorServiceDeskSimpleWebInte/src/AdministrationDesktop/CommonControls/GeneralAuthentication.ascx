<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.GeneralAuthentication" %>
<table cellspacing="0" cellpadding="4">
	<tr><td colspan="2"><asp:CheckBox id="EnableDomainSelectionCheckBox" runat="server" /></td></tr>
	<tr><td colspan="2"><b><asp:Label id="AddDomainSectionLabel" runat="server" /></b></td></tr>
	<tr>
		<td><asp:Label id="NewDomainLabel" runat="server" /></td>
		<td><asp:TextBox id="NewDomainTextbox" runat="server" Width="160" /> <asp:Button id="AddDomainButton" runat="server" CssClass="psButton" /></td>
	</tr>
	<tr>
		<td valign="top"><asp:Label id="DomainListLabel" runat="server" /></td>
		<td><asp:ListBox id="DomainsListbox" runat="server" Rows="5" Width="160" /> <asp:Button id="DeleteDomainButton" runat="server" CssClass="psButton" /></td>
	</tr>
</table>
