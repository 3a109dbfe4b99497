<%@ Application Inherits="Renridor.ServiceDesk.SimpleWebInterface.Global" Language="C#" %>
