<%@ Page Title="Add question" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="addQuestion.aspx.cs" Inherits="helloWorld.Admin.addQuestion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Questions</h2>
    <p><asp:Button ID="Button1" runat="server" Text="New question" OnClick="Button1_Click" />
        <asp:Button ID="Button2" runat="server" Text="View questions" OnClick="Button2_Click" /></p>
    <asp:Panel ID="pnlNewQuestions" runat="server" Visible="false">
        <p>Question: <asp:TextBox ID="txtQuestion" runat="server" TextMode="MultiLine" /></p>
        <p>a: <asp:TextBox ID="txtOption1" runat="server" /></p>
        <p>b: <asp:TextBox ID="txtOption2" runat="server" /></p>
        <p>c: <asp:TextBox ID="txtOption3" runat="server" /></p>
        <p>d: <asp:TextBox ID="txtOption4" runat="server" /></p>
        <p>Correct answer: <asp:RadioButtonList ID="radioCorrectAns" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem>a</asp:ListItem>
                <asp:ListItem>b</asp:ListItem>
                <asp:ListItem>c</asp:ListItem>
                <asp:ListItem>d</asp:ListItem>
            </asp:RadioButtonList></p>
        <p><asp:Button ID="Button3" runat="server" Text="Save" OnClick="Button3_Click" /> <asp:Label ID="lvlResult" runat="server" Visible="false" /></p>
    </asp:Panel>
    <asp:SqlDataSource ID="DSquestionID" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT TOP 1 id FROM PRIBEVIO_Questions WHERE question = @question AND Quiz_id IS NULL ORDER BY id DESC">
        <SelectParameters><asp:ControlParameter Name="question" ControlID="txtQuestion" PropertyName="Text" /></SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="correctAnswer" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT questionID, correctOption FROM PRIBEVIO_correctAnswer ORDER BY questionID DESC" />
    <asp:Panel ID="pnlViewQuestion" runat="server" Visible="false">
        <h3>Questions</h3>
        <asp:GridView ID="GridView1" runat="server" DataSourceID="questionData" AllowPaging="true" PageSize="10" />
        <h3>Options</h3>
        <asp:GridView ID="GridView2" runat="server" DataSourceID="SqlDataSource1" AllowPaging="true" PageSize="40" />
        <h3>Correct answers</h3>
        <asp:GridView ID="GridView3" runat="server" DataSourceID="SqlDataSource2" AllowPaging="true" PageSize="10" />
    </asp:Panel>
    <asp:SqlDataSource ID="questionData" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT id, question FROM PRIBEVIO_Questions WHERE Quiz_id IS NULL ORDER BY id DESC" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT questionID, optionNumber, [option] FROM PRIBEVIO_Options ORDER BY questionID DESC, optionNumber" />
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT questionID, correctOption FROM PRIBEVIO_correctAnswer ORDER BY questionID DESC" />
</asp:Content>
