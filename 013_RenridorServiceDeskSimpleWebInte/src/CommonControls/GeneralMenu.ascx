<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.CommonControls.GeneralMenu" %>
<%@ Register TagPrefix="skm" Namespace="skmMenu" Assembly="skmMenu" %>
<skm:Menu id="MM" runat="server" CssClass="psTopMenu" DefaultMouseOverCssClass="psMO" SubMenuCssClass="psTopMenuSubMenuList" />
