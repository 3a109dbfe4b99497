<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralFindSingleEntity" %>
<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
	<tr><td class="psDialogTitle"><asp:Label id="TitleLabel" runat="server" /></td></tr>
	<tr>
		<td class="psDialogText">
			<asp:Label id="FindLabel" runat="server" AssociatedControlID="FindTextBox" />
			<asp:TextBox id="FindTextBox" runat="server" />
			<asp:Button id="GoButton" runat="server" CssClass="psButton" />
		</td>
	</tr>
	<tr><td><asp:ListBox id="EntityListBox" runat="server" Rows="16" Width="100%" /></td></tr>
	<tr>
		<td class="psDialogButtons" align="center">
			<asp:Button id="OkButton" runat="server" CssClass="psButton" />
			<asp:Button id="NoneButton" runat="server" CssClass="psButton" />
			<asp:Button id="CancelButton" runat="server" CssClass="psButton" />
		</td>
	</tr>
</table>
