<%@ Page Title="Compliance by station" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="complianceReport.aspx.cs" Inherits="helloWorld.Admin.complianceReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Compliance by station</h2>
    <p>Compliant: <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true">
        <asp:ListItem>Yes</asp:ListItem><asp:ListItem>No</asp:ListItem></asp:DropDownList></p>
    <p>Station: <asp:DropDownList ID="DDStations" runat="server" DataSourceID="SDStations" DataTextField="Location" DataValueField="Location" AutoPostBack="true" /></p>
    <p>User: <asp:DropDownList ID="DDUsers" runat="server" DataSourceID="SDUsers" DataTextField="FullName" DataValueField="UserName" AutoPostBack="true" /></p>
    <p>Course: <asp:DropDownList ID="DDCourses" runat="server" DataSourceID="SDCourses" DataTextField="CourseName" DataValueField="CourseId" AutoPostBack="true" AppendDataBoundItems="true">
        <asp:ListItem Value="">All courses</asp:ListItem></asp:DropDownList></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SDReport" AllowPaging="true" PageSize="20" EmptyDataText="No records match." />
    <asp:SqlDataSource ID="SDStations" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="SDUsers" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SELECT '' AS UserName, 'All users' AS FullName, 0 AS Sort UNION ALL SELECT UserName, CONCAT(FirstName, ' ', LastName), 1 FROM tblUser WHERE Location = @Location ORDER BY Sort, FullName">
        <SelectParameters><asp:ControlParameter Name="Location" ControlID="DDStations" PropertyName="SelectedValue" /></SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="SDCourses" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SelectIdNameFromCourse" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="SDReport" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" CancelSelectOnNullParameter="false"
        SelectCommand="SELECT u.UserName, u.FirstName, u.LastName, c.CourseName, c.CourseCat, c.Compliant, c.Score, c.Completed, c.ResetDate FROM Course c JOIN tblUser u ON u.UserName = c.Username WHERE c.Compliant = @Compliant AND u.Location = @Location AND (@UserName IS NULL OR u.UserName = @UserName) AND (@CourseId IS NULL OR c.CourseID = @CourseId) ORDER BY u.UserName, c.CourseName">
        <SelectParameters>
            <asp:ControlParameter Name="Compliant" ControlID="DropDownList1" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="Location" ControlID="DDStations" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="UserName" ControlID="DDUsers" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="CourseId" ControlID="DDCourses" PropertyName="SelectedValue" Type="Int32" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
