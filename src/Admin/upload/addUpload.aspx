<%@ Page Title="Upload" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="addUpload.aspx.cs" Inherits="helloWorld.Admin.upload.addUpload" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Upload</h2>
    <ul>
        <li><a href="../ADD/addSafteyBlt.aspx">Safety bulletins</a></li>
        <li><a href="../ADD/addTestMaterials.aspx">Test materials</a></li>
        <li><a href="../pdfFile.aspx">PDF library</a></li>
        <li><a href="../pptUpload/ppt_copy.aspx">Course material files</a></li>
    </ul>
</asp:Content>
