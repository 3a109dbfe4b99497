<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.UserAssignedIncidents" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<uc:GeneralGridToolbar id="GGT" runat="server" />
<iewc:MultiPage id="MultiPage1" runat="server">
	<iewc:PageView runat="server">
		<psd:DataGridBase id="IncidentDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="IncidentID" CssClass="psGrid" Width="100%">
			<Columns>
				<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="ServiceUser" SortExpression="ServiceUser" />
				<asp:BoundColumn DataField="CreatedOn" SortExpression="CreatedOn" />
				<asp:BoundColumn DataField="Title" SortExpression="Title" />
				<asp:BoundColumn DataField="IncidentStatusName" SortExpression="IncidentStatusName" />
				<asp:BoundColumn DataField="Assignee" SortExpression="Assignee" />
				<asp:BoundColumn DataField="PriorityName" SortExpression="PriorityName" />
			</Columns>
		</psd:DataGridBase>
	</iewc:PageView>
</iewc:MultiPage>
