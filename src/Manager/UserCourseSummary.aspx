<%@ Page Title="User's courses" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="UserCourseSummary.aspx.cs" Inherits="helloWorld.Manager.UserCourseSummary" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Courses of <asp:Label ID="lbl_UserName" runat="server" /></h2>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" EmptyDataText="No course is assigned to this user.">
        <Columns>
            <asp:BoundField HeaderText="Course ID" DataField="CourseID" />
            <asp:BoundField HeaderText="Course" DataField="CourseName" />
            <asp:BoundField HeaderText="Category" DataField="CourseCat" />
            <asp:BoundField HeaderText="Compliant" DataField="Compliant" />
            <asp:BoundField HeaderText="Score" DataField="Score" />
            <asp:BoundField HeaderText="Completed" DataField="Completed" DataFormatString="{0:MM/dd/yyyy}" />
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="btn_CourseDetail" runat="server" Text="Detail" OnClick="btn_CourseDetail_Click" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT CourseID, CourseName, CourseCat, Compliant, Score, Completed FROM Course WHERE Username = @Username ORDER BY CourseName">
        <SelectParameters><asp:QueryStringParameter Name="Username" QueryStringField="uname" /></SelectParameters>
    </asp:SqlDataSource>
    <p><a href="UserSummary.aspx">Back to users</a></p>
</asp:Content>
