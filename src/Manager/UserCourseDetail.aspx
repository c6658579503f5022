<%@ Page Title="Course result" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="UserCourseDetail.aspx.cs" Inherits="helloWorld.Manager.UserCourseDetail" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Course result</h2>
    <asp:HiddenField ID="hide_CourseId" runat="server" />
    <p>User: <asp:Label ID="lbl_UserName" runat="server" /></p>
    <p>Course: <asp:Label ID="lbl_CourseName" runat="server" /></p>
    <p>Completed: <asp:Label ID="lbl_CompleteDate" runat="server" /></p>
    <p>Points: <asp:Label ID="lbl_TotalPoint" runat="server" /> of <asp:Label ID="lbl_TotalQuestion" runat="server" /> questions</p>
    <p>Score: <asp:Label ID="lbl_Score" runat="server" /></p>
    <asp:DataList ID="dl_CourseDetail" runat="server">
        <HeaderTemplate><h3>Answers</h3></HeaderTemplate>
        <ItemTemplate>
            <p><%# Eval("Qno") %>. <%# Eval("Question") %><br />
                Answer: <%# Eval("Answer") %> | Correct: <%# Eval("CorrectAnswer") %> | Point: <%# Eval("Point") %></p>
        </ItemTemplate>
    </asp:DataList>
    <p><a href="UserSummary.aspx">Back to users</a></p>
</asp:Content>
