<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI.frm_upgrade" %>
