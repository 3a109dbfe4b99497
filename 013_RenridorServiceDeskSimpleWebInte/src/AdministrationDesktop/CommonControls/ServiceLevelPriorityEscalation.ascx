<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.ServiceLevelPriorityEscalation" %>
<table cellspacing="0" cellpadding="4">
	<tr><td></td><td><asp:Label id="TimeLimitLabel" runat="server" /></td><td><asp:Label id="ListboxLabel" runat="server" /></td></tr>
	<asp:Repeater id="PriorityRepeater" runat="server">
		<ItemTemplate>
			<tr>
				<td valign="top"><asp:Label id="PriorityLabel" runat="server" /></td>
				<td valign="top" nowrap="nowrap"><asp:TextBox id="HoursTextBox" runat="server" Columns="3" /><asp:Label id="SeparatorLabel" runat="server" /><asp:TextBox id="MinutesTextBox" runat="server" Columns="2" /></td>
				<td><asp:ListBox id="UsersListBox" runat="server" SelectionMode="Multiple" Rows="3" /></td>
			</tr>
		</ItemTemplate>
	</asp:Repeater>
</table>
