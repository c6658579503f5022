<%@ Page Title="Assign courses" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="AssignCourses.aspx.cs" Inherits="helloWorld.Manager.AssignCourse.AssignCourses" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Assign courses</h2>
    <p><asp:Label ID="lblsucc" runat="server" Visible="false" /></p>
    <p>Station: <asp:TextBox ID="MLocation" runat="server" ReadOnly="true" /></p>
    <p>Employee: <asp:DropDownList ID="UserDropdownList" runat="server" DataSourceID="SqlDataSource1" DataTextField="FullName" DataValueField="UserName" AppendDataBoundItems="true"><asp:ListItem Value="">(choose)</asp:ListItem></asp:DropDownList>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="UserDropdownList" ErrorMessage="Choose an employee" ForeColor="Red" /></p>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT UserName, CONCAT(FirstName, ' ', LastName, ' (', UserName, ')') AS FullName FROM tblUser WHERE Active = 1 AND Location = @Location ORDER BY LastName, FirstName">
        <SelectParameters><asp:ControlParameter Name="Location" ControlID="MLocation" PropertyName="Text" /></SelectParameters>
    </asp:SqlDataSource>
    <p><asp:RadioButton ID="rb_CourseType" runat="server" GroupName="AssignBy" Text="Every course of a category" Checked="true" AutoPostBack="true" OnCheckedChanged="rb_CourseType_CheckedChanged" CausesValidation="false" />
        <asp:RadioButton ID="rb_Course" runat="server" GroupName="AssignBy" Text="One course" AutoPostBack="true" OnCheckedChanged="rb_Course_CheckedChanged" CausesValidation="false" /></p>
    <asp:Panel ID="pnl_CourseType" runat="server">
        <p>Category: <asp:DropDownList ID="DropDownCourseType" runat="server" DataSourceID="SqlDataSource4" DataTextField="CourseCat" DataValueField="CourseCat" /></p>
        <asp:SqlDataSource ID="SqlDataSource4" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
            SelectCommand="SELECT DISTINCT CourseCat FROM tbCourse ORDER BY CourseCat" />
    </asp:Panel>
    <asp:Panel ID="pnl_Course" runat="server" Visible="false">
        <p>Course: <asp:DropDownList ID="ddl_Course" runat="server" DataSourceID="SqlDataSource2" DataTextField="CourseName" DataValueField="CourseId" /></p>
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
            SelectCommand="SELECT CourseId, CourseName FROM tbCourse ORDER BY CourseName" />
    </asp:Panel>
    <p><asp:Button ID="btnSave" runat="server" Text="Assign" OnClick="btnadd_Click" /></p>
</asp:Content>
