<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.WorkOrderHistory" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<div class="psToolbarBar"><uc:GeneralGridToolbar id="GGT" runat="server" /></div>
<psd:DataGridBase id="HistoryDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="WorkOrderHistoryID" Width="100%" CssClass="psGrid">
	<Columns>
		<asp:BoundColumn DataField="WorkOrderHistoryID" SortExpression="WorkOrderHistoryID" />
		<asp:BoundColumn DataField="WorkOrderTitle" SortExpression="WorkOrderTitle" />
		<asp:BoundColumn DataField="CreatedByName" SortExpression="CreatedByName" />
		<asp:BoundColumn DataField="CreatedByUserID" SortExpression="CreatedByUserID" />
		<asp:BoundColumn DataField="Description" SortExpression="Description" />
		<asp:BoundColumn DataField="CreatedOn" SortExpression="CreatedOn" />
		<asp:BoundColumn DataField="ModifiedOn" SortExpression="ModifiedOn" />
	</Columns>
</psd:DataGridBase>
