<%@ Page Language="C#" Inherits="CRM.ServiceInfo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>人员信息</title></head>
<body>
  <form id="form1" runat="server">
    <h3>人员信息 <a href="ServiceEdit.aspx">添加人员</a></h3>
    <table border="1" cellspacing="0" cellpadding="3">
      <tr><th>名称</th><th>角色</th><th>电话</th><th>邮箱</th><th>状态</th><th>操作</th></tr>
      <asp:Repeater ID="RpServiceUser" runat="server" OnItemCommand="RpServiceUser_ItemCommand">
        <ItemTemplate>
          <tr>
            <td><%# Eval("T_ServiceName") %></td>
            <td><%# Eval("T_PowerName") %></td>
            <td><%# CRM.BaseClass.Common.NullString(Eval("T_ServiceTel")) %></td>
            <td><%# CRM.BaseClass.Common.NullString(Eval("T_ServiceMail")) %></td>
            <td><%# Eval("T_ServiceState").ToString() == "0" ? "正常" : "<font color=red>禁用</font>" %></td>
            <td><a href="ServiceEdit.aspx?SID=<%# Eval("T_ServiceID") %>">编辑</a>
              <asp:LinkButton runat="server" CommandName="Del" CommandArgument='<%# Eval("T_ServiceID") %>' Text="删除" OnClientClick="return confirm('确定删除该人员？');" />
              <asp:LinkButton runat="server" CommandName="Pass" CommandArgument='<%# Eval("T_ServiceID") %>' Text="重置密码" /></td>
          </tr>
        </ItemTemplate>
      </asp:Repeater>
    </table>
  </form>
</body>
</html>
