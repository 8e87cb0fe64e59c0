<%@ Application Language="C#" Inherits="CRM.Global" %>
