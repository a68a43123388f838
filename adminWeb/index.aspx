<%@ Page Language="C#" Inherits="Web.UI.BaseAdminPage" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>管理首页</title>
</head>
<body>
    <p>欢迎,<%= Server.HtmlEncode(CurrentAdmin.Userid) %></p>
</body>
</html>
