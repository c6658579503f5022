<%@ Page Title="Completed courses" Language="C#" MasterPageFile="~/Users/User.Master" AutoEventWireup="true" CodeBehind="MainDashBoard.aspx.cs" Inherits="helloWorld.Users.MainDashBoard" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Completed courses</h2>
    <asp:GridView ID="grdQuizList" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField HeaderText="Course" DataField="CourseName" />
            <asp:BoundField HeaderText="Category" DataField="CourseCat" />
            <asp:BoundField HeaderText="Score" DataField="Score" />
            <asp:BoundField HeaderText="Completed" DataField="Completed" DataFormatString="{0:MM/dd/yyyy}" />
            <asp:BoundField HeaderText="Due again" DataField="ResetDate" DataFormatString="{0:MM/dd/yyyy}" />
        </Columns>
    </asp:GridView>
</asp:Content>
