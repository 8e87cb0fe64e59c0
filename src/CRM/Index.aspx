<%@ Page Language="C#" Inherits="CRM.Index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>客户关系管理系统 - 登录</title></head>
<body>
  <form id="form1" runat="server">
    <h3>客户关系管理系统</h3>
    <p>用户名：<input type="text" id="txtU_Name" runat="server" /></p>
    <p>密　码：<input type="password" id="txtU_Pass" runat="server" /></p>
    <p>验证码：<input type="text" id="txtU_Check" runat="server" size="4" />
      <img src="VateImage.aspx" alt="验证码" onclick="this.src='VateImage.aspx?'+new Date().getTime()" /></p>
    <asp:Button ID="BtnLogin" runat="server" Text="登录" OnClick="BtnLogin_Click" />
  </form>
</body>
</html>
