<%@ Page Title="Users" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="UserSummary.aspx.cs" Inherits="helloWorld.Manager.UserSummary" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Users: <asp:Label ID="lvlStation" runat="server" /></h2>
    <p>User name: <asp:TextBox ID="txt_SearchUserName" runat="server" /> <asp:Button ID="btnadd" runat="server" Text="Search" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" EmptyDataText="No users found.">
        <Columns>
            <asp:BoundField HeaderText="User name" DataField="UserName" HtmlEncode="false" />
            <asp:BoundField HeaderText="First name" DataField="FirstName" />
            <asp:BoundField HeaderText="Last name" DataField="LastName" />
            <asp:BoundField HeaderText="Courses" DataField="Courses" />
            <asp:BoundField HeaderText="Compliant" DataField="CompliantCourses" />
            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="btn_ManageUser" runat="server" Text="Courses" OnClick="btn_ManageUser_Click" /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT u.UserName, u.FirstName, u.LastName, COUNT(c.Id) AS Courses, SUM(CASE WHEN c.Compliant = 'Yes' THEN 1 ELSE 0 END) AS CompliantCourses FROM tblUser u LEFT JOIN Course c ON c.Username = u.UserName WHERE u.Location = @Location AND u.UserName LIKE CONCAT('%', @UserName, '%') GROUP BY u.UserName, u.FirstName, u.LastName ORDER BY u.UserName">
        <SelectParameters>
            <asp:SessionParameter Name="Location" SessionField="Location" />
            <asp:ControlParameter Name="UserName" ControlID="txt_SearchUserName" PropertyName="Text" ConvertEmptyStringToNull="false" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
