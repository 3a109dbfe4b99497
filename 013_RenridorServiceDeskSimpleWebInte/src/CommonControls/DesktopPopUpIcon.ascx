<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopPopUpIcon" %>
<a href="<%= Target %>" title="<%= Server.HtmlEncode( Title ) %>" onclick="window.open( this.href, '', 'toolbar=0, status=0, resizable=1' ); return false;"><img src="<%= ImageUrl %>" alt="" border="0" /> <%= Server.HtmlEncode( Text ) %></a>
