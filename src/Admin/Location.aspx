<%@ Page Title="Stations" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="Location.aspx.cs" Inherits="helloWorld.Admin.Location" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Stations</h2>
    <p>Station: <asp:TextBox ID="txtadd" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtadd" ErrorMessage="Enter a station name" ForeColor="Red" />
        <asp:Button ID="btnadd" runat="server" Text="Add" OnClick="btnadd_Click" />
        <asp:Button ID="Button10" runat="server" Text="Back" OnClick="Button10_Click" CausesValidation="false" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
</asp:Content>
