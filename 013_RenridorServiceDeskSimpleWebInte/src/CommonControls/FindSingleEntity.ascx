<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.FindSingleEntity" %>
<asp:TextBox id="ContentTextBox" runat="server" ReadOnly="true" /><asp:ImageButton id="FindImageButton" runat="server" />
