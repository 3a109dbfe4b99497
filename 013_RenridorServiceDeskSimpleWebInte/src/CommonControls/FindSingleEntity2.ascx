<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity2" %>
<span id="ContentSPAN" runat="server"></span>
