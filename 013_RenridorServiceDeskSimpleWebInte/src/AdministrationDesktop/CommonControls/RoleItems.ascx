<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.RoleItems" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<script type="text/javascript" src="../Javascript/RoleItems.js"></script>
<iewc:MultiPage id="MultiPage1" runat="server">
	<iewc:PageView runat="server">
		<input type="hidden" id="RoleItemData" name="RoleItemData" value="<%= Server.HtmlEncode( RoleItemArrayData ) %>" />
		<table id="RoleItemTable" class="psGrid" cellspacing="0" cellpadding="2">
			<tr>
				<th align="left"><asp:Label id="ItemNameLabel" runat="server" /></th>
				<th><asp:Label id="CreateLabel" runat="server" /></th>
				<th><asp:Label id="ReadLabel" runat="server" /></th>
				<th><asp:Label id="UpdateLabel" runat="server" /></th>
				<th><asp:Label id="DeleteLabel" runat="server" /></th>
			</tr>
		</table>
		<script type="text/javascript">fRoleItems( "RoleItemData", "RoleItemTable", "1" == "<%= RoleItemReadOnly %>" );</script>
	</iewc:PageView>
</iewc:MultiPage>
