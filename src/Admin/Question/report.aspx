<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="report.aspx.cs" Inherits="helloWorld.Admin.Question.report" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Quiz results</title></head>
<body>
    <form id="form1" runat="server">
        <p><a href="../AdminHomePage.aspx">Admin home</a> <a href="Question.aspx">Question bank</a></p>
        <h2>Quiz results</h2>
        <table id="results" border="1">
            <tr><th>User</th><th>Date</th><th>Test</th><th>Score</th><th>Possible score</th><th>Final score</th></tr>
            <% while (dr.Read()) { %>
            <tr><td><%: dr["Username"] %></td><td><%: dr["Date"] %></td><td><%: dr["test"] %></td>
                <td><%: dr["Score"] %></td><td><%: dr["totalPossibleScore"] %></td><td><%: dr["FinalScore"] %></td></tr>
            <% } con.Close(); %>
        </table>
    </form>
</body>
</html>
