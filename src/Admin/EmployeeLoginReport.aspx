<%@ Page Title="Employee sign-ins" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="EmployeeLoginReport.aspx.cs" Inherits="helloWorld.Admin.EmployeeLoginReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Employee sign-ins</h2>
    <p>User name: <asp:TextBox ID="txtSearch" runat="server" /> <asp:Button ID="btnadd" runat="server" Text="Search" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SessionLoginDB" AllowPaging="true" PageSize="50" EmptyDataText="No sign-in found." />
    <asp:SqlDataSource ID="SessionLoginDB" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" CancelSelectOnNullParameter="false"
        SelectCommand="SELECT SessionId, UserName, LoginDateTime, LogoutDateTime FROM UserSessionLog WHERE @UserName IS NULL OR UserName LIKE CONCAT('%', @UserName, '%') ORDER BY SessionId DESC">
        <SelectParameters><asp:ControlParameter Name="UserName" ControlID="txtSearch" PropertyName="Text" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
