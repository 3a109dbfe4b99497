<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.IncidentHistoryGeneral" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<%@ Register TagPrefix="uc" TagName="AttachmentStrip" Src="~/CommonControls/AttachmentStrip.ascx" %>
<table cellspacing="0" cellpadding="3" width="100%">
	<tr>
		<td><asp:Label id="IncidentModifedByLabel" runat="server" /></td>
		<td colspan="3"><asp:TextBox id="IncidentModifedByTextBox" runat="server" ReadOnly="true" /></td>
	</tr>
	<tr>
		<td><asp:Label id="TitleLabel" runat="server" /></td>
		<td colspan="3"><asp:TextBox id="TitleTextBox" runat="server" Width="100%" /></td>
	</tr>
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
		<td><asp:DropDownList id="ServiceDropdownList" runat="server" AutoPostBack="true" /></td>
		<td><asp:Label id="ClosureClassificationLabel" runat="server" /></td>
		<td><asp:DropDownList id="ClosureClassificationDropdownlist" runat="server" /></td>
	</tr>
	<tr>
		<td><asp:Label id="SLALabel" runat="server" /></td>
		<td><uc:FindSingleEntity id="SLAFindSingleEntity" runat="server" /></td>
		<td><asp:Label id="ServiceLevelLabel" runat="server" /></td>
		<td><uc:FindSingleEntity id="ServiceLevelFindSingleEntity" runat="server" /></td>
	</tr>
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
</table>
