<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ContentsFrameStructure" %>
<%@ Register TagPrefix="uc" TagName="GeneralMenu" Src="~/CommonControls/GeneralMenu.ascx" %>
<table class="psContentsFrame" cellspacing="0" cellpadding="0" width="100%">
	<tr>
		<td class="psTopMenuBar"><uc:GeneralMenu id="MM" runat="server" /></td>
	</tr>
	<tr>
		<td class="psContents"><span id="ContentSPAN" runat="server"></span></td>
	</tr>
</table>
