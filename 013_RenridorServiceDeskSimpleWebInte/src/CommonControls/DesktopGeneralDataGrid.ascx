<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopGeneralDataGrid" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<div id="GeneralGridToolbarDIV" runat="server"><uc:GeneralGridToolbar id="GGT" runat="server" /></div>
<asp:Table id="FilterTable" runat="server" CellPadding="2" CellSpacing="0">
	<asp:TableRow runat="server">
		<asp:TableCell runat="server"><asp:Label id="FindLabel" runat="server" /> <asp:TextBox id="FindTextBox" runat="server" /> <asp:Button id="GoButton" runat="server" CssClass="psButton" /></asp:TableCell>
		<asp:TableCell runat="server"><asp:Label id="ViewLabel" runat="server" /><asp:DropDownList id="ViewFilterDropDownList" runat="server" AutoPostBack="true" /></asp:TableCell>
		<asp:TableCell id="AssignedViewFilterTableCell" runat="server"><asp:DropDownList id="AssignedViewFilterDropDownList" runat="server" AutoPostBack="true" /></asp:TableCell>
	</asp:TableRow>
</asp:Table>
<psd:DataGridBase id="DesktopDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" CssClass="psGrid" Width="100%">
	<Columns>
		<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
	</Columns>
</psd:DataGridBase>
