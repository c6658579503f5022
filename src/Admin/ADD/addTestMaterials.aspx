<%@ Page Title="Test materials" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="addTestMaterials.aspx.cs" Inherits="helloWorld.Admin.ADD.addTestMaterials" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Test materials</h2>
    <p>Course: <asp:DropDownList ID="DropDownCourseID" runat="server" DataSourceID="SqlDataSource1" DataTextField="CourseName" DataValueField="CourseId" /></p>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT CourseId, CourseName FROM tbCourse ORDER BY CourseName" />
    <p>Material (PDF): <asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="Button1" runat="server" Text="Upload" OnClick="Upload" /></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" EmptyDataText="No material yet.">
        <Columns>
            <asp:BoundField DataField="Id" HeaderText="Id" />
            <asp:BoundField DataField="Name" HeaderText="Name" />
            <asp:TemplateField>
                <ItemTemplate><asp:Button ID="btnView" runat="server" Text="View" OnClick="View" CommandArgument='<%# Eval("Id") %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Literal ID="ltEmbed" runat="server" />
</asp:Content>
