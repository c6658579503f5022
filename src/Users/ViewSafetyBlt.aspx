<%@ Page Title="Safety bulletins" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="ViewSafetyBlt.aspx.cs" Inherits="helloWorld.Users.ViewSafetyBlt" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Safety bulletins</h2>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" EmptyDataText="No bulletin yet.">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:Button ID="btnView" runat="server" Text="View" OnClick="View" CommandArgument='<%# Eval("id") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="Name" HeaderText="Bulletin" HtmlEncode="false" />
        </Columns>
    </asp:GridView>
    <asp:HiddenField ID="hide_SaftyBltName" runat="server" />
    <asp:Literal ID="ltEmbed" runat="server" />
    <p><asp:Button ID="iRead" runat="server" Text="I read" OnClick="iRead_Click" Visible="false" />
        <asp:Button ID="safetyBack" runat="server" Text="Back" OnClick="safetyBack_Click" Visible="false" /></p>
</asp:Content>
