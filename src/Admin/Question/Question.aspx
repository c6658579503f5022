<%@ Page Language="C#" EnableEventValidation="false" AutoEventWireup="true" CodeBehind="Question.aspx.cs" Inherits="helloWorld.Admin.Question.Question" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Question bank</title></head>
<body>
    <form id="form1" runat="server">
        <p><a href="../AdminHomePage.aspx">Admin home</a> <asp:Button ID="Button2" runat="server" Text="Refresh" OnClick="Button2_Click" /></p>
        <h2>Question bank: add a question</h2>
        <p><asp:Label ID="msg7" runat="server" ForeColor="Green" /></p>
        <p>Test: <asp:DropDownList ID="testlist" runat="server" DataSourceID="SqlDataSource1" DataTextField="settype" DataValueField="settype" />
            <asp:TextBox ID="testname" runat="server" Visible="false" />
            <asp:Button ID="ntest" runat="server" Text="Create New Quiz" OnClick="ntest_Click" /></p>
        <p><asp:Label ID="msg1" runat="server" ForeColor="Red" /></p>
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
            SelectCommand="SELECT DISTINCT settype FROM new_question ORDER BY settype" />
        <p>Question: <asp:TextBox ID="question" runat="server" TextMode="MultiLine" /> <asp:Label ID="msg2" runat="server" ForeColor="Red" /></p>
        <p>Correct answer and options:</p>
        <p><asp:RadioButton ID="RadioButton1" runat="server" GroupName="ans" /> 1: <asp:TextBox ID="opt1" runat="server" /> <asp:Label ID="msg3" runat="server" ForeColor="Red" /></p>
        <p><asp:RadioButton ID="RadioButton2" runat="server" GroupName="ans" /> 2: <asp:TextBox ID="opt2" runat="server" /> <asp:Label ID="msg4" runat="server" ForeColor="Red" /></p>
        <p><asp:RadioButton ID="RadioButton3" runat="server" GroupName="ans" /> 3: <asp:TextBox ID="opt3" runat="server" /> <asp:Label ID="msg5" runat="server" ForeColor="Red" /></p>
        <p><asp:RadioButton ID="RadioButton4" runat="server" GroupName="ans" /> 4: <asp:TextBox ID="opt4" runat="server" /> <asp:Label ID="msg6" runat="server" ForeColor="Red" /></p>
        <p><asp:Button ID="submit" runat="server" Text="Submit" OnClick="submit_Click" />
            <asp:Button ID="paperview" runat="server" Text="View questions" OnClick="paperview_Click" /></p>
    </form>
</body>
</html>
