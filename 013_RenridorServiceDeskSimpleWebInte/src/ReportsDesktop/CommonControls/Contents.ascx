<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.ReportsDesktop.CommonControls.Contents" %>
<%@ Register TagPrefix="igchart" Namespace="Infragistics.WebUI.UltraWebChart" Assembly="Infragistics.WebUI.UltraWebChart" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<div><asp:Label id="ReportTitleLabel" runat="server" /></div>
<div><asp:Label id="ReportDescriptionLabel" runat="server" /></div>
<div><asp:Label id="DateLabel" runat="server" /></div>
<igchart:UltraChart id="UltraChart1" runat="server" />
<psd:DataGridBase id="EntityDataGrid" runat="server" AutoGenerateColumns="false" AllowPaging="false" DataKeyField="ReportContainerID" Width="100%">
	<Columns>
		<asp:BoundColumn DataField="ReportContainerName" />
		<asp:BoundColumn DataField="Quantity" />
		<asp:BoundColumn DataField="Percentage" />
	</Columns>
</psd:DataGridBase>
