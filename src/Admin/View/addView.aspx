<%@ Page Title="Reports" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="addView.aspx.cs" Inherits="helloWorld.Admin.View.addView" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Reports</h2>
    <ul>
        <li><a href="../AdminHomePage.aspx">Compliance</a></li>
        <li><a href="../StationsReport.aspx">Station compliance</a></li>
        <li><a href="../CustomizeComplianceReport.aspx">Compliance report</a></li>
        <li><a href="../complianceReport.aspx">Compliance by station</a></li>
        <li><a href="../NonCompliantEmp.aspx">Non-compliant employees</a></li>
        <li><a href="../EmployeeQuizRecords.aspx">Employee course records</a></li>
        <li><a href="../Display/userQuizResult.aspx">Quiz results</a></li>
        <li><a href="../UserList.aspx">Users</a></li>
        <li><a href="../EmployeeLoginReport.aspx">Employee sign-ins</a></li>
        <li><a href="../safetyBltRecords.aspx">Safety bulletin sign-offs</a></li>
        <li><a href="../countSafetyBlt.aspx">Safety bulletin sign-off share</a></li>
        <li><a href="../ADD/allList.aspx">Bulletins and materials</a></li>
    </ul>
</asp:Content>
