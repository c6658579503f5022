<%@ Page Title="Register" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="addRegister.aspx.cs" Inherits="helloWorld.Admin.Register.addRegister" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Register</h2>
    <ul>
        <li><a href="../Location.aspx">Stations</a></li>
        <li><a href="../EmployeeRegister.aspx">Register an employee</a></li>
        <li><a href="../RegisterUser.aspx">Register an employee with a chosen user name</a></li>
        <li><a href="../RegisterManagers.aspx">Register a manager</a></li>
    </ul>
</asp:Content>
