<%@ WebService Class="Privotia.TrackITWSAPI.API" %>
