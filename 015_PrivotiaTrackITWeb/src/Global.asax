<%@ Application Inherits="Privotia.TrackIT.Web.Global" %>
