<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.reports_explorer" %>
<html>
<frameset cols="35%,*"><frame name="tree" src="reports_tree.aspx?currView=Reports_Explorer"><frame name="list" src="about:blank"></frameset>
</html>
