<%@ Page Title="Assign a course" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="AssignCourse.aspx.cs" Inherits="helloWorld.Manager.AssignCourse.AssignCourse" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Assign a course: <asp:Label ID="MLocation" runat="server" /></h2>
    <p>Employee: <asp:DropDownList ID="UserDropdownList" runat="server" DataSourceID="SqlDataSource1" DataTextField="FullName" DataValueField="UserName" AppendDataBoundItems="true"><asp:ListItem Value="">(choose)</asp:ListItem></asp:DropDownList>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="UserDropdownList" ErrorMessage="Choose an employee" ForeColor="Red" /></p>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT UserName, CONCAT(FirstName, ' ', LastName, ' (', UserName, ')') AS FullName FROM tblUser WHERE Active = 1 AND Location = @Location ORDER BY LastName, FirstName">
        <SelectParameters><asp:SessionParameter Name="Location" SessionField="Location" /></SelectParameters>
    </asp:SqlDataSource>
    <p>Category: <asp:DropDownList ID="DropDownCourseType" runat="server" DataSourceID="SqlDataSource4" DataTextField="CourseCat" DataValueField="CourseCat" AutoPostBack="true" CausesValidation="false" /></p>
    <asp:SqlDataSource ID="SqlDataSource4" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT DISTINCT CourseCat FROM tbCourse ORDER BY CourseCat" />
    <p>Course: <asp:DropDownList ID="DropDownListCourseName" runat="server" DataSourceID="SqlDataSource2" DataTextField="CourseName" DataValueField="CourseName" AutoPostBack="true" CausesValidation="false" /></p>
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT CourseName FROM tbCourse WHERE CourseCat = @CourseCat ORDER BY CourseName">
        <SelectParameters><asp:ControlParameter Name="CourseCat" ControlID="DropDownCourseType" PropertyName="SelectedValue" /></SelectParameters>
    </asp:SqlDataSource>
    <p>Course ID: <asp:DropDownList ID="DropDownListCourseId" runat="server" DataSourceID="SqlDataSource6" DataTextField="CourseId" DataValueField="CourseId" AutoPostBack="true" CausesValidation="false" /></p>
    <asp:SqlDataSource ID="SqlDataSource6" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT CourseId FROM tbCourse WHERE CourseName = @CourseName AND CourseCat = @CourseCat">
        <SelectParameters>
            <asp:ControlParameter Name="CourseName" ControlID="DropDownListCourseName" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="CourseCat" ControlID="DropDownCourseType" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:SqlDataSource>
    <p>Test material: <asp:DropDownList ID="DropDowntestMaterial" runat="server" DataSourceID="SqlDataSource5" DataTextField="Name" DataValueField="Name" /></p>
    <asp:SqlDataSource ID="SqlDataSource5" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT Name FROM Materials WHERE CourseID = @CourseID ORDER BY Name">
        <SelectParameters><asp:ControlParameter Name="CourseID" ControlID="DropDownListCourseId" PropertyName="SelectedValue" /></SelectParameters>
    </asp:SqlDataSource>
    <asp:TextBox ID="txtcompliant" runat="server" Visible="false" />
    <p><asp:Button ID="btnadd" runat="server" Text="Add" OnClick="btnadd_Click" /></p>
    <p><asp:Label ID="lblsucc" runat="server" Text="Course assigned." ForeColor="Green" Visible="false" /></p>
</asp:Content>
