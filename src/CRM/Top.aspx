<%@ Page Language="C#" Inherits="CRM.Top" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>CRM</title></head>
<body>
  <form id="form1" runat="server">
    <b>客户关系管理系统</b>　<asp:LinkButton ID="LBQuit" runat="server" Text="退出系统" OnClick="LBQuit_Click" />
  </form>
</body>
</html>
