<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FinishQuiz_Result.aspx.cs" Inherits="helloWorld.Users.newQuiz.FinishQuiz_Result" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Quiz result</title></head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hide_TestType" runat="server" />
        <asp:HiddenField ID="hide_Attempt" runat="server" />
        <asp:HiddenField ID="hide_TotalQ" runat="server" />
        <h2>Result: <asp:Label ID="lbQuizName" runat="server" /> (#<asp:Label ID="lbqid" runat="server" />)</h2>
        <p>Participant: <asp:Label ID="lbParticipant" runat="server" /></p>
        <p><asp:Label ID="lbtotaltime" runat="server" /></p>
        <h3><asp:Label ID="lbtotalCorrectAns" runat="server" /></h3>
        <div id="hamImg" runat="server"><asp:Image ID="congimg" runat="server" Visible="false" /></div>
        <p><asp:Label ID="lbthanksmsg" runat="server" /></p>
        <asp:GridView ID="grdResult" runat="server" AutoGenerateColumns="false" EmptyDataText="No answers recorded.">
            <Columns>
                <asp:BoundField DataField="Qno" HeaderText="No." />
                <asp:BoundField DataField="Question" HeaderText="Question" />
                <asp:BoundField DataField="Answer" HeaderText="Your answer" />
                <asp:BoundField DataField="CorrectAnswer" HeaderText="Correct answer" />
                <asp:BoundField DataField="Point" HeaderText="Point" />
            </Columns>
        </asp:GridView>
        <p><asp:Button ID="BtnBackDone" runat="server" Text="Back to Dashboard" OnClick="BtnBackDone_Click" /></p>
    </form>
</body>
</html>
