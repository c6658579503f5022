<%@ Page Title="Dashboard" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="ManagerDash.aspx.cs" Inherits="helloWorld.Manager.ManagerDash" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Dashboard</h2>
    <p><asp:Label ID="Label6" runat="server" Text="Manager:" /> <asp:Label ID="lvlName" runat="server" />
        <asp:Label ID="Label7" runat="server" Text="Station:" /> <asp:Label ID="lvlStation" runat="server" /></p>
    <asp:GridView ID="GridView2" runat="server" DataSourceID="SqlDataSource2" EmptyDataText="No course rows at this station." />
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT u.UserName, u.FirstName, u.LastName, c.CourseName, c.CourseCat, c.Compliant, c.Score, c.Completed, c.ResetDate FROM Course c JOIN tblUser u ON u.UserName = c.Username WHERE u.Location = @Location AND u.Active = 1 ORDER BY u.LastName, c.CourseName">
        <SelectParameters><asp:SessionParameter Name="Location" SessionField="Location" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
