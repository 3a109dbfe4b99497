<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralTreeViewDataGrid" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<%@ Register TagPrefix="uc" TagName="GeneralTreeView" Src="~/CommonControls/GeneralTreeView.ascx" %>
<asp:Table id="ToolBarTable" runat="server" CellPadding="0" CellSpacing="0" Width="100%">
	<asp:TableRow runat="server">
		<asp:TableCell runat="server" CssClass="psToolbarBar"><uc:GeneralGridToolbar id="GGT" runat="server" /></asp:TableCell>
		<asp:TableCell id="RightToolBarCell" runat="server" CssClass="psToolbarBar"><asp:Label id="CreateIncidentLabel" runat="server" /></asp:TableCell>
	</asp:TableRow>
</asp:Table>
<asp:Table id="FilterTable" runat="server" CellPadding="2" CellSpacing="0">
	<asp:TableRow runat="server">
		<asp:TableCell runat="server" Wrap="false">
			<asp:Label id="FindLabel" runat="server" /><asp:TextBox id="FindTextBox" runat="server" />
			<asp:Button id="GoButton" runat="server" CssClass="psButton" />
			<asp:LinkButton id="AdvancedSearchLinkButton" runat="server" />
		</asp:TableCell>
		<asp:TableCell runat="server" Wrap="false">
			<asp:Label id="ViewLabel" runat="server" /><asp:DropDownList id="TimeViewFilterDropDownList" runat="server" AutoPostBack="true" />
		</asp:TableCell>
		<asp:TableCell id="AssignedViewFilterTableCell" runat="server">
			<asp:DropDownList id="AssignedViewFilterDropDownList" runat="server" AutoPostBack="true" />
		</asp:TableCell>
	</asp:TableRow>
</asp:Table>
<asp:Table id="GridTable" runat="server" CellPadding="0" CellSpacing="0" Width="100%">
	<asp:TableRow runat="server">
		<asp:TableCell id="TreeHeaderCell" runat="server" />
		<asp:TableCell runat="server" />
		<asp:TableCell runat="server" />
	</asp:TableRow>
	<asp:TableRow runat="server" VerticalAlign="Top">
		<asp:TableCell id="TreeCell" runat="server" Width="200" Wrap="false"><uc:GeneralTreeView id="GeneralTreeView" runat="server" /></asp:TableCell>
		<asp:TableCell id="GridCell" runat="server">
			<psd:DataGridBase id="DesktopDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" CssClass="psGrid" Width="100%">
				<Columns>
					<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
				</Columns>
			</psd:DataGridBase>
		</asp:TableCell>
		<asp:TableCell id="RightContentCell" runat="server" Width="160">
			<asp:Repeater id="Repeater1" runat="server">
				<ItemTemplate><div><a href="#" onclick="<%# Server.HtmlEncode( (string)DataBinder.Eval( Container.DataItem, "NavigateUrl" ) ) %>; return false;"><img src="<%# DataBinder.Eval( Container.DataItem, "ImageUrl" ) %>" alt="" /> <%# Server.HtmlEncode( (string)DataBinder.Eval( Container.DataItem, "EntityName" ) ) %></a></div></ItemTemplate>
			</asp:Repeater>
		</asp:TableCell>
	</asp:TableRow>
</asp:Table>
