<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.ControlBase" %>
<%@ Import Namespace="JaltaZo" %>
<%@ Import Namespace="Renridor.ServiceDesk.BusinessProcesses" %>
<%@ Import Namespace="Renridor.ServiceDesk.SimpleWebInterface.AdministrationDesktop" %>
<div class="psHome">
	<div class="psHomeTitle"><%= GetLanguageLabel( LanguageLabelEnum.TabStrip_Items_Text_MyProfile ) %></div>
	<input type="button" class="psButton" value="<%= Server.HtmlEncode( GetLanguageLabel( LanguageLabelEnum.UserProfile_ViewButton_Text ) ) %>"
		onclick="<%= Server.HtmlEncode( UserEdit.BuildShowPopupScript( BusinessFactory.CreateService().GetIdentificationManager().LoggedUserID, 0 ) ) %>" />
</div>
