<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.ReportsPanel" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="uc" TagName="DesktopGeneralDataGrid" Src="~/CommonControls/DesktopGeneralDataGrid.ascx" %>
<iewc:TabStrip id="TabStrip" runat="server" TargetID="MultiPage">
	<iewc:Tab />
</iewc:TabStrip>
<iewc:MultiPage id="MultiPage" runat="server">
	<iewc:PageView runat="server"><uc:DesktopGeneralDataGrid id="PageViewDesktopGeneralDataGrid" runat="server" /></iewc:PageView>
</iewc:MultiPage>
