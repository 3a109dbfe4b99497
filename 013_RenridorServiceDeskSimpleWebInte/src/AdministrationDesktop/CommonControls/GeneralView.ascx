<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.GeneralView" %>
<table cellspacing="0" cellpadding="4">
	<tr>
		<td><b><asp:Label id="Label24" runat="server" /></b></td>
		<td><asp:Label id="Label25" runat="server" /></td>
		<td><asp:TextBox id="DesktopGridNumberOfRowsTextbox" runat="server" Width="60" /></td>
	</tr>
	<tr>
		<td><b><asp:Label id="Label1" runat="server" /></b></td>
		<td><asp:Label id="Label27" runat="server" /></td>
		<td><asp:TextBox id="PopupWebFormGridNumberOfRowsTextbox" runat="server" Width="60" /></td>
		<td><asp:Label id="Label20" runat="server" /></td>
		<td><asp:TextBox id="PopupWebFormSizeXTextbox" runat="server" Width="60" /></td>
		<td><asp:Label id="Label21" runat="server" /></td>
		<td><asp:TextBox id="PopupWebFormSizeYTextbox" runat="server" Width="60" /><asp:TextBox id="Textbox20" runat="server" Visible="false" /></td>
	</tr>
	<tr>
		<td><b><asp:Label id="Label19" runat="server" /></b></td>
		<td><asp:Label id="Label28" runat="server" /></td>
		<td><asp:TextBox id="PopupFindWebFormGridNumberOfRowsTextbox" runat="server" Width="60" /></td>
		<td><asp:Label id="Label23" runat="server" /></td>
		<td><asp:TextBox id="PopupFindWebFormSizeXTextbox" runat="server" Width="60" /></td>
		<td><asp:Label id="Label22" runat="server" Visible="false" /></td>
		<td><asp:TextBox id="PopupFindWebFormSizeYTextbox" runat="server" Width="60" /><asp:TextBox id="Textbox21" runat="server" Visible="false" /></td>
	</tr>
	<tr>
		<td><b><asp:Label id="WelcomeMessageLabel" runat="server" /></b></td>
		<td colspan="6"><asp:TextBox id="WelcomeMessageTextBox" runat="server" TextMode="MultiLine" Rows="3" Width="100%" /></td>
	</tr>
</table>
