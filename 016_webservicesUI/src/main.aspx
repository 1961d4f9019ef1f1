<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.main" %>
