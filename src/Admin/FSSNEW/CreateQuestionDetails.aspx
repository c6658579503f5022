<%@ Page Title="Create quiz" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="CreateQuestionDetails.aspx.cs" Inherits="helloWorld.Admin.FSSNEW.CreateQuestionDetails" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Create quiz</h2>
    <p>Quiz (course) name: <asp:TextBox ID="txtName" runat="server" /></p>
    <p>Category: <asp:TextBox ID="txtDescription" runat="server" /></p>
    <p>Time (minutes): <asp:TextBox ID="txtQtime" runat="server" /></p>
    <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></p>
</asp:Content>
