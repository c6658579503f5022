<%@ Page Title="Register user" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="RegisterUser.aspx.cs" Inherits="helloWorld.Admin.RegisterUser" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Register employee with a chosen user name</h2>
    <p>First name: <asp:TextBox ID="txtFname" runat="server" /></p>
    <p>Last name: <asp:TextBox ID="txtLname" runat="server" /></p>
    <p>Employee ID *: <asp:TextBox ID="txtEmployeeId" runat="server" /></p>
    <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" /></p>
    <p>Station: <asp:DropDownList ID="drpLocation" runat="server" DataSourceID="SqlDataSource1" DataTextField="Location" DataValueField="Location" OnSelectedIndexChanged="drpLocation_SelectedIndexChanged" /></p>
    <p>User name *: <asp:TextBox ID="txtUserName" runat="server" /></p>
    <p>Password *: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <p>Confirm password: <asp:TextBox ID="txtCpassword" runat="server" TextMode="Password" /></p>
    <p><asp:Button ID="btnstuadd" runat="server" Text="Register" OnClick="btnstuadd_Click" /></p>
    <p><asp:Label ID="lblmsg" runat="server" Text="Password and confirm password must be the same." ForeColor="Red" />
       <asp:Label ID="lblsucc" runat="server" Text="Employee registered." ForeColor="Green" /></p>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
</asp:Content>
