<%@ Page Title="Station compliance" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="StationsReport.aspx.cs" Inherits="helloWorld.Admin.StationsReport" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Station compliance</h2>
    <p>Station: <asp:DropDownList ID="DDStations" runat="server" DataSourceID="lvlStations" DataTextField="Location" DataValueField="Location" />
        <asp:Button ID="btnok" runat="server" Text="OK" OnClick="btnok_Click" />
        <asp:Label ID="lvlReport" runat="server" /></p>
    <asp:SqlDataSource ID="lvlStations" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
</asp:Content>
