<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.HiddenDownloadFrame" %>
<!DOCTYPE html>
<html>
<head>
	<title></title>
</head>
<body>
</body>
</html>
