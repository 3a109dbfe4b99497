<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.IncidentHistory" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<div class="psToolbarBar"><uc:GeneralGridToolbar id="GGT" runat="server" /></div>
<psd:DataGridBase id="HistoryDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="IncidentHistoryID" Width="100%" CssClass="psGrid">
	<Columns>
		<asp:BoundColumn DataField="CreatedOn" SortExpression="CreatedOn" />
		<asp:BoundColumn DataField="CreatedByUser" SortExpression="CreatedByUser" />
		<asp:BoundColumn DataField="Assignee" SortExpression="Assignee" />
		<asp:BoundColumn DataField="PriorityName" SortExpression="PriorityName" />
		<asp:BoundColumn DataField="IncidentStatusName" SortExpression="IncidentStatusName" />
		<asp:BoundColumn DataField="ModifiedOn" SortExpression="ModifiedOn" />
		<asp:BoundColumn DataField="Resolution" SortExpression="Resolution" />
	</Columns>
</psd:DataGridBase>
