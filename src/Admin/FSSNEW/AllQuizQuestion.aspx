<%@ Page Title="Quiz questions" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="AllQuizQuestion.aspx.cs" Inherits="helloWorld.Admin.FSSNEW.AllQuizQuestion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Quiz questions</h2>
    <p><a href="ManageQuiz.aspx">Quizzes</a></p>
    <p>Quiz id: <asp:Label ID="lbqid" runat="server" /> Quiz: <asp:Label ID="lbQuizName" runat="server" />
        Category: <asp:Label ID="lbCategory" runat="server" /> Questions: <asp:Label ID="lbTotalQue" runat="server" /></p>
    <p><asp:Button ID="btn_AddQuestion" runat="server" Text="Add Question" OnClick="btn_AddQuestion_Click" /></p>
    <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="No questions yet">
        <Columns>
            <asp:BoundField DataField="Q_no" HeaderText="No." />
            <asp:BoundField DataField="id" HeaderText="Question id" />
            <asp:BoundField DataField="Question_Name" HeaderText="Question" />
            <asp:ImageField DataImageUrlField="Question_Image" HeaderText="Image" />
            <asp:BoundField DataField="Q_op1" HeaderText="A" />
            <asp:BoundField DataField="Q_op2" HeaderText="B" />
            <asp:BoundField DataField="Q_op3" HeaderText="C" />
            <asp:BoundField DataField="Q_op4" HeaderText="D" />
            <asp:BoundField DataField="Q_Ans" HeaderText="Answer" />
            <asp:TemplateField>
                <ItemTemplate><asp:LinkButton ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_Click" /></ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
