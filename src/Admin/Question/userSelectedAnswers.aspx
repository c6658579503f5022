<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="userSelectedAnswers.aspx.cs" Inherits="helloWorld.Admin.Question.userSelectedAnswers" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Answers by quiz</title></head>
<body>
    <form id="form1" runat="server">
        <p><asp:Button ID="lvlback" runat="server" Text="Back" OnClick="lvlback_Click" />
            <asp:Button ID="Button1" runat="server" Text="Question bank" OnClick="Button1_Click" /></p>
        <h2>Answers by quiz</h2>
        <p>Station: <asp:DropDownList ID="LocationDropDown" runat="server" DataSourceID="SqlDataSource2" DataTextField="Location" DataValueField="Location"
                AutoPostBack="true" OnSelectedIndexChanged="LocationDropDown_SelectedIndexChanged" />
            Employee: <asp:DropDownList ID="EmployeeDropDown" runat="server" DataSourceID="SqlDataSource3" DataTextField="FullName" DataValueField="UserName" /></p>
        <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
            SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
        <asp:SqlDataSource ID="SqlDataSource3" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
            SelectCommand="SelectIdNameFromUserWhereLocation" SelectCommandType="StoredProcedure">
            <SelectParameters><asp:ControlParameter Name="Location" ControlID="LocationDropDown" PropertyName="SelectedValue" /></SelectParameters>
        </asp:SqlDataSource>
        <p>Quiz: <asp:DropDownList ID="testlist" runat="server" DataSourceID="SqlDataSource1" DataTextField="settype" DataValueField="settype"
                AppendDataBoundItems="true" AutoPostBack="true" OnSelectedIndexChanged="testlist_SelectedIndexChanged">
                <asp:ListItem Value="">Choose a quiz</asp:ListItem>
            </asp:DropDownList></p>
        <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
            SelectCommand="SELECT DISTINCT settype FROM new_question ORDER BY settype" />
        <asp:HiddenField ID="HiddenField1" runat="server" />
        <asp:CheckBox ID="CheckBox1" runat="server" Visible="false" /><asp:CheckBox ID="CheckBox2" runat="server" Visible="false" />
        <asp:CheckBox ID="CheckBox3" runat="server" Visible="false" /><asp:CheckBox ID="CheckBox4" runat="server" Visible="false" />
        <asp:SqlDataSource ID="SqlDataSource4" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
            SelectCommand="SELECT * FROM new_userAnswers WHERE QuizName = @QuizName ORDER BY [Date]">
            <SelectParameters><asp:ControlParameter Name="QuizName" ControlID="HiddenField1" PropertyName="Value" /></SelectParameters>
        </asp:SqlDataSource>
        <table id="answers" border="1">
            <tr><th>User</th><th>Date</th><th>Quiz</th><th>Question</th><th>Selected answer</th><th>Correct answer</th></tr>
            <% while (dr.Read()) { %>
            <tr><td><%: dr["Username"] %></td><td><%: dr["Date"] %></td><td><%: dr["QuizName"] %></td><td><%: dr["Question"] %></td>
                <td><%: dr["SelectedAnswer"] %></td><td><%: dr["CorrectAnswer"] %></td></tr>
            <% } con.Close(); %>
        </table>
    </form>
</body>
</html>
