<%@ Page Language="C#" AutoEventWireup="false" Inherits="EnumDetail.DetailForm" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>Detail</title>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<h3><asp:Label id="FormTitleLabel" runat="server" /></h3>
			<asp:Table id="ObjectTable" runat="server" BorderWidth="1" GridLines="Both" Width="100%" />
			<asp:Button id="WriteButton" runat="server" Text="Write" />
			<asp:Button id="ReNewButton" runat="server" Text="Renew" />
		</form>
	</body>
</html>
