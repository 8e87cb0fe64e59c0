<%@ Page Language="C#" Inherits="CRM.ServiceEdit" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>编辑人员</title>
  <script type="text/javascript">
    function CheckName(input) {
      var tip = document.getElementById("NameTip");
      if (input.value == "" || location.search.indexOf("SID=") >= 0) { tip.innerHTML = ""; return; }
      var xhr = new XMLHttpRequest();
      xhr.open("GET", "AJAX.aspx?AjaxClass=CheckName&Name=" + encodeURIComponent(input.value), true);
      xhr.onload = function () { tip.innerHTML = parseInt(xhr.responseText, 10) > 0 ? "<font color=red>该名称已被使用</font>" : "<font color=green>可以使用</font>"; };
      xhr.send();
    }
  </script>
</head>
<body>
  <form id="form1" runat="server">
    <h3>编辑人员</h3>
    <p>名　　称：<input type="text" id="txtPerson" runat="server" onblur="CheckName(this)" /> <span id="NameTip"></span></p>
    <p>密　　码：<asp:TextBox ID="txtPassWord" runat="server" TextMode="Password" /></p>
    <p>确认密码：<asp:TextBox ID="txtCheckPass" runat="server" TextMode="Password" /></p>
    <p>角　　色：<asp:DropDownList ID="DDLPower" runat="server" />
      状态：<asp:DropDownList ID="DDLState" runat="server">
        <asp:ListItem Value="0" Text="正常" /><asp:ListItem Value="1" Text="禁用" />
      </asp:DropDownList></p>
    <p>电　　话：<input type="text" id="txtMoblie" runat="server" />　QQ：<input type="text" id="txtQQ" runat="server" /></p>
    <p>邮　　箱：<input type="text" id="txtMail" runat="server" />　生日：<input type="text" id="txtBirthDay" runat="server" /></p>
    <p>地　　址：<input type="text" id="txtAdress" runat="server" /></p>
    <p>备　　注：<input type="text" id="txtRemark" runat="server" /></p>
    <asp:Button ID="BtnSaveUserMes" runat="server" Text="保存" OnClick="BtnSaveUserInfo_Click"
      OnClientClick="if(document.getElementById('txtPassWord').value!=document.getElementById('txtCheckPass').value){alert('两次输入的密码不一致..');return false;}" />
  </form>
</body>
</html>
