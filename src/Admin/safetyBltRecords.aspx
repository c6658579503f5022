<%@ Page Title="Bulletin sign-offs" Language="C#" MasterPageFile="~/Admin/ADMIN.Master" AutoEventWireup="true" CodeBehind="safetyBltRecords.aspx.cs" Inherits="helloWorld.Admin.safetyBltRecords" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Bulletin sign-offs</h2>
    <p>Station: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="stationblt" DataTextField="Location" DataValueField="Location" AutoPostBack="true" />
        Bulletin: <asp:DropDownList ID="DropDownList2" runat="server" DataSourceID="safetyName" DataTextField="Name" DataValueField="Name" AutoPostBack="true" /></p>
    <asp:SqlDataSource ID="stationblt" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SelectAllLocation" SelectCommandType="StoredProcedure" />
    <asp:SqlDataSource ID="safetyName" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT DISTINCT Name FROM SafteyBlt ORDER BY Name" />
    <asp:GridView ID="GridView1" runat="server" DataSourceID="safetyBltDB" AutoGenerateColumns="false" EmptyDataText="Nobody at this station has signed this bulletin.">
        <Columns>
            <asp:BoundField DataField="Username" HeaderText="User name" />
            <asp:BoundField DataField="Name" HeaderText="Name" />
            <asp:BoundField DataField="SignName" HeaderText="Signed as" />
            <asp:BoundField DataField="SignDate" HeaderText="Date" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="safetyBltDB" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT Username, Name, SignName, SignDate FROM SafetyBltRecords WHERE Station = @Station AND SafetyBlt = @SafetyBlt ORDER BY SignDate">
        <SelectParameters>
            <asp:ControlParameter Name="Station" ControlID="DropDownList1" PropertyName="SelectedValue" />
            <asp:ControlParameter Name="SafetyBlt" ControlID="DropDownList2" PropertyName="SelectedValue" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
