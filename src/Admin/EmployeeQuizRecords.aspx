<%@ Page Title="Employee course records" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="EmployeeQuizRecords.aspx.cs" Inherits="helloWorld.Admin.EmployeeQuizRecords" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Employee course records</h2>
    <p>Station: <asp:DropDownList ID="DDLocation" runat="server" DataSourceID="DBDDLocation" DataTextField="Location" DataValueField="Location" AutoPostBack="true" /></p>
    <p>Employee: <asp:DropDownList ID="DDEmployee" runat="server" DataSourceID="DBDDEmployee" DataTextField="FullName" DataValueField="UserName" AutoPostBack="true" /></p>
    <asp:GridView ID="GridView1" runat="server" DataSourceID="DBCOURSE" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound" EmptyDataText="No course records.">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate><asp:ImageButton ID="trash" runat="server" ImageUrl="~/Admin/trash.svg" AlternateText="Remove" ToolTip="Remove this course" OnClick="trash_Click" /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="Course ID" DataField="CourseID" />
            <asp:BoundField HeaderText="Course" DataField="CourseName" />
            <asp:BoundField HeaderText="Category" DataField="CourseCat" />
            <asp:BoundField HeaderText="Compliant" DataField="Compliant" />
            <asp:BoundField HeaderText="Score" DataField="Score" />
            <asp:BoundField HeaderText="Completed" DataField="Completed" DataFormatString="{0:d}" />
            <asp:BoundField HeaderText="Reset date" DataField="ResetDate" DataFormatString="{0:d}" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="DBDDLocation" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="DBDDEmployee" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SELECT '' AS UserName, '(choose an employee)' AS FullName, 0 AS Sort UNION ALL SELECT UserName, CONCAT(FirstName, ' ', LastName), 1 FROM tblUser WHERE Location = @Location ORDER BY Sort, FullName">
        <SelectParameters><asp:ControlParameter Name="Location" ControlID="DDLocation" PropertyName="SelectedValue" /></SelectParameters>
    </asp:SqlDataSource>
    <asp:SqlDataSource ID="DBCOURSE" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT CourseID, CourseName, CourseCat, Compliant, Score, Completed, ResetDate FROM Course WHERE Username = @Username AND Username IN (SELECT UserName FROM tblUser WHERE Location = @Location) ORDER BY CourseName">
        <SelectParameters>
            <asp:ControlParameter Name="Username" ControlID="DDEmployee" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="Location" ControlID="DDLocation" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
