<%@ Page Title="Quiz results" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="quizResult.aspx.cs" Inherits="helloWorld.Users.quizResult" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Quiz results</h2>
    <p><asp:Button ID="Button1" runat="server" Text="Export to PDF" OnClick="Button1_Click" /></p>
    <asp:GridView ID="GridView1" runat="server" EmptyDataText="No results yet." ShowHeaderWhenEmpty="true">
        <HeaderStyle ForeColor="White" BackColor="#336699" />
        <RowStyle ForeColor="Black" BackColor="White" />
    </asp:GridView>
</asp:Content>
