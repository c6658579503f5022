<%@ Page Title="Bulletin sign-off rate" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="countSafetyBlt.aspx.cs" Inherits="helloWorld.Admin.countSafetyBlt" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Bulletin sign-off rate</h2>
    <p>Station: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="Location" DataValueField="Location" />
        Bulletin: <asp:DropDownList ID="DropDownList2" runat="server" DataSourceID="SqlDataSource2" DataTextField="Name" DataValueField="Name" />
        <asp:Button ID="Button10" runat="server" Text="Show" OnClick="Button10_Click" /></p>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT DISTINCT Name FROM SafteyBlt ORDER BY Name" />
    <asp:Panel ID="pnl_Main" runat="server" Visible="false">
        <p>Active users of the station who signed: <asp:Label ID="lvlReport" runat="server" /> %</p>
        <div style="width:300px; border:1px solid #000"><asp:Panel ID="pnl_ProgressBar" runat="server" BackColor="Green" Height="12px" /></div>
    </asp:Panel>
</asp:Content>
