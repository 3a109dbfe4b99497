<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.KnowledgeBaseView" %>
<table cellspacing="0" cellpadding="4">
	<tr><td colspan="2"><b><asp:Label id="TopLabel" runat="server" /></b></td></tr>
	<tr><td><asp:CheckBox id="PublicKnowledgeBaseCheckBox" runat="server" /></td><td><asp:Label id="PublicKnowledgeBaseLabel" runat="server" AssociatedControlID="PublicKnowledgeBaseCheckBox" /></td></tr>
	<tr><td><asp:CheckBox id="AllowIndexingCheckBox" runat="server" /></td><td><asp:Label id="AllowIndexingLabel" runat="server" AssociatedControlID="AllowIndexingCheckBox" /></td></tr>
	<tr><td colspan="2"><b><asp:Label id="SearchSectionLabel" runat="server" /></b></td></tr>
	<tr><td colspan="2"><asp:Label id="SearchDisplayModeLabel" runat="server" /><asp:RadioButtonList id="SearchDisplayModeRadioButtonList" runat="server" /></td></tr>
</table>
