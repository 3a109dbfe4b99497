<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.GeneralFileManagement" %>
<table cellspacing="0" cellpadding="4">
	<tr><td colspan="2"><b><asp:Label id="Label24" runat="server" /></b></td></tr>
	<tr>
		<td><asp:Label id="Label3" runat="server" /></td>
		<td><asp:TextBox id="MaxUploadAttachmentFileSizeTextbox" runat="server" Width="60" /></td>
	</tr>
	<tr>
		<td><asp:Label id="Label1" runat="server" /></td>
		<td><asp:TextBox id="AcceptableAttachmentFileExtensionsTextbox" runat="server" Width="300" /></td>
	</tr>
</table>
