<%@ Application Inherits="webservicesUI.Global" %>
