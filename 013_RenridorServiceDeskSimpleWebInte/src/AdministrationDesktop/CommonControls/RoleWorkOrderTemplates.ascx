<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.RoleWorkOrderTemplates" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<uc:GeneralGridToolbar id="GGT" runat="server" />
<psd:DataGridBase id="WorkOrderTemplatesDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="WorkOrderTemplateID" CssClass="psGrid" Width="100%">
	<Columns>
		<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn DataField="WorkOrderTemplateName" SortExpression="WorkOrderTemplateName" />
		<asp:BoundColumn DataField="Description" SortExpression="Description" />
		<asp:BoundColumn DataField="PriorityName" SortExpression="PriorityName" />
	</Columns>
</psd:DataGridBase>
