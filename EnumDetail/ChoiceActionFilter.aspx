<%@ Page Language="C#" AutoEventWireup="false" Inherits="EnumDetail.ChoiceActionFilterForm" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>Columns</title>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<h3><asp:Label id="FormTitleLabel" runat="server" /></h3>
			<asp:Table id="MyTable" runat="server">
				<asp:TableRow>
					<asp:TableCell><asp:Label id="ActionFilterTitleLabel" runat="server" /><asp:CheckBoxList id="ActionFilterCheckBoxList" runat="server" /></asp:TableCell>
				</asp:TableRow>
			</asp:Table>
			<asp:Label id="WarningLabel" runat="server" /><br>
			<asp:Button id="SetButton" runat="server" />
			<asp:Button id="CloseButton" runat="server" />
		</form>
	</body>
</html>
