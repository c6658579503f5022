<%@ Page Title="My courses in a category" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="UserDash.aspx.cs" Inherits="helloWorld.Users.UserDash" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><asp:Label ID="Label3" runat="server" Text="Name:" /> <asp:Label ID="lvlName" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="Station:" /> <asp:Label ID="lvlStation" runat="server" />
        <asp:Label ID="lvlEmployeeID" runat="server" />
        <asp:Button ID="btnBulletin" runat="server" Text="Safety bulletins" OnClick="btnBulletin_Click" /></p>
    <h2>My courses</h2>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" EmptyDataText="No course is assigned to you.">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="lnkTake" runat="server" CommandName='<%# Eval("CourseName") %>' Text="Take test" />
                    <asp:LinkButton ID="lnkdnl" runat="server" Text="My score" OnClick="lnkdnl_Click" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="CourseName" HeaderText="Course" />
            <asp:BoundField DataField="CourseCat" HeaderText="Category" />
            <asp:BoundField DataField="Compliant" HeaderText="Compliant" />
            <asp:BoundField DataField="Score" HeaderText="Score" />
            <asp:BoundField DataField="Completed" HeaderText="Completed" />
        </Columns>
    </asp:GridView>
</asp:Content>
