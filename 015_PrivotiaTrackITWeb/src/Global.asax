<%@ Application Inherits="Privotia.TrackIT.Web.Global" %>
<script runat="server">
	// Mono: a Response.Redirect caught by nested catch blocks (the login pages) can end the request with
	// the thread's abort still requested, which then breaks the next request served on that thread.
	public override void Init()
	{
		base.Init();
		EndRequest += delegate
		{
			if ((System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) != 0)
				System.Threading.Thread.ResetAbort();
		};
	}
</script>
