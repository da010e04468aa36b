<%@ Control Language="C#" AutoEventWireup="false" Inherits="EnumDetail.Copyright" %>
<hr>
<asp:Label id="ProductLabel" runat="server" /><br>
<asp:Label id="CopyrightLabel" runat="server" />
