<%@ Page Language="C#" Inherits="CRM.Main" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>客户关系管理系统</title></head>
<frameset rows="50,*" frameborder="0">
  <frame src="Top.aspx" name="top" scrolling="no" />
  <frameset cols="160,*">
    <frame src="Menu.aspx" name="menu" />
    <frame src="Body.aspx" name="main" />
  </frameset>
</frameset>
</html>
