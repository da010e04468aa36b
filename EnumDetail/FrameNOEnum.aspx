<%@ Page Language="C#" AutoEventWireup="false" Inherits="EnumDetail.FrameNOEnum" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.0 Frameset//EN">
<html>
	<head>
		<title>Network objects</title>
	</head>
	<frameset cols="240,*">
		<frame name="LeftFrame" src="<asp:Literal id="LiteralLeftFrame" runat="server" />">
		<frame name="RightFrame" src="<asp:Literal id="LiteralRightFrame" runat="server" />">
	</frameset>
</html>
