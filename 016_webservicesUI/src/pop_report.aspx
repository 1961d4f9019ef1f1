<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.pop_report" %>
