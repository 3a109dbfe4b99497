<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.DesktopPopUpIcon" %>
<%@ Import Namespace="Renridor.ServiceDesk.SimpleWebInterface" %>
<a href="<%= Target %>" title="<%= Server.HtmlEncode( Title ) %>" onclick="<%= Server.HtmlEncode( JavascriptHelper.BuildShowPopupScript( Target ) ) %> return false;"><img src="<%= ImageUrl %>" alt="" border="0" /> <%= Server.HtmlEncode( Text ) %></a>
