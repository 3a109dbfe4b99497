<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.UserImportFile" %>
<table cellspacing="0" cellpadding="3" width="100%">
	<tr><td><asp:Label id="SourceFileLabel" runat="server" /></td><td><input id="SourceFileINPUT" type="file" runat="server" /><asp:Button id="SourceFileButton" runat="server" Visible="false" /></td></tr>
	<tr><td><asp:Label id="DelimiterLabel" runat="server" /></td><td><asp:TextBox id="DelimiterTextbox" runat="server" Columns="2" /></td></tr>
	<tr><td><asp:Label id="DestinationGroupLabel" runat="server" /></td><td><asp:DropDownList id="DestinationGroupDropDownList" runat="server" /></td></tr>
	<tr><td><asp:Label id="DestinationRoleLabel" runat="server" /></td><td><asp:DropDownList id="DestinationRoleDropdownlist" runat="server" /></td></tr>
	<tr><td valign="top"><asp:Label id="TranslationTableLabel" runat="server" /></td><td><asp:TextBox id="TranslationTableTextBox" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
</table>
