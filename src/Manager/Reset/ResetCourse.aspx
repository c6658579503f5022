<%@ Page Title="Reset a course" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="ResetCourse.aspx.cs" Inherits="helloWorld.Manager.Reset.ResetCourse" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Reset a course</h2>
    <p>Last name: <asp:TextBox ID="txtSearch" runat="server" /> <asp:Button ID="btnadd" runat="server" Text="Search" OnClick="btnSearch_Click" /></p>
    <asp:GridView ID="grdQuizList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnPageIndexChanging="OnPageIndexChanging">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="btnAction" runat="server" Text="Reset" OnClick="btnAction_click" OnClientClick="return confirm('Reset this course?');" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField HeaderText="Course ID" DataField="CourseID" />
            <asp:BoundField HeaderText="User name" DataField="Username" HtmlEncode="false" />
            <asp:BoundField HeaderText="First name" DataField="FirstName" />
            <asp:BoundField HeaderText="Last name" DataField="LastName" />
            <asp:BoundField HeaderText="Course" DataField="CourseName" />
            <asp:BoundField HeaderText="Compliant" DataField="Compliant" />
            <asp:BoundField HeaderText="Score" DataField="Score" />
            <asp:BoundField HeaderText="Completed" DataField="Completed" DataFormatString="{0:MM/dd/yyyy}" />
            <asp:BoundField HeaderText="Reset date" DataField="ResetDate" DataFormatString="{0:MM/dd/yyyy}" />
        </Columns>
    </asp:GridView>
</asp:Content>
