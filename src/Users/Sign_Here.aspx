<%@ Page Title="Sign the bulletin" Language="C#" AutoEventWireup="true" CodeBehind="Sign_Here.aspx.cs" Inherits="helloWorld.Users.Sign_Here" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sign the bulletin</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Sign the bulletin</h2>
        <p>Bulletin: <asp:Label ID="safetybltname" runat="server" /></p>
        <p>I have read this bulletin. Your name: <asp:TextBox ID="safetyName" runat="server" />
            <asp:Button ID="submitBtn" runat="server" Text="Sign" OnClick="submitBtn_Click" /></p>
    </form>
</body>
</html>
