// "trackit2", the web-service proxy the client calls in remote mode (API, SessionToken,
// CConnectionInfo), is 013's proxy of the same service: TrackITComponent.WSAPI has the same
// methods and types, so the names point there.
global using API = Privotia.TrackIT.TrackITComponent.WSAPI.API;
global using SessionToken = Privotia.TrackIT.TrackITComponent.WSAPI.SessionToken;
global using CConnectionInfo = Privotia.TrackIT.TrackITComponent.WSAPI.CConnectionInfo;

namespace trackit2 { }
