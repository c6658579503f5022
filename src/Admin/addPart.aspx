<%@ Page Title="Add" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="addPart.aspx.cs" Inherits="helloWorld.Admin.addPart" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Add</h2>
    <p><asp:Button ID="Button1" runat="server" Text="Stations" OnClientClick="location.href='Location.aspx'; return false;" />
       <asp:Button ID="Button2" runat="server" Text="Register employee" OnClientClick="location.href='EmployeeRegister.aspx'; return false;" />
       <asp:Button ID="Button3" runat="server" Text="Register employee with user name" OnClientClick="location.href='RegisterUser.aspx'; return false;" />
       <asp:Button ID="Button4" runat="server" Text="Register manager" OnClientClick="location.href='RegisterManagers.aspx'; return false;" /></p>
    <p><asp:Button ID="Button5" runat="server" Text="Create quiz" OnClientClick="location.href='FSSNEW/CreateQuestionDetails.aspx'; return false;" />
       <asp:Button ID="Button6" runat="server" Text="Manage quizzes" OnClientClick="location.href='FSSNEW/ManageQuiz.aspx'; return false;" />
       <asp:Button ID="Button7" runat="server" Text="Assign course" OnClientClick="location.href='AssignCourse.aspx'; return false;" />
       <asp:Button ID="Button8" runat="server" Text="Assign course by category" OnClientClick="location.href='Question/finalQuiz.aspx'; return false;" /></p>
    <p><asp:Button ID="Button9" runat="server" Text="Safety bulletins" OnClientClick="location.href='ADD/addSafteyBlt.aspx'; return false;" />
       <asp:Button ID="Button10" runat="server" Text="Test materials" OnClientClick="location.href='ADD/addTestMaterials.aspx'; return false;" />
       <asp:Button ID="Button11" runat="server" Text="Course material files" OnClientClick="location.href='pptUpload/ppt_copy.aspx'; return false;" /></p>
</asp:Content>
