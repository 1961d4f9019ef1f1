<%@ Control Language="C#" AutoEventWireup="false" Inherits="Privotia.TrackIT.Web.TaskProgress" %>
<asp:Label id="lblTitle" runat="server" /> <asp:ImageButton id="cmdTaskProgress" ImageUrl="images/taskprogress.gif" AlternateText="Task progress" ToolTip="Task progress" runat="server" />
<table id="tblTaskProgress" runat="server">
<tr><td><asp:Label id="lblStartDate" Text="Start date" runat="server" /></td><td><asp:Label id="lblStatsStartDate" runat="server" /></td></tr>
<tr><td><asp:Label id="lblFinishDate" Text="Finish date" runat="server" /></td><td><asp:Label id="lblStatsFinishDate" runat="server" /></td></tr>
<tr><td><asp:Label id="lblActToBudget" Text="Budget - actual" runat="server" /></td><td><asp:Label id="lblStatsActToBudget" runat="server" /></td></tr>
<tr><td><asp:Label id="lblTaskProgressETC" Text="Estimate to complete" runat="server" /></td><td><asp:Label id="lblTaskProgressStatsETC" runat="server" /></td></tr>
<tr><td colspan="2"><asp:Label id="lblNoEstimate" runat="server" /></td></tr>
</table>
