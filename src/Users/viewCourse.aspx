<%@ Page Title="My training materials" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="viewCourse.aspx.cs" Inherits="helloWorld.Users.viewCourse" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>My training materials</h2>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" EmptyDataText="No material is assigned to you.">
        <Columns>
            <asp:BoundField DataField="Name" HeaderText="Material" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lnkView" runat="server" Text="View" OnClick="View" CommandArgument='<%# Eval("id") %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Literal ID="ltEmbed" runat="server" />
</asp:Content>
