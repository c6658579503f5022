<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Managers_login.aspx.cs" Inherits="helloWorld.Managers_login" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Manager sign-in</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Manager sign-in</h2>
        <p>User name: <asp:TextBox ID="txtname" runat="server" /></p>
        <p>Password: <asp:TextBox ID="txtpasss" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="Button1" runat="server" Text="Sign in" OnClick="Button1_Click" /></p>
        <p><asp:Label ID="lbl" runat="server" ForeColor="Red" /></p>
    </form>
</body>
</html>
