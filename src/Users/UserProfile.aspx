<%@ Page Title="My profile" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="UserProfile.aspx.cs" Inherits="helloWorld.Users.UserProfile" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>My profile</h2>
    <p>Date: <asp:Label ID="lblcourse" runat="server" /> <asp:Label ID="lvlEmployeeID" runat="server" /></p>
    <asp:DetailsView ID="dvUser" runat="server" DataSourceID="dsUser" AutoGenerateRows="false" EnableViewState="false">
        <Fields>
            <asp:BoundField HeaderText="Name" DataField="Name" />
            <asp:BoundField HeaderText="E-mail" DataField="Email" />
        </Fields>
    </asp:DetailsView>
    <asp:SqlDataSource ID="dsUser" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT FirstName + ' ' + LastName AS Name, Email FROM tblUser WHERE UserName = @UserName">
        <SelectParameters><asp:SessionParameter Name="UserName" SessionField="user" /></SelectParameters>
    </asp:SqlDataSource>
    <p>New e-mail: <asp:TextBox ID="txtemail" runat="server" /></p>
    <p>Confirm e-mail: <asp:TextBox ID="txtCemail" runat="server" /></p>
    <p><asp:Button ID="btnupdate" runat="server" Text="Update e-mail" OnClick="btnupdate_Click" /></p>
    <p><asp:Label ID="msgError" runat="server" Text="Type the same e-mail in both boxes." ForeColor="Red" />
        <asp:Label ID="msgupdate" runat="server" Text="Your e-mail has been updated." ForeColor="Green" /></p>
</asp:Content>
