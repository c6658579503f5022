<%@ Page Title="My quizzes" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="New_userDashBoard.aspx.cs" Inherits="helloWorld.Users.newQuiz.New_userDashBoard" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><asp:Label ID="Label3" runat="server" Text="Name:" /> <asp:Label ID="lvlName" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="Station:" /> <asp:Label ID="lvlStation" runat="server" />
        <asp:Button ID="btnBulletin" runat="server" Text="Safety bulletins" OnClick="btnBulletin_Click" /></p>
    <h2>My quizzes</h2>
    <asp:GridView ID="grdQuizList" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="btnAction" runat="server" Text="Start" OnClick="btnAction_click" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="CourseID" HeaderText="Id" />
            <asp:BoundField DataField="CourseName" HeaderText="Quiz" />
            <asp:BoundField DataField="Qtime" HeaderText="Minutes" />
            <asp:BoundField DataField="CourseCat" HeaderText="Category" />
            <asp:BoundField DataField="Compliant" HeaderText="Compliant" />
            <asp:BoundField DataField="Score" HeaderText="Score" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="FSS_QuizList" SelectCommandType="StoredProcedure">
        <SelectParameters><asp:SessionParameter Name="Username" SessionField="user" /></SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
