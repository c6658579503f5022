<%@ Page Title="My categories" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="UserDash3.aspx.cs" Inherits="helloWorld.Users.UserDash3" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><asp:Label ID="Label3" runat="server" Text="Name:" /> <asp:Label ID="lvlName" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="Station:" /> <asp:Label ID="lvlStation" runat="server" />
        <asp:Label ID="lvlEmployeeID" runat="server" /></p>
    <h2>My course categories</h2>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" EmptyDataText="No course is assigned to you.">
        <Columns>
            <asp:TemplateField HeaderText="Category">
                <ItemTemplate><asp:LinkButton ID="lnkCategory" runat="server" CommandName='<%# Eval("CourseCat") %>' Text='<%# Eval("CourseCat") %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
