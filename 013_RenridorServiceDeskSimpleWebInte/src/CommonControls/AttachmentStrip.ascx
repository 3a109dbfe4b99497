<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.AttachementStrip" %>
<asp:Label id="AttachementsLabel" runat="server" />
<asp:Label id="AttachementListLabel" runat="server" />
<asp:Button id="UploadAttachementsButton" runat="server" CssClass="psButton" />
