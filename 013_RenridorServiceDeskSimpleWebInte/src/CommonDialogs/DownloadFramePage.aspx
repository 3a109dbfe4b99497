<%@ Page Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonDialogs.DownloadFramePage" %>
<%@ Register TagPrefix="uc" TagName="Download" Src="~/CommonControls/Download.ascx" %>
<uc:Download id="Download" runat="server" />
