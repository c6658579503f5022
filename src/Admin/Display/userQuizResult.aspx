<%@ Page Title="Quiz results" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="userQuizResult.aspx.cs" Inherits="helloWorld.Admin.Display.userQuizResult" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Employees' quiz results</h2>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" EmptyDataText="No results yet." />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT c.Username, u.FirstName, u.LastName, u.Location, c.CourseName, c.CourseCat, c.Score, c.Compliant, c.Completed FROM Course c LEFT JOIN tblUser u ON u.UserName = c.Username ORDER BY c.Id DESC" />
</asp:Content>
