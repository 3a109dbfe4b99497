<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.BusinessUnitFindMembers" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<table class="psDialogBox" cellspacing="0" cellpadding="4" width="100%">
	<tr><td class="psDialogTitle" colspan="3"><asp:Label id="TitleLabel" runat="server" /></td></tr>
	<tr><td class="psDialogText" colspan="3"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
	<tr><td colspan="3"><asp:Label id="FindTitleLabel" runat="server" /></td></tr>
	<tr>
		<td colspan="3">
			<asp:Label id="FindLabel" runat="server" /> <asp:TextBox id="FindTextBox" runat="server" /> <asp:Button id="GoButton" runat="server" CssClass="psButton" />
			<asp:Label id="GroupFilterLabel" runat="server" /> <asp:DropDownList id="SelectGroupFilterDropDownList" runat="server" AutoPostBack="true" />
		</td>
	</tr>
	<tr><td><asp:Label id="AvailablUsersLabel" runat="server" /></td><td></td><td><asp:Label id="SelectedUsersLabel" runat="server" /></td></tr>
	<tr>
		<td valign="top" width="45%">
			<psd:DataGridBase id="AvailableDataGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="UserID" CssClass="psGrid" Width="100%">
				<Columns>
					<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
					<asp:BoundColumn DataField="UserID" SortExpression="UserID" />
					<asp:BoundColumn DataField="UserName" SortExpression="UserName" />
				</Columns>
			</psd:DataGridBase>
		</td>
		<td valign="middle" align="center"><asp:Button id="AddUsersButton" runat="server" Text="&gt;&gt;" CssClass="psButton" /><br /><asp:Button id="RemoveUsersButton" runat="server" Text="&lt;&lt;" CssClass="psButton" /></td>
		<td valign="top" width="45%">
			<psd:DataGridBase id="SelectedDataGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="UserID" CssClass="psGrid" Width="100%">
				<Columns>
					<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
					<asp:BoundColumn DataField="UserID" SortExpression="UserID" />
					<asp:BoundColumn DataField="UserName" SortExpression="UserName" />
				</Columns>
			</psd:DataGridBase>
		</td>
	</tr>
	<tr>
		<td class="psDialogButtons" colspan="3" align="center">
			<asp:Button id="OkButton" runat="server" CssClass="psButton" />
			<asp:Button id="CancelButton" runat="server" CssClass="psButton" />
		</td>
	</tr>
</table>
