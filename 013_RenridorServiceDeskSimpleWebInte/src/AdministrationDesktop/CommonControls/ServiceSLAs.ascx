<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.ServiceSLAs" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<iewc:MultiPage id="MultiPage1" runat="server">
	<iewc:PageView runat="server">
		<psd:DataGridBase id="MembersDataGridBase" runat="server" AutoGenerateColumns="false" AllowSorting="true" DataKeyField="SLAID" CssClass="psGrid" Width="100%">
			<Columns>
				<asp:TemplateColumn><ItemTemplate> <asp:CheckBox id="SelectCheckBox" runat="server" /></ItemTemplate></asp:TemplateColumn>
				<asp:BoundColumn DataField="SLAName" SortExpression="SLAName" />
				<asp:BoundColumn DataField="ServiceLevelName" SortExpression="ServiceLevelName" />
			</Columns>
		</psd:DataGridBase>
	</iewc:PageView>
</iewc:MultiPage>
