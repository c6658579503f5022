<%@ Page Title="Question bank" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Question bank</h2>
    <p><a href="Question.aspx">Add a question</a></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" EmptyDataText="No questions yet">
        <Columns>
            <asp:BoundField DataField="settype" HeaderText="Test" />
            <asp:BoundField DataField="quid" HeaderText="Id" />
            <asp:BoundField DataField="question" HeaderText="Question" />
            <asp:BoundField DataField="opt1" HeaderText="Option 1" />
            <asp:BoundField DataField="opt2" HeaderText="Option 2" />
            <asp:BoundField DataField="opt3" HeaderText="Option 3" />
            <asp:BoundField DataField="opt4" HeaderText="Option 4" />
            <asp:BoundField DataField="ans" HeaderText="Answer" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT quid, question, settype, opt1, opt2, opt3, opt4, ans FROM new_question ORDER BY settype, quid" />
</asp:Content>
