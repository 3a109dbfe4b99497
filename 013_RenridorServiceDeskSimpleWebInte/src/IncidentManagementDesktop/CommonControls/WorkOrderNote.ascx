<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.WorkOrderNote" %>
<%@ Register TagPrefix="psd" Namespace="Renridor.ServiceDesk.SimpleWebInterface.CommonControls" Assembly="Renridor.ServiceDesk.SimpleWebInterface" %>
<asp:Label id="NoteLabel" runat="server" CssClass="psDialogTitle" /><br />
<asp:TextBox id="NoteTextBox" runat="server" TextMode="MultiLine" Rows="6" Width="100%" /><br />
<asp:Label id="NoteHistoryLabel" runat="server" Visible="false" />
<psd:RichItemList id="NoteRichItemList" runat="server" Visible="false" />
