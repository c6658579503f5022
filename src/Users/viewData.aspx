<%@ Page Title="Training documents" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="viewData.aspx.cs" Inherits="helloWorld.Users.viewData" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Training documents</h2>
    <p>Employee ID: <asp:Label ID="lvlEmployeeID" runat="server" /></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" EmptyDataText="No document yet.">
        <Columns>
            <asp:TemplateField HeaderText="File">
                <ItemTemplate><asp:LinkButton ID="lnkDownload" runat="server" Text='<%# Eval("File") %>' CommandName="Download" CommandArgument='<%# Eval("File") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Size" HeaderText="Size" />
            <asp:BoundField DataField="Type" HeaderText="Type" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lnkSign" runat="server" Text="iSign" CommandName="iSign" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <p><asp:Label ID="lvliSign" runat="server" Text="Type your full name to sign:" Visible="false" />
        <asp:TextBox ID="txtiSign" runat="server" Visible="false" />
        <asp:Button ID="btniSign" runat="server" Text="Sign" OnClick="btniSign_Click" Visible="false" /></p>
</asp:Content>
