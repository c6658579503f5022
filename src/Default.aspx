<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="helloWorld.Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Employee sign-in</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Employee sign-in</h2>
        <p>User name: <asp:TextBox ID="txtname" runat="server" /></p>
        <p>Password: <asp:TextBox ID="txtpasss" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="Button1" runat="server" Text="Sign in" OnClick="Button1_Click" /></p>
        <p><asp:Label ID="lbl" runat="server" ForeColor="Red" /></p>
    </form>
</body>
</html>
