<%@ Page Title="Reset courses" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="ResetUsers.aspx.cs" Inherits="helloWorld.Manager.Reset.ResetUser" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Reset courses</h2>
    <p><asp:Label ID="Label6" runat="server" Text="Manager:" /> <asp:Label ID="lvlName" runat="server" />
        <asp:Label ID="Label7" runat="server" Text="Station:" /> <asp:Label ID="lvlStation" runat="server" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" OnRowCommand="OnRowCommand" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" EmptyDataText="No course rows at this station.">
        <Columns>
            <asp:ButtonField CommandName="Reset" Text="Reset" />
            <asp:BoundField HeaderText="User name" DataField="Username" HtmlEncode="false" />
            <asp:BoundField HeaderText="First name" DataField="FirstName" />
            <asp:BoundField HeaderText="Last name" DataField="LastName" />
            <asp:BoundField HeaderText="Course" DataField="CourseName" HtmlEncode="false" />
            <asp:BoundField HeaderText="Compliant" DataField="Compliant" />
            <asp:BoundField HeaderText="Score" DataField="Score" />
            <asp:BoundField HeaderText="Completed" DataField="Completed" DataFormatString="{0:MM/dd/yyyy}" />
            <asp:BoundField HeaderText="Reset date" DataField="ResetDate" DataFormatString="{0:MM/dd/yyyy}" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT c.Username, u.FirstName, u.LastName, c.CourseName, c.Compliant, c.Score, c.Completed, c.ResetDate FROM Course c JOIN tblUser u ON u.UserName = c.Username WHERE u.Location = @Location ORDER BY u.LastName, c.Username, c.CourseName">
        <SelectParameters><asp:SessionParameter Name="Location" SessionField="Location" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
