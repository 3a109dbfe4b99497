<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.Loading" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="Styles/Styles.css" />
</head>
<body class="psLoading">
	<div class="psLoadingMessage"><%= LoadingMessage %></div>
</body>
</html>
