<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.WorkOrders" %>
<%@ Register TagPrefix="uc" TagName="DesktopGeneralDataGrid" Src="~/CommonControls/DesktopGeneralDataGrid.ascx" %>
<uc:DesktopGeneralDataGrid id="DGDG" runat="server" />
