<%@ Page Language="C#" Inherits="CRM.UserPowerManage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>权限管理</title></head>
<body>
  <form id="form1" runat="server">
    <h3>权限管理 <a href="UserPowerEdit.aspx">添加角色</a></h3>
    <table border="1" cellspacing="0" cellpadding="3">
      <tr><th>角色</th><th>权限</th><th>备注</th><th>操作</th></tr>
      <asp:Repeater ID="RpPowerUser" runat="server" OnItemCommand="RpPowerUser_ItemCommand">
        <ItemTemplate>
          <tr>
            <td><%# Eval("T_PowerName") %></td>
            <td><%# Eval("T_PowerMes") %></td>
            <td><%# CRM.BaseClass.Common.NullString(Eval("T_Remark")) %></td>
            <td><a href="UserPowerEdit.aspx?PID=<%# Eval("T_PowerID") %>">编辑</a>
              <asp:LinkButton runat="server" CommandName="Del" CommandArgument='<%# Eval("T_PowerID") %>' Text="删除" OnClientClick="return confirm('确定删除该角色？');" /></td>
          </tr>
        </ItemTemplate>
      </asp:Repeater>
    </table>
  </form>
</body>
</html>
