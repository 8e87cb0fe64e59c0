<%@ Page Language="C#" Inherits="CRM.GetMoreMes" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>客户详细信息</title>
  <script type="text/javascript">
    function iframeClose() { alert("跟进信息保存成功.."); location.href = "UserService.aspx"; }
  </script>
</head>
<body>
  <form id="form1" runat="server">
    <h3>客户详细信息</h3>
    <table border="1" cellspacing="0" cellpadding="3">
      <tr><td>联系人</td><td><asp:Label ID="lblPerson" runat="server" /> <asp:Label ID="lblSex" runat="server" /></td>
          <td>公司名称</td><td><asp:Label ID="lblCom" runat="server" /></td></tr>
      <tr><td>电话</td><td><asp:Label ID="lblTel" runat="server" /></td><td>手机</td><td><asp:Label ID="lblMoblie" runat="server" /></td></tr>
      <tr><td>传真</td><td><asp:Label ID="lblFax" runat="server" /></td><td>邮箱</td><td><asp:Label ID="lblMail" runat="server" /></td></tr>
      <tr><td>QQ</td><td><asp:Label ID="lblQQ" runat="server" /></td><td>邮编</td><td><asp:Label ID="LBLPost" runat="server" /></td></tr>
      <tr><td>地区</td><td><asp:Label ID="lblCity" runat="server" /></td><td>地址</td><td><asp:Label ID="lblAdress" runat="server" /></td></tr>
      <tr><td>网址</td><td><asp:Label ID="lblWeb" runat="server" /></td><td>添加时间</td><td><asp:Label ID="lblDateTime" runat="server" /></td></tr>
      <tr><td>状态</td><td><asp:Label ID="lblState" runat="server" /></td><td>类型</td><td><asp:Label ID="lblClass" runat="server" /></td></tr>
      <tr><td>等级</td><td><asp:Label ID="lblLeave" runat="server" /></td><td>来源</td><td><asp:Label ID="lblFrom" runat="server" /></td></tr>
      <tr><td>备注</td><td colspan="3"><asp:Label ID="lblRemark" runat="server" /></td></tr>
    </table>
    <h4>跟进记录 <asp:Label ID="lblWorkState" runat="server" /> <asp:Label ID="lblWorkUpdate" runat="server" /></h4>
    <div><%= strOldLog %></div>
    <p><textarea id="txtNowWork" runat="server" rows="4" cols="60"></textarea></p>
    <p><asp:RadioButton ID="RBing" runat="server" GroupName="WorkState" Text="跟进中" Checked="true" />
      <asp:RadioButton ID="RBSuess" runat="server" GroupName="WorkState" Text="谈判成功" />
      <asp:RadioButton ID="RBFire" runat="server" GroupName="WorkState" Text="谈判失败" />
      <asp:Button ID="BtnSaveWorkInfo" runat="server" Text="保存跟进" OnClick="BtnSaveWorkInfo_Click" /></p>
    <input type="hidden" id="HT_SLogID" runat="server" />
    <input type="hidden" id="HUserID" runat="server" />
  </form>
</body>
</html>
