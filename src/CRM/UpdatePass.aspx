<%@ Page Language="C#" Inherits="CRM.UpdatePass" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>修改密码</title></head>
<body>
  <form id="form1" runat="server">
    <h3>修改密码</h3>
    <p>原 密 码：<asp:TextBox ID="txtOldPass" runat="server" TextMode="Password" /></p>
    <p>新 密 码：<asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></p>
    <p>确认密码：<asp:TextBox ID="txtCheckPass" runat="server" TextMode="Password" /></p>
    <asp:Button ID="BtnUpdateUserPass" runat="server" Text="修改密码" OnClick="BtnSaveUserInfo_Click"
      OnClientClick="if(document.getElementById('txtPassWord').value!=document.getElementById('txtCheckPass').value){alert('两次输入的新密码不一致..');return false;}" />
  </form>
</body>
</html>
