<%@ Page Language="C#" Inherits="CRM.UserPowerEdit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑角色</title></head>
<body>
  <form id="form1" runat="server">
    <h3>编辑角色</h3>
    <p>角色名称：<input type="text" id="txtPowerName" runat="server" /></p>
    <p>客户信息：<asp:CheckBox ID="CBUserSee" runat="server" Text="查看" /> <asp:CheckBox ID="CBUserEdit" runat="server" Text="添加" />
      <asp:CheckBox ID="CBUserDel" runat="server" Text="删除与分配" /></p>
    <p>跟进记录：<asp:CheckBox ID="CBServiceSee" runat="server" Text="查看" /> <asp:CheckBox ID="CBServiceEdit" runat="server" Text="编辑" />
      <asp:CheckBox ID="CBServiceDel" runat="server" Text="管理" /></p>
    <p>系统管理：<asp:CheckBox ID="CBPersonSee" runat="server" Text="查看" /> <asp:CheckBox ID="CBPersonEdit" runat="server" Text="编辑" />
      <asp:CheckBox ID="CBPersonDel" runat="server" Text="管理" /></p>
    <p>备　　注：<textarea id="txtRemark" runat="server" rows="3" cols="40"></textarea></p>
    <asp:Button ID="BtnSavePowerInfo" runat="server" Text="保存" OnClick="BtnSaveUserInfo_Click" />
  </form>
</body>
</html>
