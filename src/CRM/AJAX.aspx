<%@ Page Language="C#" Inherits="CRM.AJAX" %>
