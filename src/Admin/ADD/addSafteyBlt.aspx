<%@ Page Title="Safety bulletins" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="addSafteyBlt.aspx.cs" Inherits="helloWorld.Admin.ADD.addSafteyBlt" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Safety bulletins</h2>
    <p>Bulletin (PDF): <asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="Upload" /></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="GridView1_SelectedIndexChanged" EmptyDataText="No bulletin yet.">
        <Columns>
            <asp:BoundField DataField="Id" HeaderText="Id" />
            <asp:BoundField DataField="Name" HeaderText="Name" />
            <asp:TemplateField>
                <ItemTemplate><asp:Button ID="btnView" runat="server" Text="View" OnClick="View" CommandArgument='<%# Eval("Id") %>' /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Literal ID="ltEmbed" runat="server" />
</asp:Content>
