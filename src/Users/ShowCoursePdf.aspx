<%@ Page Title="Course" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="ShowCoursePdf.aspx.cs" Inherits="helloWorld.Users.ShowCoursePdf" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Course material</h2>
    <object data="<%: ResolveUrl("~/Users/FileCS.ashx?cid=" + CourseId) %>" type="application/pdf" width="1080" height="720">
        This course has no file to show here, or your browser cannot show it: <a href="<%: ResolveUrl("~/Users/FileCS.ashx?cid=" + CourseId + "&download=1") %>">download it</a>.
    </object>
    <p>When you have read the course, start its quiz.</p>
    <asp:HiddenField ID="hide_CourseId" runat="server" />
    <p><asp:Button ID="ShowButton" runat="server" Text="Start quiz" OnClick="ShowButton_Click" /></p>
</asp:Content>
