<%@ Page Title="Register manager" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="RegisterManagers.aspx.cs" Inherits="helloWorld.Admin.RegisterManagers" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Register manager</h2>
    <p>First name: <asp:TextBox ID="txtFname" runat="server" /></p>
    <p>Last name: <asp:TextBox ID="txtLname" runat="server" /></p>
    <p>Employee ID *: <asp:TextBox ID="txtEmployeeId" runat="server" /></p>
    <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" />
       <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="Enter a valid e-mail" ForeColor="Red" /></p>
    <p>Phone: <asp:TextBox ID="txtPhone" runat="server" /></p>
    <p>Position: <asp:TextBox ID="txtPosition" runat="server" /></p>
    <p>Station: <asp:DropDownList ID="drpLocation" runat="server" DataSourceID="SqlDataSource1" DataTextField="Location" DataValueField="Location" /></p>
    <p>User name *: <asp:TextBox ID="txtUserName" runat="server" /></p>
    <p>Password *: <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
    <p>Confirm password: <asp:TextBox ID="txtCpassword" runat="server" TextMode="Password" />
       <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="txtCpassword" ControlToCompare="txtPassword" ErrorMessage="Passwords differ" ForeColor="Red" /></p>
    <p><asp:Button ID="btnstuadd" runat="server" Text="Register" OnClick="btnstuadd_Click" /></p>
    <p><asp:Label ID="lblsucc" runat="server" Text="Manager registered." ForeColor="Green" /></p>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
</asp:Content>
