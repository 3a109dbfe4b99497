<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop.CommonControls.ArticleGeneral" %>
<%@ Register TagPrefix="uc" TagName="AttachementStrip" Src="~/CommonControls/AttachmentStrip.ascx" %>
<script type="text/javascript">
// the folder image: takes the folder chosen in the folder picker ([id, title]; nothing when it was cancelled)
function fSetParentFolder( folder )
{
	if( folder )
	{
		document.getElementById( "<%= FolderIDINPUT.ClientID %>" ).value = folder[0];
		document.getElementById( "<%= FolderTextBox.ClientID %>" ).value = folder[1];
	}
}
</script>
<table cellspacing="0" cellpadding="4" width="100%">
	<tr><td><asp:Label id="TitleLabel" runat="server" /></td><td><asp:TextBox id="TitleTextBox" runat="server" Columns="60" /></td></tr>
	<tr><td><asp:Label id="TypeLabel" runat="server" /></td><td><asp:DropDownList id="TypeDropDownList" runat="server" AutoPostBack="true" /></td></tr>
	<tr>
		<td><asp:Label id="FolderLabel" runat="server" /></td>
		<td>
			<asp:TextBox id="FolderTextBox" runat="server" Columns="40" Text="(root)" />
			<img id="SelectFolderIMG" runat="server" src="~/Images/folder.gif" alt="" style="cursor: pointer" />
			<input type="hidden" id="FolderIDINPUT" runat="server" value="0" />
		</td>
	</tr>
	<tr><td><asp:Label id="StatusLabel" runat="server" /></td><td><asp:DropDownList id="StatusDropDownList" runat="server" /></td></tr>
	<tr><td><asp:Label id="KeyWordsLabel" runat="server" /></td><td><asp:TextBox id="KeyWordsTextBox" runat="server" Columns="60" /></td></tr>
	<tr><td valign="top"><asp:Label id="BodyLabel" runat="server" /></td><td><textarea id="ArticleBodyTEXTAREA" name="ArticleBodyTEXTAREA" rows="16" cols="60"><%= HttpUtility.HtmlEncode(ArticleBodyTEXTAREA) %></textarea></td></tr>
	<tr><td colspan="2"><uc:AttachementStrip id="KnowledgeBaseItemAttachementStrip" runat="server" /></td></tr>
</table>
<script type="text/javascript">
// the body is edited with TinyMCE and its psdimage plugin (an image uploaded into the database); the plugin's
// address is read from the editor's folder
tinymce.init( {
	selector: "#ArticleBodyTEXTAREA",
	menubar: false,
	external_plugins: { psdimage: "plugins/psdimage/plugin.js" },
	toolbar: "undo redo | bold italic underline | alignleft aligncenter alignright | bullist numlist outdent indent | psdimage"
} );
</script>
