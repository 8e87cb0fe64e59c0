<%@ Page Language="C#" Inherits="CRM.Menu" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>菜单</title></head>
<body>
  <form id="form1" runat="server">
    <ul>
      <li><a href="UserService.aspx" target="main">客户信息</a></li>
      <li><a href="AddUserMes.aspx" target="main">添加客户</a></li>
      <li><a href="ServiceWorkLog.aspx" target="main">跟进记录</a></li>
      <li><a href="UpdatePass.aspx" target="main">修改密码</a></li>
      <%= ManageMenu %>
    </ul>
  </form>
</body>
</html>
