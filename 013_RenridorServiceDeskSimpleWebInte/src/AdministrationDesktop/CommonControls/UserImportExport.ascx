<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.UserImportExport" %>
<%@ Register TagPrefix="uc" TagName="DesktopPopUpIcon" Src="~/CommonControls/DesktopPopUpIcon.ascx" %>
<table cellspacing="0" cellpadding="8">
	<tr>
		<td><uc:DesktopPopUpIcon id="ActiveDirectoryDesktopPopUpIcon" runat="server" /></td>
		<td><uc:DesktopPopUpIcon id="ImportFromFileDesktopPopUpIcon" runat="server" /></td>
	</tr>
</table>
