<%@ Page Language="C#" AutoEventWireup="false" Inherits="EnumDetail.EnumForm" %>
<%@ Register TagPrefix="uc" TagName="CommMenu" Src="CommMenu.ascx" %>
<%@ Register TagPrefix="uc" TagName="Copyright" Src="Copyright.ascx" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>List</title>
		<script type="text/javascript">
			function WindowOpen(url) { window.open(url, "_blank"); }
			function SetNOWindowOpen(url) { window.open(url, "_blank"); }
			function SetAFWindowOpen(url) { window.open(url, "_blank"); }
		</script>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<uc:CommMenu id="CommMenu1" runat="server" />
			<h3><asp:Label id="FormTitleLabel" runat="server" /></h3>
			<asp:HyperLink id="OpenSetEnumForm" runat="server" />
			<asp:Table id="Table1" runat="server">
				<asp:TableRow>
					<asp:TableCell><asp:LinkButton id="Top_Back_LinkButton" runat="server">&lt;&lt; Back</asp:LinkButton></asp:TableCell>
					<asp:TableCell><asp:DropDownList id="Top_NumberList" runat="server" AutoPostBack="True" /></asp:TableCell>
					<asp:TableCell><asp:LinkButton id="Top_Next_LinkButton" runat="server">Next &gt;&gt;</asp:LinkButton></asp:TableCell>
					<asp:TableCell><asp:Button id="Top_Renew_Button" runat="server" /></asp:TableCell>
				</asp:TableRow>
			</asp:Table>
			<asp:Table id="EnumTable" runat="server" BorderWidth="1" GridLines="Both" />
			<asp:Table id="Table2" runat="server">
				<asp:TableRow>
					<asp:TableCell><asp:LinkButton id="Buttom_Back_LinkButton" runat="server">&lt;&lt; Back</asp:LinkButton></asp:TableCell>
					<asp:TableCell><asp:DropDownList id="Buttom_NumberList" runat="server" AutoPostBack="True" /></asp:TableCell>
					<asp:TableCell><asp:LinkButton id="Buttom_Next_LinkButton" runat="server">Next &gt;&gt;</asp:LinkButton></asp:TableCell>
					<asp:TableCell><asp:Button id="Buttom_Renew_Button" runat="server" /></asp:TableCell>
				</asp:TableRow>
			</asp:Table>
			<uc:Copyright id="Copyright1" runat="server" />
		</form>
		<script type="text/javascript">
			// presses Renew every TimerInterval seconds
			var TimerInterval = <%= TimerInterval %>;
			if(TimerInterval > 0)
			{
				setTimeout(function() { document.getElementById("<%= Top_Renew_Button.ClientID %>").click(); }, TimerInterval * 1000);
			}
		</script>
	</body>
</html>
