<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.UsersPanel" %>
<%@ Import Namespace="JaltaZo" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="uc" TagName="DesktopGeneralDataGrid" Src="~/CommonControls/DesktopGeneralDataGrid.ascx" %>
<iewc:TabStrip id="TabStrip" runat="server" TargetID="MultiPage">
	<iewc:Tab />
	<iewc:Tab />
	<iewc:Tab />
</iewc:TabStrip>
<iewc:MultiPage id="MultiPage" runat="server">
	<iewc:PageView runat="server"><uc:DesktopGeneralDataGrid id="DGDG" runat="server" /></iewc:PageView>
	<iewc:PageView runat="server"><uc:DesktopGeneralDataGrid id="UserLoginLog" runat="server" /></iewc:PageView>
	<iewc:PageView runat="server"><a href="../AdministrationDesktop/ImportUsersPopUp.aspx" onclick="window.open( this.href, '', 'toolbar=0, status=0, resizable=1' ); return false;"><%= GetLanguageLabel( LanguageLabelEnum.ImportUsers ) %></a></iewc:PageView>
</iewc:MultiPage>
