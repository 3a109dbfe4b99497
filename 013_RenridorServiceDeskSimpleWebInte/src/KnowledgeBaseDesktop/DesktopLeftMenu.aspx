<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.KnowledgeBaseDesktop.DesktopLeftMenu" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Infragistics.WebUI.UltraWebNavigator" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<%@ Register TagPrefix="uc" TagName="TopMenuRight" Src="~/CommonControls/TopMenuRight.ascx" %>
<!DOCTYPE html>
<html>
<head>
	<title>Renridor Help Desk</title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
	<link rel="stylesheet" type="text/css" href="../Styles/Styles.css" />
	<script type="text/javascript" src="../Javascript/ModalDialog.js"></script>
	<script type="text/javascript" src="../Javascript/Desktop.js"></script>
</head>
<body class="psLeftMenu">
	<form id="DesktopLeftMenuForm" method="post" runat="server">
		<div class="psLeftMenuWelcome"><uc:TopMenuRight id="TMR" runat="server" /></div>
		<input type="hidden" id="CurrentArticleINPUT" runat="server" />
		<iewc:TabStrip id="TS" runat="server" TargetID="MultiPage">
			<iewc:Tab ID="Browse" />
			<iewc:Tab ID="Search" />
			<iewc:Tab ID="Edit" />
		</iewc:TabStrip>
		<iewc:MultiPage id="MultiPage" runat="server">
			<iewc:PageView runat="server">
				<ignav:UltraWebTree id="BrowseUltraWebTree" runat="server" />
			</iewc:PageView>
			<iewc:PageView runat="server">
				<div class="psLeftMenuSearch">
					<asp:Label id="SearchForLabel" runat="server" AssociatedControlID="SearchTextBox" /><br />
					<asp:TextBox id="SearchTextBox" runat="server" Width="95%" /><br />
					<asp:CheckBox id="OptionCheckBox" runat="server" /><br />
					<asp:Button id="SearchButton" runat="server" CssClass="psButton" />
				</div>
				<asp:Label id="SearchResultsLabel" runat="server" CssClass="psLeftMenuTitle" />
				<psd:DataGridBase id="EntityDataGrid" runat="server" AutoGenerateColumns="false" DataKeyField="KnowledgeBaseItemID" Width="100%" CssClass="psGrid">
					<Columns>
						<asp:BoundColumn DataField="Title" />
					</Columns>
				</psd:DataGridBase>
			</iewc:PageView>
			<iewc:PageView runat="server">
				<div class="psLeftMenuSearch">
					<asp:DropDownList id="ViewDropDownList" runat="server" AutoPostBack="true" />
					<asp:ImageButton id="RefreshTreeImageButton" runat="server" ImageUrl="../Images/refresh2.gif" />
				</div>
				<ignav:UltraWebTree id="EditUltraWebTree" runat="server" />
			</iewc:PageView>
		</iewc:MultiPage>
	</form>
</body>
</html>
