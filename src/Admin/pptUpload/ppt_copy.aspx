<%@ Page Title="Course material files" Language="C#" AutoEventWireup="true" CodeBehind="ppt_copy.aspx.cs" Inherits="helloWorld.Admin.pptUpload.ppt" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Course material files</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Course material files</h2>
        <p><asp:Button ID="Button10" runat="server" Text="Back" OnClick="Button10_Click" /></p>
        <p>File: <asp:FileUpload ID="FileUpload1" runat="server" /> <asp:Button ID="Button8" runat="server" Text="Upload" OnClick="Button8_Click1" /></p>
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView1_RowCommand" EmptyDataText="No file yet.">
            <Columns>
                <asp:TemplateField HeaderText="File">
                    <ItemTemplate><asp:LinkButton ID="lnkDownload" runat="server" Text='<%# Eval("File") %>' CommandName="Download" CommandArgument='<%# Eval("File") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="Size" HeaderText="Size" />
                <asp:BoundField DataField="Type" HeaderText="Type" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
