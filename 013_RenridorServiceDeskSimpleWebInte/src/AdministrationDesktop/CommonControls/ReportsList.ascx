<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.ReportsList" %>
<asp:Panel id="Panel2" runat="server">
	<asp:Label id="Label1" runat="server" />
	<asp:Button id="Button3" runat="server" CssClass="psButton" /> <asp:Button id="Button2" runat="server" CssClass="psButton" /> <asp:Button id="Button1" runat="server" CssClass="psButton" />
	<asp:DataGrid id="dataGridReports" runat="server" AutoGenerateColumns="false" CssClass="psGrid" Width="100%">
		<Columns>
			<asp:ButtonColumn DataTextField="ReportName" CommandName="Select" />
			<asp:BoundColumn DataField="ReportGroup" />
			<asp:BoundColumn DataField="ReportFilePath" />
		</Columns>
	</asp:DataGrid>
	<asp:DataGrid id="DataGrid1" runat="server" Visible="false" />
</asp:Panel>
