<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.IncidentsBySLA" %>
<%@ Register TagPrefix="uc" TagName="GeneralTreeViewDataGrid" Src="~/CommonControls/GeneralTreeViewDataGrid.ascx" %>
<uc:GeneralTreeViewDataGrid id="GTVDG" runat="server" />
