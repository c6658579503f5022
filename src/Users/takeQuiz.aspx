<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="takeQuiz.aspx.cs" Inherits="helloWorld.Users.takeQuiz" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Test</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Test: <%= Server.HtmlEncode(testtype) %></h2>
        <p><asp:Label ID="time" runat="server" /> &mdash; question <asp:Label ID="msg" runat="server" /></p>
        <asp:FormView ID="fvQuestion" runat="server" DataSourceID="dsQuestion">
            <ItemTemplate>
                <p><b><%# Eval("question") %></b></p>
                <ol><li><%# Eval("opt1") %></li><li><%# Eval("opt2") %></li><li><%# Eval("opt3") %></li><li><%# Eval("opt4") %></li></ol>
            </ItemTemplate>
        </asp:FormView>
        <asp:SqlDataSource ID="dsQuestion" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
            SelectCommand="SELECT q.question, q.opt1, q.opt2, q.opt3, q.opt4 FROM new_question q WHERE q.settype = @settype AND (SELECT COUNT(*) FROM new_question p WHERE p.settype = @settype AND p.quid &lt;= q.quid) = @count">
            <SelectParameters>
                <asp:SessionParameter Name="settype" SessionField="coursename" />
                <asp:QueryStringParameter Name="count" QueryStringField="count" DefaultValue="1" Type="Int32" />
            </SelectParameters>
        </asp:SqlDataSource>
        <p>Your answer:
            <asp:RadioButton ID="RadioButton1" runat="server" GroupName="answer" Text="1" />
            <asp:RadioButton ID="RadioButton2" runat="server" GroupName="answer" Text="2" />
            <asp:RadioButton ID="RadioButton3" runat="server" GroupName="answer" Text="3" />
            <asp:RadioButton ID="RadioButton4" runat="server" GroupName="answer" Text="4" /></p>
        <p><asp:Label ID="lvlMsg" runat="server" Text="That was the last question: press Finish." Visible="false" /></p>
        <p><asp:Button ID="back" runat="server" Text="Back" OnClick="back_Click" />
            <asp:Button ID="next" runat="server" Text="Next" OnClick="next_Click" />
            <asp:Button ID="finish" runat="server" Text="Finish" OnClick="finish_Click" /></p>
    </form>
</body>
</html>
