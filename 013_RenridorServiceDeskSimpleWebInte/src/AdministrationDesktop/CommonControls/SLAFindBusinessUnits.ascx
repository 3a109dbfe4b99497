<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.SLAFindBusinessUnits" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<table class="psDialogBox" cellspacing="0" cellpadding="4" width="100%">
	<tr><td class="psDialogTitle" colspan="3"><asp:Label id="TitleLabel" runat="server" /></td></tr>
	<tr><td class="psDialogText" colspan="3"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
	<tr><td colspan="3"><asp:Label id="FindTitleLabel" runat="server" /></td></tr>
	<tr><td colspan="3"><asp:Label id="FindLabel" runat="server" /> <asp:TextBox id="FindTextBox" runat="server" /> <asp:Button id="GoButton" runat="server" CssClass="psButton" /></td></tr>
	<tr><td><asp:Label id="AvailableLabel" runat="server" /></td><td></td><td><asp:Label id="SelectedLabel" runat="server" /></td></tr>
	<tr>
		<td valign="top" width="45%">
			<psd:DataGridBase id="AvailableDataGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="BusinessUnitID" CssClass="psGrid" Width="100%">
				<Columns>
					<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
					<asp:BoundColumn DataField="BusinessUnitName" SortExpression="BusinessUnitName" />
				</Columns>
			</psd:DataGridBase>
		</td>
		<td valign="middle" align="center"><asp:Button id="AddButton" runat="server" Text="&gt;&gt;" CssClass="psButton" /><br /><asp:Button id="RemoveButton" runat="server" Text="&lt;&lt;" CssClass="psButton" /></td>
		<td valign="top" width="45%">
			<psd:DataGridBase id="SelectedDataGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="BusinessUnitID" CssClass="psGrid" Width="100%">
				<Columns>
					<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
					<asp:BoundColumn DataField="BusinessUnitName" SortExpression="BusinessUnitName" />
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
