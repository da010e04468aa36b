<%@ Control Language="C#" AutoEventWireup="false" Inherits="EnumDetail.CommMenu" %>
<div>
	<asp:HyperLink id="Menu" runat="server" Target="_top" NavigateUrl="Menu.aspx">Menu</asp:HyperLink> |
	<asp:HyperLink id="Subnet" runat="server" Target="_top" NavigateUrl="EnumSubnet.aspx">Subnets</asp:HyperLink> |
	<asp:HyperLink id="Vlan" runat="server" Target="_top" NavigateUrl="EnumVlan.aspx">VLANs</asp:HyperLink> |
	<asp:HyperLink id="EnumDevice" runat="server" Target="_top" NavigateUrl="FrameNOEnum.aspx?listtype=ParentDevice">Devices</asp:HyperLink> |
	<asp:HyperLink id="EnumFilter" runat="server" Target="_top" NavigateUrl="EnumObjectForm.aspx?listtype=ActionFilter">Action filters</asp:HyperLink> |
	<asp:HyperLink id="Task" runat="server" Target="_top" NavigateUrl="EnumTask.aspx">Tasks</asp:HyperLink> |
	<asp:HyperLink id="Log" runat="server" Target="_top" NavigateUrl="EnumObjectForm.aspx?listtype=Log">Log</asp:HyperLink> |
	<asp:HyperLink id="Set" runat="server" Target="_top" NavigateUrl="SetTimeInterval.aspx">Settings</asp:HyperLink> |
	<asp:HyperLink id="Help" runat="server" Target="_top" NavigateUrl="Help.aspx">Help</asp:HyperLink> |
	<asp:HyperLink id="Login" runat="server" Target="_top" NavigateUrl="Login.aspx">Login</asp:HyperLink>
</div>
