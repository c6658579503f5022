<%@ Page Title="Sign the bulletin" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="SignHere.aspx.cs" Inherits="helloWorld.Users.SignHere" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Sign the bulletin</h2>
    <p>Bulletin: <asp:Label ID="safetybltname" runat="server" /></p>
    <p>I have read this bulletin. Your name: <asp:TextBox ID="safetyName" runat="server" />
        <asp:Button ID="Button10" runat="server" Text="Sign" OnClick="submitBtn_Click" /></p>
</asp:Content>
