<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.Emails" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<div id="GeneralGridToolbarDIV" runat="server" class="psToolbarBar"><uc:GeneralGridToolbar id="GGT" runat="server" /></div>
<div><asp:Label id="ViewLabel" runat="server" /><asp:DropDownList id="ViewFilterDropDownList" runat="server" AutoPostBack="true" /></div>
<psd:DataGridBase id="EmailsDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="EmailID" CssClass="psGrid" Width="100%">
	<Columns>
		<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
		<asp:BoundColumn />
		<asp:BoundColumn DataField="FromEmail" SortExpression="FromEmail" />
		<asp:BoundColumn DataField="Title" SortExpression="Title" />
		<asp:BoundColumn DataField="Body" SortExpression="Body" />
	</Columns>
</psd:DataGridBase>
