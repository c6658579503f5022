<%@ Page Title="Non-compliant employees" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="NonCompliantEmp.aspx.cs" Inherits="helloWorld.Admin.NonCompliantEmp" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Non-compliant employees</h2>
    <p>Station: <asp:DropDownList ID="locationDrp" runat="server" DataSourceID="locationDAta" DataTextField="Location" DataValueField="Location" AutoPostBack="true" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" EmptyDataText="Every active employee of this station is compliant." />
    <asp:SqlDataSource ID="locationDAta" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT u.UserName, u.FirstName, u.LastName, u.EmployeeID, u.Email, COUNT(*) AS NonCompliantCourses FROM tblUser u JOIN Course c ON c.Username = u.UserName WHERE u.Active = 1 AND u.Location = @Location AND c.Compliant = 'No' GROUP BY u.UserName, u.FirstName, u.LastName, u.EmployeeID, u.Email ORDER BY u.LastName, u.FirstName">
        <SelectParameters><asp:ControlParameter Name="Location" ControlID="locationDrp" PropertyName="SelectedValue" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
