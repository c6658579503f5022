<%@ Page Title="Already taken" Language="C#" MasterPageFile="~/Users/User.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Quiz already taken</h2>
    <p>You have used all three attempts at this quiz. Please contact your manager.</p>
    <p><a href="<%= ResolveUrl("~/Users/CoursestobeTaken.aspx") %>">Back to my courses</a></p>
</asp:Content>
