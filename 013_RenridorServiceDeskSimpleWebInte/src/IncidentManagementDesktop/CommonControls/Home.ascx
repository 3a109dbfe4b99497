<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.ControlBase" %>
<%@ Import Namespace="JaltaZo" %>
<div class="psHome">
	<div class="psHomeTitle"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_IncidentsHome ) %></div>
	<ul class="psHomeLinks">
		<li><a href="MyIncidentsFrame.aspx"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_MyIncidents ) %></a></li>
		<li><a href="MyWorkOrdersFrame.aspx"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_WorkOrders ) %></a></li>
		<li><a href="IncidentsByStatusFrame.aspx"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_IncidentsByStatus ) %></a></li>
		<li><a href="IncidentsByPriorityFrame.aspx"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_IncidentsByPriority ) %></a></li>
		<li><a href="IncidentsByCategoryFrame.aspx"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_IncidentsByCategory ) %></a></li>
		<li><a href="IncidentsByGroupFrame.aspx"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_IncidentsByGroup ) %></a></li>
		<li><a href="IncidentsByOriginFrame.aspx"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_IncidentsByOrigin ) %></a></li>
		<li><a href="IncidentsBySLAFrame.aspx"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_IncidentsBySLA ) %></a></li>
		<li><a href="IncidentsByClosureClasificationFrame.aspx"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_IncidentsByClosure ) %></a></li>
	</ul>
</div>
