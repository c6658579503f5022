<%@ Page Title="Course" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="ShowCoursePdf.aspx.cs" Inherits="helloWorld.Users.ShowCoursePdf" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Course material</h2>
    <asp:GridView ID="grdFiles" runat="server" DataSourceID="dsFiles" AutoGenerateColumns="false" EmptyDataText="This course has no file to read.">
        <Columns>
            <asp:HyperLinkField HeaderText="File" DataTextField="Name" DataNavigateUrlFields="Id" DataNavigateUrlFormatString="~/Users/FileCS.ashx?Id={0}" Target="_blank" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="dsFiles" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT Id, Name FROM Materials WHERE CourseID = @cid ORDER BY Name">
        <SelectParameters><asp:QueryStringParameter Name="cid" QueryStringField="cid" /></SelectParameters>
    </asp:SqlDataSource>
    <p>When you have read the course, start its quiz.</p>
    <asp:HiddenField ID="hide_CourseId" runat="server" />
    <p><asp:Button ID="ShowButton" runat="server" Text="Start quiz" OnClick="ShowButton_Click" /></p>
</asp:Content>
