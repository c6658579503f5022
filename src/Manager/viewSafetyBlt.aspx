<%@ Page Title="Safety bulletin sign-offs" Language="C#" MasterPageFile="~/Manager/Manager.Master" AutoEventWireup="true" CodeBehind="viewSafetyBlt.aspx.cs" Inherits="helloWorld.Manager.viewSafetyBlt" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Safety bulletin sign-offs: <asp:Label ID="lvlsafety" runat="server" /></h2>
    <p>Bulletin: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="Name" DataValueField="Name" AutoPostBack="true" /></p>
    <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT DISTINCT Name FROM SafteyBlt ORDER BY Name" />
    <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource2" AutoGenerateColumns="false" EmptyDataText="Nobody at this station has signed this bulletin.">
        <Columns>
            <asp:BoundField HeaderText="User name" DataField="Username" />
            <asp:BoundField HeaderText="Name" DataField="Name" />
            <asp:BoundField HeaderText="Signed as" DataField="SignName" />
            <asp:BoundField HeaderText="Signed on" DataField="SignDate" />
        </Columns>
    </asp:GridView>
    <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:testConnectionString %>"
        SelectCommand="SELECT Username, Name, SignName, SignDate FROM SafetyBltRecords WHERE SafetyBlt = @SafetyBlt AND Station = @Station ORDER BY SignDate">
        <SelectParameters>
            <asp:ControlParameter Name="SafetyBlt" ControlID="DropDownList1" PropertyName="SelectedValue" />
            <asp:SessionParameter Name="Station" SessionField="Location" />
        </SelectParameters>
    </asp:SqlDataSource>
</asp:Content>
