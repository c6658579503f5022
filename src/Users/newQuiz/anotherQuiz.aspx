<%@ Page Title="Quiz" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="anotherQuiz.aspx.cs" Inherits="helloWorld.Users.newQuiz.anotherQuiz" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:HiddenField ID="hide_TestType" runat="server" />
    <asp:HiddenField ID="hide_CourseId" runat="server" />
    <asp:HiddenField ID="hide_Attempt" runat="server" />
    <asp:HiddenField ID="hide_timeout" runat="server" />
    <h2><asp:Label ID="lbQuizName0" runat="server" Text="Quiz:" /> <asp:Label ID="lbQuizName" runat="server" /> (#<asp:Label ID="lbqid" runat="server" />)</h2>
    <p><asp:Label ID="lbParticipant0" runat="server" Text="Participant:" /> <asp:Label ID="lbParticipant" runat="server" /></p>
    <asp:UpdatePanel ID="UpdatePanel2" runat="server">
        <ContentTemplate>
            <p><asp:Label ID="Label2" runat="server" Text="Time left (minutes):" /> <asp:Label ID="lbTime" runat="server" Text="0" /> of <asp:Label ID="lbtotalTime" runat="server" /> minutes</p>
            <asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" />
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:UpdatePanel ID="UpdatePanel1_body" runat="server">
        <ContentTemplate>
    <p><asp:Label ID="Label1" runat="server" Text="Question" /> <asp:Label ID="lbNum" runat="server" Text="1" /> of <asp:Label ID="lbTotalQue" runat="server" /></p>
    <asp:Label ID="lbid" runat="server" Visible="false" />
    <p><b><asp:Label ID="lbQuestion" runat="server" /></b></p>
    <p><asp:Image ID="img_QuestionImage" runat="server" Visible="false" /></p>
    <table>
        <tr><td><asp:RadioButton ID="RbA" runat="server" GroupName="answer" /></td></tr>
        <tr><td><asp:RadioButton ID="RbB" runat="server" GroupName="answer" /></td></tr>
        <tr id="rowC" runat="server"><td><asp:RadioButton ID="RbC" runat="server" GroupName="answer" /></td></tr>
        <tr id="rowD" runat="server"><td><asp:RadioButton ID="RbD" runat="server" GroupName="answer" /></td></tr>
    </table>
    <p><asp:Button ID="btnSubAns" runat="server" Text="Submit" OnClick="btnSubAns_Click" /></p>
    <asp:Label ID="lbmsg" runat="server" />
    <asp:Label ID="lbans" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
