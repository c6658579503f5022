<%@ Page Title="Manage quizzes" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="ManageQuiz.aspx.cs" Inherits="helloWorld.Admin.FSSNEW.ManageQuiz" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Quizzes</h2>
    <p><a href="CreateQuestionDetails.aspx">Create quiz</a></p>
    <asp:Label ID="lbtotalRow" runat="server" Visible="false" />
    <asp:GridView ID="manage_airports" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField HeaderText="Add question">
                <ItemTemplate><asp:ImageButton ID="imgbtn" runat="server" ImageUrl="~/Image/add.svg" AlternateText="Add question" OnClick="imgbtn_Click" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="CourseCat" HeaderText="Category" />
            <asp:BoundField DataField="Qtime" HeaderText="Time (minutes)" />
            <asp:BoundField DataField="TotalQuestion" HeaderText="Questions" />
            <asp:BoundField DataField="CourseName" HeaderText="Quiz" />
            <asp:BoundField DataField="CourseId" HeaderText="Quiz id" />
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:LinkButton ID="btnDetails" runat="server" Text="Details" OnClick="btnDetails_click" />
                    <asp:LinkButton ID="btnEdit" runat="server" Text="Edit" OnClick="btnEdit_click" />
                    <asp:LinkButton ID="btnAllQue" runat="server" Text="All questions" OnClick="btnAllQue_Click" />
                    <asp:LinkButton ID="btnResult" runat="server" Text="Result" OnClick="btnResult_click" />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
</asp:Content>
