<%@ Page Title="Courses to take" Language="C#" MasterPageFile="~/Users/User.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>My courses</h2>
    <asp:GridView ID="grdCourses" runat="server" DataSourceID="dsCourses" AutoGenerateColumns="false" EmptyDataText="No course is assigned to you.">
        <Columns>
            <asp:HyperLinkField HeaderText="Course" DataTextField="CourseName" DataNavigateUrlFields="CourseID" DataNavigateUrlFormatString="~/Users/ShowCoursePdf.aspx?cid={0}" />
            <asp:BoundField HeaderText="Category" DataField="CourseCat" />
            <asp:BoundField HeaderText="Compliant" DataField="Compliant" />
            <asp:BoundField HeaderText="Score" DataField="Score" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="dsCourses" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT CourseID, CourseName, CourseCat, Compliant, Score FROM Course WHERE Username = @Username ORDER BY CourseName">
        <SelectParameters><asp:SessionParameter Name="Username" SessionField="user" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
