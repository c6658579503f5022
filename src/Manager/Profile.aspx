<%@ Page Title="My profile" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="Profile.aspx.cs" Inherits="helloWorld.Manager.managerProfile" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>My profile</h2>
    <p>Date: <asp:Label ID="lblcourse" runat="server" /> <asp:Label ID="lvlEmployeeID" runat="server" /></p>
    <asp:FormView ID="fvEmail" runat="server" DataSourceID="dsEmail" EnableViewState="false"><ItemTemplate><p>Current e-mail: <%# Eval("Email") %></p></ItemTemplate></asp:FormView>
    <asp:SqlDataSource ID="dsEmail" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT Email FROM tblManager WHERE EmployeeID = @EmployeeID">
        <SelectParameters><asp:SessionParameter Name="EmployeeID" SessionField="EmployeeID" /></SelectParameters>
    </asp:SqlDataSource>
    <p>New e-mail: <asp:TextBox ID="txtemail" runat="server" /></p>
    <p>Confirm e-mail: <asp:TextBox ID="txtCemail" runat="server" /></p>
    <p><asp:Button ID="btnupdate" runat="server" Text="Update" OnClick="btnupdate_Click" /></p>
    <p><asp:Label ID="msgError" runat="server" Text="The two e-mails must be filled in and match." ForeColor="Red" />
        <asp:Label ID="msgupdate" runat="server" Text="E-mail updated." ForeColor="Green" /></p>
</asp:Content>
