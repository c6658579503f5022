<%@ Page Title="Edit quiz" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="EditQuiz.aspx.cs" Inherits="helloWorld.Admin.FSSNEW.EditQuiz" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2><asp:Label ID="Label1" runat="server" Text="Edit quiz" /></h2>
    <p>Quiz id: <asp:Label ID="lbl_id" runat="server" /></p>
    <p>Quiz (course) name: <asp:TextBox ID="txtName" runat="server" /></p>
    <p>Category: <asp:TextBox ID="txtCategory" runat="server" /></p>
    <p>Time (minutes): <asp:TextBox ID="txtQtime" runat="server" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" /></p>
</asp:Content>
