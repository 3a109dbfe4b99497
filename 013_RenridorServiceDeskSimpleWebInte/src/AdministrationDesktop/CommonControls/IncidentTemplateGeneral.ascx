<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.IncidentTemplateGeneral" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<%@ Register TagPrefix="uc" TagName="AttachmentStrip" Src="~/CommonControls/AttachmentStrip.ascx" %>
<table cellspacing="0" cellpadding="3" width="100%">
	<tr><td><asp:Label id="IncidentTemplateNameLabel" runat="server" /></td><td colspan="3"><asp:TextBox id="IncidentTemplateNameTextBox" runat="server" Width="100%" /></td></tr>
	<tr><td><asp:Label id="TitleLabel" runat="server" /></td><td colspan="3"><asp:TextBox id="TitleTextBox" runat="server" Width="100%" /></td></tr>
	<tr>
		<td><asp:Label id="ServiceUserLabel" runat="server" /></td>
		<td><uc:FindSingleEntity id="ServiceUserFindSingleEntity" runat="server" /></td>
		<td><asp:Label id="BusinessUnitLabel" runat="server" /></td>
		<td><asp:DropDownList id="BusinessUnitDropdownList" runat="server" AutoPostBack="true" /></td>
	</tr>
	<tr>
		<td><asp:Label id="StatusLabel" runat="server" /></td>
		<td><asp:DropDownList id="StatusDropDownList" runat="server" /></td>
		<td><asp:Label id="PriorityLabel" runat="server" /></td>
		<td><asp:DropDownList id="PriorityDropdownList" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="IncidentCategoryLabel" runat="server" /></td>
		<td><asp:DropDownList id="IncidentCategoryDropdownList" runat="server" /></td>
		<td><asp:Label id="OriginLabel" runat="server" /></td>
		<td><asp:DropDownList id="OriginDropdownlist" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="ToGroupLabel" runat="server" /></td>
		<td><asp:DropDownList id="GroupDropdownList" runat="server" AutoPostBack="true" /></td>
		<td><asp:Label id="ToPersonLabel" runat="server" /></td>
		<td><uc:FindSingleEntity id="SupportRepresentativeFindSingleEntity" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="ServiceLabel" runat="server" /></td>
		<td><asp:DropDownList id="ServiceDropdownList" runat="server" /></td>
		<td><asp:Label id="ClosureClassificationLabel" runat="server" /></td>
		<td><asp:DropDownList id="ClosureClassificationDropdownlist" runat="server" /></td>
	</tr>
	<tr><td colspan="4"><asp:Label id="ServiceLevelLabel" runat="server" /></td></tr>
	<tr>
		<td colspan="4">
			<asp:Label id="DescriptionLabel" runat="server" /><br />
			<textarea id="DescriptionTextArea" runat="server" rows="6" style="width:100%"></textarea>
		</td>
	</tr>
	<tr>
		<td colspan="4">
			<div id="ResolutionDiv" runat="server">
				<asp:Label id="ResolutionLabel" runat="server" /><br />
				<textarea id="ResolutionTextArea" runat="server" rows="6" style="width:100%"></textarea>
			</div>
		</td>
	</tr>
	<tr><td colspan="4"><uc:AttachmentStrip id="IncidentAttachementStrip" runat="server" /></td></tr>
	<tr><td colspan="4"><asp:Label id="HistoryLabel" runat="server" /><br /><psd:RichItemList id="HistoryRichItemList" runat="server" /></td></tr>
</table>
