<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.WorkOrderHistoryGeneral" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<%@ Register TagPrefix="uc" TagName="ChooseDateTime" Src="~/CommonControls/ChooseDateTime.ascx" %>
<%@ Register TagPrefix="uc" TagName="AttachmentStrip" Src="~/CommonControls/AttachmentStrip.ascx" %>
<table cellspacing="0" cellpadding="3" width="100%">
	<tr>
		<td><asp:Label id="ModifedByLabel" runat="server" /></td>
		<td colspan="3"><uc:FindSingleEntity id="ModifedByFindSingleEntity" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="TitleLabel" runat="server" /></td>
		<td colspan="3"><asp:TextBox id="TitleTextBox" runat="server" Width="100%" /></td>
	</tr>
	<tr>
		<td><asp:Label id="StatusLabel" runat="server" /></td>
		<td><asp:DropDownList id="StatusDropDownList" runat="server" /></td>
		<td><asp:Label id="PriorityLabel" runat="server" /></td>
		<td><asp:DropDownList id="PriorityDropdownList" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="DeadlineOnLabel" runat="server" /></td>
		<td colspan="3">
			<uc:ChooseDateTime id="DeadlineOnChooseDateTime" runat="server" />
			<asp:DropDownList id="SLADropdownList" runat="server" Visible="false" />
			<asp:DropDownList id="OriginDropdownlist" runat="server" Visible="false" />
			<asp:DropDownList id="ClosureClassificationDropdownlist" runat="server" Visible="false" />
		</td>
	</tr>
	<tr>
		<td><asp:Label id="CreatedOnLabel" runat="server" /></td>
		<td><asp:TextBox id="CreatedOnTextbox" runat="server" ReadOnly="true" /></td>
		<td><asp:Label id="ModifiedOnLabel" runat="server" /></td>
		<td><asp:TextBox id="ModifiedOnTextbox" runat="server" ReadOnly="true" /></td>
	</tr>
	<tr><td colspan="4"><asp:Label id="AssignmentSectionLabel" runat="server" CssClass="psDialogTitle" /></td></tr>
	<tr>
		<td><asp:ImageButton id="ImageButton1" runat="server" Visible="false" /><asp:Label id="ToGroupLabel" runat="server" /></td>
		<td><asp:DropDownList id="GroupDropdownList" runat="server" /></td>
		<td><asp:ImageButton id="Imagebutton2" runat="server" Visible="false" /><asp:Label id="ToPersonLabel" runat="server" /></td>
		<td><uc:FindSingleEntity id="SupportRepresentativeFindSingleEntity" runat="server" /></td>
	</tr>
	<tr><td colspan="4"><asp:Label id="RelatedToIncidentLabel" runat="server" CssClass="psDialogTitle" /></td></tr>
	<tr>
		<td><asp:Label id="RelatedToIncidentTitleLabel" runat="server" /></td>
		<td><uc:FindSingleEntity id="RelatedToIncidentFindSingleEntity" runat="server" /></td>
		<td><asp:Label id="RelatedToIncidentIDLabel" runat="server" /></td>
		<td><asp:TextBox id="RelatedToIncidentIDTextBox" runat="server" /></td>
	</tr>
	<tr>
		<td colspan="4">
			<asp:Label id="ResolutionLabel" runat="server" /><br />
			<textarea id="ResolutionTextArea" runat="server" rows="8" style="width:100%"></textarea>
		</td>
	</tr>
	<tr><td colspan="4"><uc:AttachmentStrip id="WorkingOrderAttachementStrip" runat="server" /></td></tr>
</table>
