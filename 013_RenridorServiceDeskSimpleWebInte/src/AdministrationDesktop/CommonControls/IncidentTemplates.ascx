<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.IncidentTemplates" %>
<%@ Register TagPrefix="uc" TagName="DesktopGeneralDataGrid" Src="~/CommonControls/DesktopGeneralDataGrid.ascx" %>
<uc:DesktopGeneralDataGrid id="PageViewDesktopGeneralDataGrid" runat="server" />
