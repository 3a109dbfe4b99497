<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralPopUpEdit" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="uc" TagName="GeneralMenu" Src="~/CommonControls/GeneralMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="GeneralToolbar" Src="~/CommonControls/GeneralToolbar.ascx" %>
<%@ Register TagPrefix="uc" TagName="TopMenuRight" Src="~/CommonControls/TopMenuRight.ascx" %>
<%@ Register TagPrefix="uc" TagName="StatusBar" Src="~/CommonControls/StatusBar.ascx" %>
<table class="psPopUpEdit" cellspacing="0" cellpadding="0" width="100%">
	<tr>
		<td class="psTopMenuBar"><uc:GeneralMenu id="GM" runat="server" /></td>
		<td class="psTopMenuBar" align="right"><uc:TopMenuRight id="TMR" runat="server" /></td>
	</tr>
	<tr>
		<td class="psToolbarBar" colspan="2"><uc:GeneralToolbar id="GT" runat="server" /></td>
	</tr>
	<tr>
		<td class="psTabStripBar" colspan="2"><iewc:TabStrip id="TabStrip" runat="server" TargetID="MultiPage" /></td>
	</tr>
	<tr>
		<td class="psPopUpContents" colspan="2"><iewc:MultiPage id="MultiPage" runat="server" /></td>
	</tr>
	<tr>
		<td colspan="2"><uc:StatusBar id="SB" runat="server" /></td>
	</tr>
</table>
