<%@ Page Language="C#" AutoEventWireup="false" Inherits="EnumDetail.ErrorForm" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Transitional//EN">
<html>
	<head>
		<title>Error</title>
	</head>
	<body>
		<form id="Form1" method="post" runat="server">
			<p>An error occurred while the page was processed. Close this window and try again.</p>
		</form>
	</body>
</html>
