<%@ Page Language="C#" %>
<%@ Import Namespace="WebOption" %>
<%-- A page of the tests: it calls NetworkObject.SetChildDropDownList, which no page of the site calls. --%>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		NetworkObject networkObject = new NetworkObject(new Table(), "Device", Request.QueryString["ObjectName"]);
		HasChildren.Text = networkObject.SetChildDropDownList(ChildList).ToString();
	}
</script>
<html>
	<body>
		<form id="Form1" runat="server">
			<asp:DropDownList id="ChildList" runat="server" />
			<asp:Label id="HasChildren" runat="server" />
		</form>
	</body>
</html>
