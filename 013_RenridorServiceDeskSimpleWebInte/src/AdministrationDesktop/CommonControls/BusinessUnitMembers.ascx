<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.BusinessUnitMembers" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="GeneralGridToolbar" Src="~/CommonControls/GeneralGridToolbar.ascx" %>
<uc:GeneralGridToolbar id="GGT" runat="server" />
<iewc:MultiPage id="MultiPage1" runat="server">
	<iewc:PageView runat="server">
		<psd:DataGridBase id="MembersDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="UserID" CssClass="psGrid" Width="100%">
			<Columns>
				<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="FirstName" SortExpression="FirstName" />
				<asp:BoundColumn DataField="LastName" SortExpression="LastName" />
			</Columns>
		</psd:DataGridBase>
	</iewc:PageView>
</iewc:MultiPage>
