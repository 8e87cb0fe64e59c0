<%@ Page Language="C#" Inherits="CRM.Data_Together" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>数据管理</title>
  <script type="text/javascript">
    function CloaseOver() { alert("数据同步完成.."); }
  </script>
</head>
<body>
  <form id="form1" runat="server">
    <h3>数据管理</h3>
    <p><asp:Button ID="BtnTogether" runat="server" Text="同步会员数据" OnClick="BtnTogether_Click" /></p>
    <p><asp:Button ID="BtnTogetherCom" runat="server" Text="同步企业数据" OnClick="BtnTogetherCom_Click" /></p>
  </form>
</body>
</html>
