<%@ Page Title="Quizzes" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="quizlistDashboard.aspx.cs" Inherits="helloWorld.Users.quizlistDashboard" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <p><asp:Label ID="Label3" runat="server" Text="Name:" /> <asp:Label ID="lvlName" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="Station:" /> <asp:Label ID="lvlStation" runat="server" /></p>
    <h2><asp:Label ID="lvlcourses" runat="server" /></h2>
    <asp:GridView ID="grdQuizList" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="10" OnPageIndexChanging="OnPageIndexChanging">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="lnkView" runat="server" Text="View" OnClick="View" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="CourseID" HeaderText="Id" />
            <asp:BoundField DataField="CourseName" HeaderText="Quiz" />
            <asp:BoundField DataField="CourseCat" HeaderText="Category" />
            <asp:BoundField DataField="Compliant" HeaderText="Compliant" />
            <asp:BoundField DataField="Score" HeaderText="Score" />
        </Columns>
    </asp:GridView>
    <asp:Literal ID="ltEmbed" runat="server" />
    <p><asp:Button ID="ShowButton" runat="server" Text="Start quiz" Visible="false" OnClick="ShowButton_Click" /></p>
</asp:Content>
