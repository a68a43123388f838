<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>提示信息</title>
</head>
<body>
    <% if (Request.QueryString["action"] == "rolecuo") { %>
    <p>您没有访问该页面的权限。</p>
    <% } %>
</body>
</html>
