<%@ Page Title="Active users" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="activelist.aspx.cs" Inherits="helloWorld.Manager.activelist" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Active users: <asp:Label ID="lvlLocation" runat="server" /></h2>
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" ForeColor="Red" />
    <p>Name or user name: <asp:TextBox ID="txtSearch" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtSearch" ErrorMessage="Enter a name to search for" Text="*" ForeColor="Red" />
        <asp:Button ID="btnSearch" runat="server" Text="Search" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" EmptyDataText="No active users found.">
        <Columns>
            <asp:BoundField HeaderText="User name" DataField="UserName" />
            <asp:BoundField HeaderText="First name" DataField="FirstName" />
            <asp:BoundField HeaderText="Last name" DataField="LastName" />
            <asp:BoundField HeaderText="Employee ID" DataField="EmployeeID" />
            <asp:BoundField HeaderText="E-mail" DataField="Email" />
            <asp:BoundField HeaderText="Position" DataField="Position" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT UserName, FirstName, LastName, EmployeeID, Email, Position FROM tblUser WHERE Active = 1 AND Location = @Location AND (UserName LIKE CONCAT('%', @Search, '%') OR FirstName LIKE CONCAT('%', @Search, '%') OR LastName LIKE CONCAT('%', @Search, '%')) ORDER BY LastName, FirstName">
        <SelectParameters>
            <asp:SessionParameter Name="Location" SessionField="Location" />
            <asp:ControlParameter Name="Search" ControlID="txtSearch" PropertyName="Text" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
