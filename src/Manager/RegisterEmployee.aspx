<%@ Page Title="Register employee" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="RegisterEmployee.aspx.cs" Inherits="helloWorld.Manager.RegisterEmployee" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Register employee</h2>
    <p><asp:Label ID="Label6" runat="server" Text="Manager:" /> <asp:Label ID="lvlName" runat="server" />
       <asp:Label ID="Label7" runat="server" Text="Station:" /> <asp:Label ID="lvlStation" runat="server" /></p>
    <p>First name: <asp:TextBox ID="txtFname" runat="server" /></p>
    <p>Last name: <asp:TextBox ID="txtLname" runat="server" /></p>
    <p>Employee ID *: <asp:TextBox ID="txtEmployeeId" runat="server" /></p>
    <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" /></p>
    <p>User name *: <asp:TextBox ID="txtUserName" runat="server" /></p>
    <p>Password *: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <p>Confirm password: <asp:TextBox ID="txtCpassword" runat="server" TextMode="Password" /></p>
    <p><asp:Button ID="btnstuadd" runat="server" Text="Register" OnClick="btnstuadd_Click" /></p>
    <p><asp:Label ID="lblmsg" runat="server" Text="Password and confirm password must be the same." ForeColor="Red" />
       <asp:Label ID="lblsucc" runat="server" Text="Employee registered." ForeColor="Green" /></p>
</asp:Content>
