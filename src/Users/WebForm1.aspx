<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="helloWorld.Users.WebForm1" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>My courses</title></head>
<body>
    <form id="form1" runat="server">
        <h2>My courses</h2>
        <asp:Label ID="lvlEmployeeID" runat="server" Visible="false" />
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="No course is assigned to you.">
            <Columns>
                <asp:BoundField HeaderText="Course id" DataField="CourseId" />
                <asp:BoundField HeaderText="Course" DataField="CourseName" />
            </Columns>
        </asp:GridView>
        <p><a href="CoursestobeTaken.aspx">Back</a></p>
    </form>
</body>
</html>
