<%@ Page Title="PDF library" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="pdfFile.aspx.cs" Inherits="helloWorld.Admin.pdfFile" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>PDF library</h2>
    <p>Display name: <asp:TextBox ID="TextBox1" runat="server" MaxLength="50" /></p>
    <p>PDF file: <asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="Button8" runat="server" Text="Upload" OnClick="Button8_Click" />
        <asp:Label ID="Label1" runat="server" ForeColor="Red" /></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="No PDF yet.">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" Text="Open" OnClick="LinkButton1_Click" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="SL" HeaderText="SL" />
            <asp:BoundField DataField="FileName" HeaderText="Name" />
            <asp:BoundField DataField="FileLocation" HeaderText="Location" HtmlEncode="false" />
        </Columns>
    </asp:GridView>
</asp:Content>
