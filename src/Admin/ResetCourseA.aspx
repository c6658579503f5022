<%@ Page Title="Reset a course" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="ResetCourseA.aspx.cs" Inherits="helloWorld.Admin.ResetCourseA" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Reset an employee's course</h2>
    <p>Last name: <asp:TextBox ID="txtSearch" runat="server" /> <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" /></p>
    <p><asp:Label ID="lbmsg" runat="server" Visible="false" /></p>
    <asp:GridView ID="grdQuizList" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="btnAction" runat="server" Text="Reset" OnClick="btnAction_click" OnClientClick="return confirm('Reset this course?');" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="Course ID" DataField="CourseID" />
            <asp:BoundField HeaderText="User name" DataField="Username" HtmlEncode="false" />
            <asp:BoundField HeaderText="First name" DataField="FirstName" />
            <asp:BoundField HeaderText="Last name" DataField="LastName" />
            <asp:BoundField HeaderText="Station" DataField="Location" />
            <asp:BoundField HeaderText="Course" DataField="CourseName" HtmlEncode="false" />
            <asp:BoundField HeaderText="Category" DataField="CourseCat" />
            <asp:BoundField HeaderText="Compliant" DataField="Compliant" />
            <asp:BoundField HeaderText="Score" DataField="Score" />
            <asp:BoundField HeaderText="Completed" DataField="Completed" DataFormatString="{0:d}" />
            <asp:BoundField HeaderText="Reset date" DataField="ResetDate" DataFormatString="{0:d}" />
        </Columns>
    </asp:GridView>
</asp:Content>
