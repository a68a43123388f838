<%@ Page Language="C#" AutoEventWireup="true" Inherits="Web.UI.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>管理员登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>用户名:<asp:TextBox ID="txtUserName" runat="server" /></p>
        <p>密码:<asp:TextBox ID="txtPwd" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /></p>
        <p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
    </form>
</body>
</html>
