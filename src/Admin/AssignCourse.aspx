<%@ Page Title="Assign course" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="AssignCourse.aspx.cs" Inherits="helloWorld.Admin.AssignCourse" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Assign a course</h2>
    <p>Station: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource3" DataTextField="Location" DataValueField="Location" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" /></p>
    <p>Employee: <asp:DropDownList ID="UserDropdownList" runat="server" DataSourceID="SqlDataSource1" DataTextField="FullName" DataValueField="UserName" /></p>
    <p>Course: <asp:DropDownList ID="DropDownListCourseName" runat="server" DataSourceID="SqlDataSource2" DataTextField="CourseName" DataValueField="CourseName" AutoPostBack="true" /></p>
    <p>Course ID: <asp:DropDownList ID="DropDownListCourseId" runat="server" DataSourceID="SqlDataSource6" DataTextField="CourseId" DataValueField="CourseId" /></p>
    <p>Score: <asp:TextBox ID="txtscore" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtscore" ErrorMessage="Enter a score" ForeColor="Red" /></p>
    <p>Compliant: <asp:TextBox ID="txtcompliant" runat="server" Text="No" ReadOnly="true" /></p>
    <p><asp:Button ID="btnadd" runat="server" Text="Add" OnClick="btnadd_Click" />
        <asp:Button ID="Button10" runat="server" Text="Back" OnClick="Button10_Click" CausesValidation="false" />
        <asp:Label ID="lblsucc" runat="server" Text="Course assigned." ForeColor="Green" Visible="false" /></p>
    <asp:SqlDataSource ID="SqlDataSource3" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SelectIdNameFromUserWhereLocation" SelectCommandType="StoredProcedure">
        <SelectParameters><asp:ControlParameter Name="Location" ControlID="DropDownList1" PropertyName="SelectedValue" /></SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SELECT CourseName FROM tbCourse ORDER BY CourseName" />
    <asp:SqlDataSource ID="SqlDataSource6" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SELECT CourseId FROM tbCourse WHERE CourseName = @CourseName">
        <SelectParameters><asp:ControlParameter Name="CourseName" ControlID="DropDownListCourseName" PropertyName="SelectedValue" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
