<%@ Page Language="C#" Inherits="CRM.AddUserMes" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加客户</title><script type="text/javascript" src="area.js"></script></head>
<body>
  <form id="form1" runat="server">
    <h3>添加客户</h3>
    <p>联 系 人：<input type="text" id="txtPerson" runat="server" />
      <asp:RadioButton ID="RBMan" runat="server" GroupName="Sex" Text="男" Checked="true" />
      <asp:RadioButton ID="RBWoMan" runat="server" GroupName="Sex" Text="女" /></p>
    <p>公司名称：<input type="text" id="txtCompanyName" runat="server" /></p>
    <p>电　　话：<input type="text" id="txtTel" runat="server" />　手机：<input type="text" id="txtMoblie" runat="server" /></p>
    <p>传　　真：<input type="text" id="txtFax" runat="server" />　邮箱：<input type="text" id="txtMail" runat="server" /></p>
    <p>Q　　Q：<input type="text" id="txtQQ" runat="server" />　邮编：<input type="text" id="txtPost" runat="server" /></p>
    <p>地　　区：<select id="DDLProvince" runat="server"></select> <select id="DDLCity" runat="server"></select></p>
    <p>地　　址：<input type="text" id="txtAdress" runat="server" />　网址：<input type="text" id="txtWebUrl" runat="server" /></p>
    <p>类型：<asp:DropDownList ID="DDlClass" runat="server">
        <asp:ListItem Value="0" Text="代理商" /><asp:ListItem Value="1" Text="供应商" />
      </asp:DropDownList>
      等级：<asp:DropDownList ID="DDLLeave" runat="server">
        <asp:ListItem Value="0" Text="普通会员" /><asp:ListItem Value="1" Text="高级会员" />
        <asp:ListItem Value="2" Text="审核会员" /><asp:ListItem Value="3" Text="联盟会员" />
      </asp:DropDownList>
      来源：<asp:DropDownList ID="DDLFrom" runat="server">
        <asp:ListItem Value="0" Text="互联网" /><asp:ListItem Value="1" Text="地区展会" />
        <asp:ListItem Value="2" Text="推荐介绍" /><asp:ListItem Value="3" Text="其它途径" />
      </asp:DropDownList></p>
    <p>备　　注：<textarea id="txtRemark" runat="server" rows="3" cols="40"></textarea></p>
    <asp:Button ID="BtnSaveUserInfo" runat="server" Text="保存" OnClick="BtnSaveUserInfo_Click" />
    <asp:HiddenField ID="Province" runat="server" />
    <asp:HiddenField ID="City" runat="server" />
  </form>
  <script type="text/javascript">InitArea("DDLProvince", "DDLCity", "Province", "City", "");</script>
</body>
</html>
