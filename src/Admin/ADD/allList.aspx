<%@ Page Title="Bulletins and materials" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="allList.aspx.cs" Inherits="helloWorld.Admin.ADD.allList" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Safety bulletins and test materials</h2>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" EmptyDataText="Nothing uploaded yet." />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT 'Safety bulletin' AS Kind, Id, Name, ContentType, NULL AS CourseName FROM dbo.SafteyBlt UNION ALL SELECT 'Test material', m.Id, m.Name, m.ContentType, t.CourseName FROM dbo.Materials m LEFT JOIN tbCourse t ON t.CourseId = m.CourseID ORDER BY Kind, Name" />
</asp:Content>
