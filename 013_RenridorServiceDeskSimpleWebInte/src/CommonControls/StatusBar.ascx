<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.StatusBar" %>
<table class="psStatusBar" cellspacing="0" cellpadding="2" width="100%">
	<tr>
		<td class="psStatusBarTitle" nowrap="nowrap"><%= Server.HtmlEncode( TitleText ) %></td>
		<td class="psStatusBarContent"><%= ContentText %></td>
	</tr>
</table>
