<%@ Page Language="C#" AutoEventWireup="false" Inherits="EnumDetail.SetTimeInterval" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>Polling intervals</title>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<table>
				<tr><td>Subnet polling (s)</td><td><asp:TextBox id="SubnetInterval" runat="server" /></td></tr>
				<tr><td>VLAN polling (s)</td><td><asp:TextBox id="VlanInterval" runat="server" /></td></tr>
				<tr><td>Device and port polling (s)</td><td><asp:TextBox id="DevicePortInterval" runat="server" /></td></tr>
				<tr><td>Action filter list refresh (s)</td><td><asp:TextBox id="EventFilterInterval" runat="server" /></td></tr>
				<tr><td>Task polling (s)</td><td><asp:TextBox id="TaskInterval" runat="server" /></td></tr>
				<tr><td>Log list refresh (s)</td><td><asp:TextBox id="LogInterval" runat="server" /></td></tr>
				<tr><td>Script timeout (s)</td><td><asp:TextBox id="ScriptTimeOut" runat="server" /></td></tr>
				<tr><td>Session timeout (min)</td><td><asp:TextBox id="SessionTimeOut" runat="server" /></td></tr>
			</table>
			<asp:Label id="lblResult" runat="server" /><br>
			<asp:Button id="btnSet" runat="server" Text="Set" />
			<asp:Button id="btnClose" runat="server" Text="Close" />
		</form>
	</body>
</html>
