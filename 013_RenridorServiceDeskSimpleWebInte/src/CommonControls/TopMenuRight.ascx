<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.TopMenuRight" %>
<span class="psTopMenuRight"><%= Server.HtmlEncode( ContentText ) %></span>
