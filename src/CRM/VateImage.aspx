<%@ Page Language="C#" Inherits="CRM.VateImage" %>
