<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.Printing.ViewArticleBodyFrame" %>
<%@ Register TagPrefix="uc" TagName="AttachementStrip" Src="~/CommonControls/AttachmentStrip.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
</head>
<body class="psFrame">
	<form id="ViewArticleBodyFrameForm" method="post" runat="server">
		<h3><asp:Label id="TitleLabel" runat="server" /></h3>
		<span id="ArticleBodySPAN" runat="server"></span>
		<uc:AttachementStrip id="ArticleAttachementStrip" runat="server" />
	</form>
</body>
</html>
