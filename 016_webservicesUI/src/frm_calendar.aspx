<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_calendar" %>
<%@ Register TagPrefix="ws" Namespace="webservicesUI.controls" Assembly="webservicesUI" %>
<html>
<head><title>Calendar</title><link href="css/form.css" type="text/css" rel="stylesheet">
<script language="javascript">function SetDate(sDatePickerID, sDate, sDone) { opener.GetDateTextbox(sDatePickerID).value = sDate; window.close(); }</script></head>
<body>
<form id="Form1" method="post" runat="server"><ws:CCalendar id="calCalendar" runat="server" /></form>
</body>
</html>
