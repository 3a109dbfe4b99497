<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.ExportFormatPicker" %>
<%-- the code sets no text of its own here: the texts are those its comments give --%>
<table class="psDialogBox" cellspacing="0" cellpadding="6" width="100%">
	<tr><td class="psDialogTitle"><asp:Label id="Label12" runat="server" Text="Available Formats" /></td></tr>
	<tr><td class="psDialogText"><asp:Label id="Label1" runat="server" Text="Select the format to export to." /></td></tr>
	<tr><td><asp:DropDownList id="DropDownListFormats" runat="server" Width="100%" /></td></tr>
	<tr>
		<td class="psDialogButtons" align="center">
			<asp:Button id="ButtonOk" runat="server" CssClass="psButton" Text="OK" />
			<asp:Button id="ButtonCancel" runat="server" CssClass="psButton" Text="Cancel" />
		</td>
	</tr>
</table>
