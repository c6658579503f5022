<%@ Page Title="Test materials" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="TestMaterialsAdd.aspx.cs" Inherits="helloWorld.Admin.AssignTestMaterials.testMaterialsAdd" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Test materials</h2>
    <p><asp:Button ID="Button3" runat="server" Text="Upload test material for a course" OnClientClick="location.href='../ADD/addTestMaterials.aspx'; return false;" />
       <asp:Button ID="Button4" runat="server" Text="Assign the course to an employee" OnClientClick="location.href='../AssignCourse.aspx'; return false;" />
       <asp:Button ID="Button1" runat="server" Text="All bulletins and materials" OnClientClick="location.href='../ADD/allList.aspx'; return false;" /></p>
</asp:Content>
