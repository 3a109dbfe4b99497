<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralDependencyViewer" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
	<tr><td class="psDialogTitle"><asp:Label id="TitleLabel" runat="server" /></td></tr>
	<tr><td class="psDialogText"><asp:Label id="DescriptionLabel" runat="server" /></td></tr>
	<tr>
		<td>
			<psd:DataGridBase id="AnnouncementDataGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" CssClass="psGrid" Width="100%">
				<Columns><asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn></Columns>
			</psd:DataGridBase>
			<psd:DataGridBase id="WorkOrderDataGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" CssClass="psGrid" Width="100%">
				<Columns><asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn></Columns>
			</psd:DataGridBase>
			<psd:DataGridBase id="IncidentDataGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" CssClass="psGrid" Width="100%">
				<Columns><asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn></Columns>
			</psd:DataGridBase>
			<psd:DataGridBase id="IncidentTemplateDataGrid" runat="server" AutoGenerateColumns="false" AllowSorting="true" CssClass="psGrid" Width="100%">
				<Columns><asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn></Columns>
			</psd:DataGridBase>
		</td>
	</tr>
	<tr>
		<td class="psDialogButtons" align="center">
			<asp:Button id="DeleteButton" runat="server" CssClass="psButton" />
			<asp:Button id="CloseButton" runat="server" CssClass="psButton" />
		</td>
	</tr>
</table>
