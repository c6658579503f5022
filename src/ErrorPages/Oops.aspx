<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Oops.aspx.cs" Inherits="helloWorld.ErrorPages.Oops" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Oops</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Oops! Something went wrong.</h2>
        <p><a href="<%= ResolveUrl("~/Default.aspx") %>">Back to sign-in</a></p>
    </form>
</body>
</html>
