<%@ Page Language="C#" Inherits="CRM.ServiceWorkLog" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>跟进记录</title></head>
<body>
  <form id="form1" runat="server">
    <h3>跟进记录</h3>
    <p>客服：<asp:DropDownList ID="DDlService" runat="server" AppendDataBoundItems="true">
        <asp:ListItem Value="-1" Text="全部客服" />
      </asp:DropDownList>
      <asp:Button ID="BtnSearchMes" runat="server" Text="查询" OnClick="PagerUserWork_PageChanged" /></p>
    <table border="1" cellspacing="0" cellpadding="3">
      <tr><th>联系人</th><th>公司名称</th><th>客服</th><th>跟进状态</th><th>更新时间</th></tr>
      <asp:Repeater ID="RpUserService" runat="server">
        <ItemTemplate>
          <tr>
            <td><a href="GetMoreMes.aspx?UID=<%# Eval("T_UserID") %>"><%# CRM.BaseClass.Common.NullString(Eval("T_Person")) %></a></td>
            <td><%# CRM.BaseClass.Common.NullString(Eval("T_CompanyName")) %></td>
            <td><%# Eval("T_ServiceName") %></td>
            <td><%# CRM.BaseClass.Common.WorkState(Eval("T_SLogState")) %></td>
            <td><%# Eval("T_DateTime") %></td>
          </tr>
        </ItemTemplate>
      </asp:Repeater>
    </table>
    <webdiyer:AspNetPager ID="PagerUserWork" runat="server" PageSize="15" OnPageChanged="PagerUserWork_PageChanged" />
  </form>
</body>
</html>
