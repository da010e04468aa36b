<%@ Page Language="C#" AutoEventWireup="false" Inherits="EnumDetail.DeviceQuery" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>Device query</title>
	</head>
	<body>
		<form id="Form1" method="post" runat="server" target="RightFrame">
			<asp:Table id="MyTable" runat="server">
				<asp:TableRow><asp:TableCell><asp:Label id="Reference_Label" runat="server" /></asp:TableCell></asp:TableRow>
				<asp:TableRow><asp:TableCell><asp:TextBox id="CharFindTextBox" runat="server" /></asp:TableCell></asp:TableRow>
				<asp:TableRow><asp:TableCell><asp:Label id="Subnet_Label" runat="server" /><br><asp:DropDownList id="SubnetList" runat="server" /></asp:TableCell></asp:TableRow>
				<asp:TableRow><asp:TableCell><asp:Button id="GetButton" runat="server" /></asp:TableCell></asp:TableRow>
			</asp:Table>
		</form>
	</body>
</html>
