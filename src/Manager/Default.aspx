<%@ Page Title="Station compliance" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="helloWorld.Manager.Default" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Station compliance</h2>
    <p>Compliant: <asp:Label ID="lvlReport" runat="server" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT u.UserName, u.FirstName, u.LastName, c.CourseName, c.Compliant, c.Score FROM Course c JOIN tblUser u ON u.UserName = c.Username WHERE u.Location = @Location AND u.Active = 1 ORDER BY u.UserName, c.CourseName">
        <SelectParameters><asp:SessionParameter Name="Location" SessionField="Location" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
