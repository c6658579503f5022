<%@ Page Title="Compliance report" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="CustomizeComplianceReport.aspx.cs" Inherits="helloWorld.Admin.CustomizeComplianceReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Compliance report</h2>
    <p><asp:Label ID="lbl_Error" runat="server" ForeColor="Red" Visible="false" /></p>
    <p><asp:RadioButton ID="rb_ComplianceReport" runat="server" GroupName="Report" Text="Compliance" Checked="true" AutoPostBack="true" OnCheckedChanged="rb_ComplianceReport_CheckedChanged" />
       <asp:RadioButton ID="rb_NonComplianceReport" runat="server" GroupName="Report" Text="Non-compliance" AutoPostBack="true" OnCheckedChanged="rb_NonComplianceReport_CheckedChanged" /></p>
    <p>Begin date (MM/dd/yyyy): <asp:TextBox ID="dp_BeginDate" runat="server" />
       <span id="lbl_EndDate" runat="server">End date (MM/dd/yyyy):</span> <asp:TextBox ID="dp_EndDate" runat="server" /></p>
    <p>Station: <asp:DropDownList ID="ddl_Station" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddl_Station_SelectedIndexChanged" /></p>
    <p>User: <asp:DropDownList ID="ddl_Users" runat="server" /></p>
    <p>Course: <asp:DropDownList ID="ddl_Course" runat="server" /></p>
    <p>Category: <asp:DropDownList ID="ddl_Category" runat="server" /></p>
    <p><asp:RadioButton ID="rb_ExcludeInactiveUsers" runat="server" GroupName="Inactive" Text="Active users only" Checked="true" />
       <asp:RadioButton ID="rb_IncludeInactiveUsers" runat="server" GroupName="Inactive" Text="Include inactive users" /></p>
    <p><asp:Button ID="btn_RunReport" runat="server" Text="Run report" OnClick="btn_RunReport_Click" /></p>
    <asp:GridView ID="gv_Report" runat="server" AllowPaging="true" PageSize="5" OnPageIndexChanging="gv_Report_PageIndexChanging" EmptyDataText="No records match." />
</asp:Content>
