<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="another2Quiz.aspx.cs" Inherits="helloWorld.Users.newQuiz.another2Quiz" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Quiz</title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1_body" runat="server">
            <ContentTemplate>
                <h2><asp:Label ID="lbQuizName0" runat="server" Text="Quiz:" /> <asp:Label ID="lbQuizName" runat="server" /> (#<asp:Label ID="lbqid" runat="server" />)</h2>
                <p><asp:Label ID="lbParticipant0" runat="server" Text="Participant:" /> <asp:Label ID="lbParticipant" runat="server" /></p>
                <p><asp:Label ID="Label1" runat="server" Text="Question" /> <asp:Label ID="lbNum" runat="server" Text="1" /> of <asp:Label ID="lbTotalQue" runat="server" /></p>
                <asp:UpdatePanel ID="UpdatePanel2" runat="server">
                    <ContentTemplate>
                        <p><asp:Label ID="Label2" runat="server" Text="Time left (minutes):" /> <asp:Label ID="lbTime" runat="server" Text="0" /> of <asp:Label ID="lbtotalTime" runat="server" /> minutes</p>
                        <asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" />
                    </ContentTemplate>
                </asp:UpdatePanel>
                <asp:Label ID="lbid" runat="server" Visible="false" />
                <p><b><asp:Label ID="lbQuestion" runat="server" /></b></p>
                <p><asp:RadioButton ID="RbA" runat="server" GroupName="answer" /></p>
                <p><asp:RadioButton ID="RbB" runat="server" GroupName="answer" /></p>
                <p><asp:RadioButton ID="RbC" runat="server" GroupName="answer" /></p>
                <p><asp:Button ID="btnSubAns" runat="server" Text="Submit" OnClick="btnSubAns_Click" /></p>
                <asp:Label ID="lbmsg" runat="server" />
                <asp:Label ID="lbans" runat="server" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
