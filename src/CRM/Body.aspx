<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>CRM</title></head>
<body>
  <h3>欢迎使用客户关系管理系统</h3>
  <p>请从左侧菜单选择要进行的操作。</p>
</body>
</html>
