<%@ Page Language="C#" AutoEventWireup="false" Inherits="webservicesUI._default" %>
