<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.ReportGroupsList" %>
<asp:Panel id="Panel1" runat="server">
	<asp:Button id="btnAdd" runat="server" CssClass="psButton" /> <asp:Button id="btnEdit" runat="server" CssClass="psButton" /> <asp:Button id="btnDelete" runat="server" CssClass="psButton" />
	<asp:DataGrid id="dataGridReportGroups" runat="server" AutoGenerateColumns="false" CssClass="psGrid" Width="100%">
		<Columns>
			<asp:TemplateColumn><ItemTemplate><asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
			<asp:BoundColumn DataField="ReportGroupName" />
		</Columns>
	</asp:DataGrid>
</asp:Panel>
