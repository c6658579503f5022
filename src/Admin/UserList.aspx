<%@ Page Title="Users" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="UserList.aspx.cs" Inherits="helloWorld.Admin.UserList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Users</h2>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ForeColor="Red" />
    <p>Name, user name or station: <asp:TextBox ID="txtSearch" runat="server" /> <asp:Button ID="btnadd" runat="server" Text="Search" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AllowPaging="true" PageSize="50" EmptyDataText="No user found." />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" CancelSelectOnNullParameter="false"
        SelectCommand="SELECT UserName, FirstName, LastName, EmployeeID, Email, Location, Position, Active FROM tblUser WHERE @Search IS NULL OR UserName LIKE CONCAT('%', @Search, '%') OR FirstName LIKE CONCAT('%', @Search, '%') OR LastName LIKE CONCAT('%', @Search, '%') OR Location LIKE CONCAT('%', @Search, '%') ORDER BY LastName, FirstName">
        <SelectParameters><asp:ControlParameter Name="Search" ControlID="txtSearch" PropertyName="Text" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
