<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop.CommonControls.Contents" %>
<%@ Register TagPrefix="uc" TagName="GeneralToolbar" Src="~/CommonControls/GeneralToolbar.ascx" %>
<script type="text/javascript">
// the toolbar's print button: prints the article shown in the frame below
function fPrintArticle()
{
	document.getElementById( "<%= ArticleBodyIFRAME.ClientID %>" ).contentWindow.print();
}
</script>
<uc:GeneralToolbar id="GT" runat="server" />
<iframe id="ArticleBodyIFRAME" runat="server" width="100%" height="480" frameborder="0"></iframe>
