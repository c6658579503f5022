<%@ Page Title="Dashboard" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="kear.aspx.cs" Inherits="helloWorld.Manager.kear" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Dashboard: <asp:Label ID="Label1" runat="server" /></h2>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" EmptyDataText="No employees at this station." />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT u.UserName, u.FirstName, u.LastName, COUNT(c.Id) AS Courses, SUM(CASE WHEN c.Compliant = 'No' THEN 1 ELSE 0 END) AS NonCompliant FROM tblUser u LEFT JOIN Course c ON c.Username = u.UserName WHERE u.Location = @Location AND u.Active = 1 GROUP BY u.UserName, u.FirstName, u.LastName ORDER BY u.LastName, u.FirstName">
        <SelectParameters><asp:SessionParameter Name="Location" SessionField="Location" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
