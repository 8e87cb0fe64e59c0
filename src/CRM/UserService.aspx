<%@ Page Language="C#" Inherits="CRM.UserService" EnableEventValidation="false" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>客户信息</title><script type="text/javascript" src="area.js"></script></head>
<body>
  <form id="form1" runat="server">
    <h3>客户信息</h3>
    <p>关键字：<input type="text" id="txtSearchKey" runat="server" />
      <asp:DropDownList ID="DDlState" runat="server">
        <asp:ListItem Value="-1" Text="全部状态" /><asp:ListItem Value="0" Text="公用客户" />
        <asp:ListItem Value="1" Text="占用客户" /><asp:ListItem Value="2" Text="成交客户" />
      </asp:DropDownList>
      <asp:DropDownList ID="DDlClass" runat="server">
        <asp:ListItem Value="-1" Text="全部类型" /><asp:ListItem Value="0" Text="代理商" /><asp:ListItem Value="1" Text="供应商" />
      </asp:DropDownList>
      <asp:DropDownList ID="DDLLeave" runat="server">
        <asp:ListItem Value="-1" Text="全部等级" /><asp:ListItem Value="0" Text="普通会员" /><asp:ListItem Value="1" Text="高级会员" />
        <asp:ListItem Value="2" Text="审核会员" /><asp:ListItem Value="3" Text="联盟会员" />
      </asp:DropDownList>
      <select id="DDLProvince" runat="server"></select>
      <select id="DDLCity" runat="server"></select>
      <asp:DropDownList ID="DDlService" runat="server" AppendDataBoundItems="true">
        <asp:ListItem Value="-1" Text="全部客服" />
      </asp:DropDownList>
      <asp:Button ID="BtnSearch" runat="server" Text="查询" OnClick="PagerUserService_PageChanged" /></p>
    <table border="1" cellspacing="0" cellpadding="3">
      <tr><th><input type="checkbox" onclick="SelectAll(this.checked)" /></th><th>联系人</th><th>公司名称</th><th>类型</th><th>等级</th><th>来源</th><th>状态</th><th>添加时间</th></tr>
      <asp:Repeater ID="RpUserService" runat="server">
        <ItemTemplate>
          <tr>
            <td><input type="checkbox" name="CBUserID" value="<%# Eval("T_UserID") %>" onclick="GetSelectID()" /></td>
            <td><a href="GetMoreMes.aspx?UID=<%# Eval("T_UserID") %>"><%# CRM.BaseClass.Common.NullString(Eval("T_Person")) %></a></td>
            <td><%# CRM.BaseClass.Common.NullString(Eval("T_CompanyName")) %></td>
            <td><%# CRM.BaseClass.Common.UserType(Eval("T_UserType")) %></td>
            <td><%# CRM.BaseClass.Common.UserLeave(Eval("T_UserLeave")) %></td>
            <td><%# CRM.BaseClass.Common.UserFrom(Eval("T_UserFrom")) %></td>
            <td><%# CRM.BaseClass.Common.UserState(Eval("T_UserState"), Eval("T_NowService")) %></td>
            <td><%# Eval("T_DateTime") %></td>
          </tr>
        </ItemTemplate>
      </asp:Repeater>
    </table>
    <webdiyer:AspNetPager ID="PagerUserService" runat="server" PageSize="15" OnPageChanged="PagerUserService_PageChanged" />
    <p>所选客户：<asp:Button ID="BtnUpdate" runat="server" Text="分配给所选客服" OnClick="BtnUpdate_Click" />
      <asp:Button ID="BtnAllDel" runat="server" Text="删除" OnClick="BtnAllDel_Click" OnClientClick="return confirm('确定删除所选客户？');" /></p>
    <asp:HiddenField ID="HSelectID" runat="server" />
    <asp:HiddenField ID="Province" runat="server" />
    <asp:HiddenField ID="City" runat="server" />
  </form>
  <script type="text/javascript">
    InitArea("DDLProvince", "DDLCity", "Province", "City", "全国");
    function GetSelectID() {
      var ids = [], boxes = document.getElementsByName("CBUserID");
      for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
      document.getElementById("HSelectID").value = ids.join(",");
    }
    function SelectAll(checked) {
      var boxes = document.getElementsByName("CBUserID");
      for (var i = 0; i < boxes.length; i++) boxes[i].checked = checked;
      GetSelectID();
    }
  </script>
</body>
</html>
