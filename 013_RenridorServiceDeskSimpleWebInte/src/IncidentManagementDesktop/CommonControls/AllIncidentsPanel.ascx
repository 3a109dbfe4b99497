<%@ Control Language="C#" AutoEventWireup="false" Inherits="Renridor.ServiceDesk.SimpleWebInterface.IncidentManagementDesktop.CommonControls.AllIncidentsPanel" %>
