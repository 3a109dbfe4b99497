<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.ImportUsersPopUp" %>
<%@ Import Namespace="JaltaZo" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="uc" TagName="UserImportExport" Src="~/AdministrationDesktop/CommonControls/UserImportExport.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title><%= GetLanguageLabel( LanguageLabelEnum.ImportUsers ) %></title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
</head>
<body class="psDialog">
	<form id="ImportUsersPopUpForm" method="post" runat="server">
		<iewc:MultiPage id="MultiPage1" runat="server">
			<iewc:PageView runat="server"><uc:UserImportExport id="UserImportExport" runat="server" /></iewc:PageView>
		</iewc:MultiPage>
		<iewc:MultiPage id="Multipage2" runat="server" />
	</form>
</body>
</html>
