<%@ Page Language="C#" AutoEventWireup="false" %>
<%@ Register TagPrefix="igchart" Namespace="Infragistics.WebUI.UltraWebChart" Assembly="Infragistics.WebUI.UltraWebChart" %>
<igchart:SecureImagePipe id="ImagePipe" runat="server" />
