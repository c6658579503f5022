<%@ Page Title="Non-compliant courses" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="NonCompliantCourses.aspx.cs" Inherits="helloWorld.Users.NonCompliantCourses" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Non-compliant courses</h2>
    <p><asp:Label ID="Label3" runat="server" Text="Name:" /> <asp:Label ID="lvlName" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="Station:" /> <asp:Label ID="lvlStation" runat="server" /></p>
    <asp:GridView ID="grdQuizList" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:HyperLinkField HeaderText="Course" DataTextField="CourseName" DataNavigateUrlFields="CourseID" DataNavigateUrlFormatString="~/Users/ShowCoursePdf.aspx?cid={0}" />
            <asp:BoundField HeaderText="Category" DataField="CourseCat" />
            <asp:BoundField HeaderText="Score" DataField="Score" />
        </Columns>
    </asp:GridView>
</asp:Content>
