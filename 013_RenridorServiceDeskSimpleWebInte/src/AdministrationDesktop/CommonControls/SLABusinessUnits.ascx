<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.SLABusinessUnits" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<div id="GeneralGridToolbarDIV" runat="server"><uc:GeneralGridToolbar id="GGT" runat="server" /></div>
<iewc:MultiPage id="MultiPage1" runat="server">
	<iewc:PageView runat="server">
		<psd:DataGridBase id="MembersDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="BusinessUnitID" CssClass="psGrid" Width="100%">
			<Columns>
				<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="ParentBusinessUnitName" SortExpression="ParentBusinessUnitName" />
				<asp:BoundColumn DataField="BusinessUnitName" SortExpression="BusinessUnitName" />
			</Columns>
		</psd:DataGridBase>
	</iewc:PageView>
</iewc:MultiPage>
