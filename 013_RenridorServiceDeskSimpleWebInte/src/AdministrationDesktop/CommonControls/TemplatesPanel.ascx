<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.TemplatesPanel" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="uc" TagName="IncidentTemplates" Src="~/AdministrationDesktop/CommonControls/IncidentTemplates.ascx" %>
<%@ Register TagPrefix="uc" TagName="WorkOrderTemplates" Src="~/AdministrationDesktop/CommonControls/WorkOrderTemplates.ascx" %>
<iewc:TabStrip id="TabStrip1" runat="server" TargetID="MultiPage1">
	<iewc:Tab />
	<iewc:Tab />
</iewc:TabStrip>
<iewc:MultiPage id="MultiPage1" runat="server">
	<iewc:PageView runat="server"><uc:IncidentTemplates id="IncidentTemplates" runat="server" /></iewc:PageView>
	<iewc:PageView runat="server"><uc:WorkOrderTemplates id="WorkOrderTemplates" runat="server" /></iewc:PageView>
</iewc:MultiPage>
