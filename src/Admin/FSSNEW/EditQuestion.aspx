<%@ Page Title="Edit question" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="EditQuestion.aspx.cs" Inherits="helloWorld.Admin.FSSNEW.EditQuestion" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <h2>Edit question</h2>
    <p>Quiz id: <asp:Label ID="lbqid" runat="server" /> Quiz: <asp:Label ID="lbQuizName" runat="server" />
        Category: <asp:Label ID="lbCategory" runat="server" /></p>
    <asp:HiddenField ID="hide_QuestionId" runat="server" />
    <p>Question: <asp:TextBox ID="txtQueName" runat="server" TextMode="MultiLine" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtQueName" ErrorMessage="Enter the question" ForeColor="Red" /></p>
    <p><img id="img_category" runat="server" alt="" /><asp:HiddenField ID="hide_imgpath" runat="server" /></p>
    <p>New image (optional): <input type="file" id="fu_QuestionImage" runat="server" accept="image/*" /></p>
    <p>Option A: <asp:TextBox ID="txtop1" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtop1" ErrorMessage="Enter option A" ForeColor="Red" /></p>
    <p>Option B: <asp:TextBox ID="txtop2" runat="server" />
        <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtop2" ErrorMessage="Enter option B" ForeColor="Red" /></p>
    <p>Option C: <asp:TextBox ID="txtop3" runat="server" /></p>
    <p>Option D: <asp:TextBox ID="txtop4" runat="server" /></p>
    <p>Correct answer: <asp:DropDownList ID="DDLAns" runat="server">
            <asp:ListItem Value="">Select</asp:ListItem>
            <asp:ListItem>A</asp:ListItem>
            <asp:ListItem>B</asp:ListItem>
            <asp:ListItem>C</asp:ListItem>
            <asp:ListItem>D</asp:ListItem>
        </asp:DropDownList>
        <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="DDLAns" InitialValue="" ErrorMessage="Choose the correct answer" ForeColor="Red" /></p>
    <p><asp:Button ID="Button1" runat="server" Text="Save" OnClick="btnSave_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btn_Back_Click" CausesValidation="false" /></p>
</asp:Content>
