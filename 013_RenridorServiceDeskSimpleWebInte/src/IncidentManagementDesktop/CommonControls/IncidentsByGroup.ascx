<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.IncidentsByGroup" %>
<%@ Register TagPrefix="uc" TagName="GeneralTreeViewDataGrid" Src="~/CommonControls/GeneralTreeViewDataGrid.ascx" %>
<uc:GeneralTreeViewDataGrid id="GTVDG" runat="server" />
