<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_report_display" %>
<html>
<head><title><%= System.Web.HttpUtility.HtmlEncode(m_sReportName) %></title></head>
<body style="margin:0"><iframe src="pop_report.aspx" width="100%" height="100%" frameborder="0"></iframe></body>
</html>
