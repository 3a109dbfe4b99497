<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.WorkOrderTemplateGeneral" %>
<%@ Register TagPrefix="uc" TagName="FindSingleEntity" Src="~/CommonControls/FindSingleEntity.ascx" %>
<%@ Register TagPrefix="uc" TagName="AttachmentStrip" Src="~/CommonControls/AttachmentStrip.ascx" %>
<table cellspacing="0" cellpadding="3" width="100%">
	<tr><td><asp:Label id="TemplateTitleLabel" runat="server" /></td><td colspan="3"><asp:TextBox id="TemplateTitleTextbox" runat="server" Width="100%" /></td></tr>
	<tr><td><asp:Label id="TitleLabel" runat="server" /></td><td colspan="3"><asp:TextBox id="TitleTextBox" runat="server" Width="100%" /></td></tr>
	<tr>
		<td><asp:Label id="StatusLabel" runat="server" /></td>
		<td><asp:DropDownList id="StatusDropDownList" runat="server" /></td>
		<td><asp:Label id="PriorityLabel" runat="server" /></td>
		<td><asp:DropDownList id="PriorityDropdownList" runat="server" /></td>
	</tr>
	<tr><td colspan="4"><b><asp:Label id="AssignmentSectionLabel" runat="server" /></b></td></tr>
	<tr>
		<td><asp:Label id="ToGroupLabel" runat="server" /></td>
		<td><asp:DropDownList id="GroupDropdownList" runat="server" AutoPostBack="true" /></td>
		<td><asp:Label id="ToPersonLabel" runat="server" /></td>
		<td><uc:FindSingleEntity id="SupportRepresentativeFindSingleEntity" runat="server" /></td>
	</tr>
	<tr>
		<td colspan="4">
			<asp:Label id="ResolutionLabel" runat="server" /><br />
			<textarea id="ResolutionTextArea" runat="server" rows="6" style="width:100%"></textarea>
		</td>
	</tr>
</table>
<asp:PlaceHolder runat="server" Visible="false">
	<asp:Label id="Label17" runat="server" /><asp:ImageButton id="Imagebutton3" runat="server" /><asp:Label id="Label3" runat="server" />
	<asp:Label id="Label5" runat="server" /><asp:DropDownList id="SLADropdownList" runat="server" />
	<asp:Label id="Label6" runat="server" /><asp:Label id="Label7" runat="server" /><asp:DropDownList id="OriginDropdownlist" runat="server" />
	<asp:Label id="Label8" runat="server" /><asp:DropDownList id="ClosureClassificationDropdownlist" runat="server" />
	<asp:ImageButton id="ImageButton1" runat="server" /><asp:ImageButton id="Imagebutton2" runat="server" />
	<uc:AttachmentStrip id="WorkingOrderAttachementStrip" runat="server" />
</asp:PlaceHolder>
