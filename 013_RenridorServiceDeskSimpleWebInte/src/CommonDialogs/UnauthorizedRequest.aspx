<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.PageBase" %>
<%@ Import Namespace="JaltaZo" %>
<!DOCTYPE html>
<html>
<head>
	<title><%= Server.HtmlEncode( GetLanguageLabel( LanguageLabelEnum.PermissionDeniedTitle ) ) %></title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
</head>
<body class="psFrame">
	<div class="psUnauthorized"><%= Server.HtmlEncode( GetLanguageLabel( LanguageLabelEnum.PermissionDeniedTitle ) ) %></div>
</body>
</html>
