<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop.CommonControls.KnowledgeBasePanel" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<%@ Register TagPrefix="uc" TagName="KnowledgeBase" Src="~/AdministrationDesktop/CommonControls/KnowledgeBase.ascx" %>
<iewc:TabStrip id="TabStrip1" runat="server" TargetID="MultiPage1">
	<iewc:Tab />
</iewc:TabStrip>
<iewc:MultiPage id="MultiPage1" runat="server">
	<iewc:PageView runat="server"><uc:KnowledgeBase id="KnowledgeBase" runat="server" /></iewc:PageView>
</iewc:MultiPage>
