<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="quiz.aspx.cs" Inherits="helloWorld.Users.quiz" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Test result</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Test result</h2>
        <p><asp:Label ID="lblresult" runat="server" /></p>
        <p>Compliant: <asp:Label ID="lblcompliant" runat="server" /></p>
        <p><asp:Button ID="Button1" runat="server" Text="Back to my courses" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
