<%@ Application Inherits="Privotia.TrackIT.WASP.Global" %>
