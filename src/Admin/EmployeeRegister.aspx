<%@ Page Title="Register employee" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="EmployeeRegister.aspx.cs" Inherits="helloWorld.Admin.EmployeeRegister" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Register employee</h2>
    <p>First name *: <asp:TextBox ID="txtFname" runat="server" /></p>
    <p>Last name *: <asp:TextBox ID="txtLname" runat="server" /></p>
    <p>Last SSN digits *: <asp:TextBox ID="txtLastSsn" runat="server" MaxLength="4" /></p>
    <p>Employee ID *: <asp:TextBox ID="txtEmployeeId" runat="server" /></p>
    <p>E-mail: <asp:TextBox ID="txtEmail" runat="server" /></p>
    <p>Station: <asp:DropDownList ID="locationDrp" runat="server" DataSourceID="locationData" DataTextField="Location" DataValueField="Location" /></p>
    <p>Position code: <asp:DropDownList ID="DropDownCode" runat="server" DataSourceID="SqlDataSource1" DataTextField="Position" DataValueField="Position" AppendDataBoundItems="true"><asp:ListItem Value="">(none)</asp:ListItem></asp:DropDownList></p>
    <p><asp:Button ID="btnstuadd" runat="server" Text="Register" OnClick="btnstuadd_Click" /></p>
    <p><asp:Label ID="lblsucc" runat="server" Text="Employee registered." ForeColor="Green" /></p>
    <p><asp:Label ID="afterRegHead" runat="server" Text="Give the employee these:" /></p>
    <p><asp:Label ID="afterRegUN" runat="server" Text="User name:" /> <asp:Label ID="lvlUN" runat="server" /></p>
    <p><asp:Label ID="AfterRegPW" runat="server" Text="Password:" /> <asp:Label ID="lvlPW" runat="server" /></p>
    <asp:SqlDataSource ID="locationData" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>" SelectCommand="SELECT DISTINCT Position FROM tblManager WHERE Position &lt;&gt; ''" />
</asp:Content>
