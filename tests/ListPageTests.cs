// The list pages: the device frame view, its filter and child view, paging, action filters, the log.
using System.Net;
using System.Text.RegularExpressions;

/// <summary>
/// The tests of the xUnit collection "site" run one at a time and share the Site fixture passed to
/// the constructor, as PopupPageTests does, so they share its data file.
/// </summary>
[Collection("site")]
public class ListPageTests
{
	readonly Site Site;

	public ListPageTests(Site site) { Site = site; }

	/// <summary>
	/// Browser.Rows gives the header row, one row per device and one trailing row, so 26 rows mean
	/// 24 devices across the Office and Lab subnets.
	/// </summary>
	[Fact]
	public void FrameViewListsDevicesOfEverySubnet()
	{
		Browser browser = new Browser(Site);
		string frames = browser.Get("FrameNOEnum.aspx?listtype=ParentDevice");
		// Both frames carry the listtype through, so the left query form and the right list show
		// the same kind of list.
		Assert.Contains("<frame name=\"LeftFrame\" src=\"./DeviceQuery.aspx?listtype=ParentDevice\">", frames);
		Assert.Contains("<frame name=\"RightFrame\" src=\"./EnumObjectForm.aspx?listtype=ParentDevice\">", frames);
		string query = browser.Get("DeviceQuery.aspx?listtype=ParentDevice");
		// With no earlier choice the subnet list selects All, and each subnet option shows its
		// name with its address in parentheses while the value holds the name alone.
		Assert.Contains("<option selected=\"selected\" value=\"All\">All</option>", query);
		Assert.Contains("<option value=\"Office\">Office(192.168.10.0)</option>", query);
		Assert.Contains("<option value=\"Lab\">Lab(10.1.0.0)</option>", query);
		Assert.Contains("<input type=\"submit\" name=\"GetButton\" value=\"Get\"", query);
		List<string> rows = Browser.Rows(browser.Get("EnumObjectForm.aspx?listtype=ParentDevice"), "EnumTable");
		Assert.Equal("No|Display name|Object type|Status|DNS name|IP address|IPv6 addresses|MAC address|Other IP addresses|Description", rows[0]);
		Assert.Equal(26, rows.Count);
		// Each string-array property comes from repeated child elements in the data file and is
		// shown as its items joined by spaces, as in the two IPv6 and two other IP addresses here.
		Assert.Equal("2|File server|IP node|Normal|server01.example.local|192.168.10.5|fe80::10:5 2001:db8::5|00:10:20:30:41:00|192.168.10.6 192.168.10.7|Files", rows[2]);
		// Lab PC has no IPv6, MAC or other addresses in the data, so GetPropertyValue returns
		// empty arrays and empty strings and the cells stay empty instead of failing.
		Assert.Equal("24|Lab PC|IP node|Unknown|lab-pc.example.local|10.1.0.20||||", rows[24]);
		// a request without Accept-Language takes the invariant culture
		Browser plain = new Browser(Site, null);
		// The second Browser argument is null, so this request has no Accept-Language; subnet
		// options and rows must match those of the first browser.
		Assert.Contains("<option value=\"Lab\">Lab(10.1.0.0)</option>", plain.Get("DeviceQuery.aspx?listtype=ParentDevice"));
		Assert.Equal(rows, Browser.Rows(plain.Get("EnumObjectForm.aspx?listtype=ParentDevice"), "EnumTable"));
	}

	/// <summary>
	/// Only rows for objects that have children (hub01, stack01 here) get a link to the child frame
	/// view; an ordinary device such as File server is a plain cell.
	/// </summary>
	[Fact]
	public void RowsOfConnectorsAndStacksLinkToChildView()
	{
		string html = new Browser(Site).Get("EnumObjectForm.aspx?listtype=ParentDevice");
		// The href's & is written as &amp; because it sits inside HTML, and the link opens in a
		// new window.
		Assert.Contains("<a href=\"./FrameNOEnum.aspx?listtype=ChildDevice&amp;ObjectName=hub01\" target=\"_blank\">Meeting room hub</a>", html);
		Assert.Contains("<a href=\"./FrameNOEnum.aspx?listtype=ChildDevice&amp;ObjectName=stack01\" target=\"_blank\">Rack stack</a>", html);
		Assert.Contains("<td>File server</td>", html);
	}

	[Fact]
	public void GetFiltersBySubnetAndReferenceCharacters()
	{
		Browser browser = new Browser(Site);
		string query = browser.Get("DeviceQuery.aspx?listtype=ParentDevice");
		// Posting Get redirects the right frame with the reference characters in the URL; "pC"
		// matches "Lab PC" regardless of case, and only the Lab subnet is searched.
		List<string> rows = Browser.Rows(browser.Post(query, "SubnetList", "Lab", "CharFindTextBox", "pC", "GetButton", "Get"), "EnumTable");
		Assert.Contains("EnumObjectForm.aspx?ObjectName=&ReferenceCharacter=pC&listtype=ParentDevice", browser.Url);
		// A single chosen subnet is stored under key 0 of the Subnet cookie, which the list page
		// then reads.
		Assert.Equal("0=Lab", browser.Cookie("Subnet"));
		// Three rows are the header, the one match numbered 1 and the trailing row.
		Assert.Equal(3, rows.Count);
		Assert.StartsWith("1|Lab PC|", rows[1]);
		// opening the frame view again expires the cookie
		browser.Get("FrameNOEnum.aspx?listtype=ParentDevice");
		Assert.Null(browser.Cookie("Subnet"));
	}

	/// <summary>
	/// With All chosen the Subnet cookie names every subnet, keyed 1 and 2, and a text that matches
	/// nothing leaves only the header and trailing row.
	/// </summary>
	[Fact]
	public void GetWithAllSubnetsAndNoMatchGivesEmptyList()
	{
		Browser browser = new Browser(Site);
		string query = browser.Get("DeviceQuery.aspx?listtype=ParentDevice");
		string html = browser.Post(query, "CharFindTextBox", "zzz", "GetButton", "Get");
		Assert.Equal("1=Office&2=Lab", browser.Cookie("Subnet"));
		Assert.Equal(2, Browser.Rows(html, "EnumTable").Count);
		// An empty list still renders the page-number list, with 0 as its only selected choice.
		Assert.Contains("<option selected=\"selected\" value=\"0\">0</option>", html);
	}

	/// <summary>
	/// A child view lists the children of the ObjectName in the URL, and the left frame has no
	/// subnet list because the parent already fixes the place in the tree.
	/// </summary>
	[Fact]
	public void ChildViewShowsPortsWithPortColumns()
	{
		Browser browser = new Browser(Site);
		string frames = browser.Get("FrameNOEnum.aspx?listtype=ChildDevice&ObjectName=sw-core");
		Assert.Contains("src=\"./DeviceQuery.aspx?listtype=ChildDevice&ObjectName=sw-core\"", frames);
		Assert.Contains("src=\"./EnumObjectForm.aspx?listtype=ChildDevice&ObjectName=sw-core\"", frames);
		string query = browser.Get("DeviceQuery.aspx?listtype=ChildDevice&ObjectName=sw-core");
		Assert.DoesNotContain("SubnetList", query);
		List<string> rows = Browser.Rows(browser.Get("EnumObjectForm.aspx?listtype=ChildDevice&ObjectName=sw-core"), "EnumTable");
		Assert.Equal("No|Display name|Port status|Port number|IP address|MAC address|Subnet mask|Port type|Description", rows[0]);
		// Port IP address and subnet mask are absent in the data, so their cells are empty.
		Assert.Equal("1|Port 1|Linked 1G|1||00:10:20:30:40:01||1000BASE-T|Uplink", rows[1]);
		Assert.Equal("2|Port 2|Down|2||00:10:20:30:40:02||1000BASE-T|", rows[2]);
		// Get in the left frame limits the children to the reference characters
		query = browser.Get("DeviceQuery.aspx?listtype=ChildDevice&ObjectName=sw-core");
		// "T 3" matches within "Port 3"; the redirect URL carries the characters encoded as T%2b3.
		rows = Browser.Rows(browser.Post(query, "CharFindTextBox", "T 3", "GetButton", "Get"), "EnumTable");
		Assert.Contains("EnumObjectForm.aspx?ObjectName=sw-core&ReferenceCharacter=T%2b3&listtype=ChildDevice", browser.Url);
		// Skip(1) and SkipLast(1) drop the header and trailing row; the single match is numbered
		// 1, not 3, because numbering follows the filtered list.
		Assert.Equal(new[] { "1|Port 3|Linked 100M|3||00:10:20:30:40:03||100BASE-TX|" }, rows.Skip(1).SkipLast(1));
		// The child filter sets no Subnet cookie, unlike the parent filter.
		Assert.Null(browser.Cookie("Subnet"));
	}

	/// <summary>
	/// Stack children are chassis and chassis children are slots; each level has its own column
	/// set, and only the number column's title differs between them.
	/// </summary>
	[Fact]
	public void ChildViewsOfStackAndChassisUseTheirColumns()
	{
		Browser browser = new Browser(Site);
		string stack = browser.Get("EnumObjectForm.aspx?listtype=ChildDevice&ObjectName=stack01");
		Assert.Equal("No|Display name|Chassis/slot status|Chassis number|sysObjectID|Object type|Description", Browser.Rows(stack, "EnumTable")[0]);
		Assert.Contains("<a href=\"./FrameNOEnum.aspx?listtype=ChildDevice&amp;ObjectName=chassis01\" target=\"_blank\">Chassis 1</a>", stack);
		List<string> slots = Browser.Rows(browser.Get("EnumObjectForm.aspx?listtype=ChildDevice&ObjectName=chassis01"), "EnumTable");
		Assert.Equal("No|Display name|Chassis/slot status|Slot number|sysObjectID|Object type|Description", slots[0]);
		Assert.Equal("2|Slot 2|Warning|2|1.3.6.1.4.1.9999.3|Slot|Line card", slots[2]);
		// Hub children are devices, so the hub's child view uses the device columns.
		List<string> hub = Browser.Rows(browser.Get("EnumObjectForm.aspx?listtype=ChildDevice&ObjectName=hub01"), "EnumTable");
		Assert.StartsWith("No|Display name|Object type|Status|", hub[0]);
		Assert.StartsWith("2|Hub PC 2|MAC node|Down|", hub[2]);
		// a child whose name holds a '+' opens through the frame view, as the parent list's rows do
		File.WriteAllText(Site.DataFile, File.ReadAllText(Site.DataFile).Replace("ObjectName=\"slot2\"", "ObjectName=\"slot+2\""));
		string link = Regex.Match(browser.Get("EnumObjectForm.aspx?listtype=ChildDevice&ObjectName=chassis01"), "href=\"\\./(FrameNOEnum[^\"]*)\" target=\"_blank\">Slot 2").Groups[1].Value;
		// The link is HTML-decoded to turn &amp; back into &, and the RightFrame src of the frame
		// page is followed to reach the child list.
		string right = Regex.Match(browser.Get(WebUtility.HtmlDecode(link)), "name=\"RightFrame\" src=\"\\./([^\"]*)\"").Groups[1].Value;
		// Two rows, header and trailing, show the child view of slot+2 renders; the '+' survives
		// the trip through both URLs, and the slot has no children of its own.
		Assert.Equal(2, Browser.Rows(browser.Get(right), "EnumTable").Count);
	}

	/// <summary>
	/// No=2 asks for the second page of 20, which holds devices 21 to 24: six rows with header and
	/// trailing row.
	/// </summary>
	[Fact]
	public void PagingKeepsBothListsInStep()
	{
		Browser browser = new Browser(Site);
		string html = browser.Get("EnumObjectForm.aspx?listtype=ParentDevice&No=2");
		List<string> rows = Browser.Rows(html, "EnumTable");
		Assert.Equal(6, rows.Count);
		Assert.StartsWith("21|PC 17|", rows[1]);
		// On the last page both Next links are disabled, at the top and at the bottom.
		Assert.Contains("<a id=\"Top_Next_LinkButton\" class=\"aspNetDisabled\">", html);
		Assert.Contains("<a id=\"Buttom_Next_LinkButton\" class=\"aspNetDisabled\">", html);
		// A page-number option's value is its last item number and its text the item range; the
		// Substring limits the search to the bottom list.
		Assert.Contains("<option selected=\"selected\" value=\"24\">21 - 24</option>", html.Substring(html.IndexOf("Buttom_NumberList")));
		// Posting a link button's id as __EVENTTARGET acts as clicking it in the browser.
		html = browser.Post(html, "__EVENTTARGET", "Buttom_Back_LinkButton");
		rows = Browser.Rows(html, "EnumTable");
		Assert.Equal(22, rows.Count);
		Assert.StartsWith("20|PC 16|", rows[20]);
		Assert.Contains("<option selected=\"selected\" value=\"20\">1 - 20</option>", html.Substring(html.IndexOf("Buttom_NumberList")));
		Assert.Contains("<a id=\"Top_Back_LinkButton\" href=", html);
		// Choosing 0 (All) in the top list shows all 24 devices on one page and disables Back in
		// the bottom list too, keeping both lists in step.
		html = browser.Post(html, "__EVENTTARGET", "Top_NumberList", "Top_NumberList", "0");
		Assert.Equal(26, Browser.Rows(html, "EnumTable").Count);
		Assert.Contains("<a id=\"Buttom_Back_LinkButton\" class=\"aspNetDisabled\">", html);
		Assert.Contains("<option selected=\"selected\" value=\"0\">All</option>", html.Substring(html.IndexOf("Buttom_NumberList")));
		html = browser.Post(html, "__EVENTTARGET", "Top_Next_LinkButton");
		Assert.StartsWith("1|Core switch|", Browser.Rows(html, "EnumTable")[1]);
		// Renew returns to the 20-row page, with option 20 selected.
		html = browser.Post(html, "Top_Renew_Button", "Renew");
		Assert.Equal(22, Browser.Rows(html, "EnumTable").Count);
		Assert.Contains("<option selected=\"selected\" value=\"20\">1 - 20</option>", html);
	}

	[Fact]
	public void ActionFilterListNamesTargetsCommandsAndTraps()
	{
		string html = new Browser(Site).Get("EnumObjectForm.aspx?listtype=ActionFilter");
		List<string> rows = Browser.Rows(html, "EnumTable");
		Assert.Equal("No|Event|Log type|Action|Target|Address|sysObjectID", rows[0]);
		Assert.Equal("1|Link down|Trap|Mail(1)|Whole network||", rows[1]);
		Assert.Equal("2|Device not responding|Polling|Program(2)|Office||", rows[2]);
		// Only a filter with a target device fills the Address and sysObjectID cells; filters on
		// the whole network, a subnet or a task leave them empty.
		Assert.Equal("3|swFanFailure|Trap|Syslog(3)|Core switch|192.168.10.2|1.3.6.1.4.1.9999.1", rows[3]);
		Assert.Equal("4|Task finished|System|Unknown(99)|Nightly backup||", rows[4]);
		// The event cell opens the detail pop-up with the filter's identifier as ObjectName; &#39;
		// is the HTML-encoded quote inside the script call.
		Assert.Contains("href=\"JavaScript:WindowOpen(&#39;./DetailObjectForm.aspx?ObjectName=3&amp;listtype=ActionFilter&#39;)\">swFanFailure</a>", html);
		Assert.Contains("JavaScript:SetAFWindowOpen(&#39;./ChoiceActionFilter.aspx&#39;)", html);
	}

	/// <summary>
	/// The log opens on its newest page: items 7 to 26 with 20 rows, and the title counts the rows
	/// on that page.
	/// </summary>
	[Fact]
	public void LogListShowsNewestPageOfEveryType()
	{
		Browser browser = new Browser(Site);
		string html = browser.Get("EnumObjectForm.aspx?listtype=Log");
		Assert.Contains("<span id=\"FormTitleLabel\">Log(All types : 20)</span>", html);
		Assert.Contains("<option selected=\"selected\" value=\"26\">7 - 26</option>", html);
		List<string> rows = Browser.Rows(html, "EnumTable");
		Assert.Equal("No|Identifier|Time|Log type|Event|Target type|Source|Message", rows[0]);
		Assert.Equal("7|7|2026/12/02 15:49:00|Trap|Link up|Network object|Core switch|Port 2 link up", rows[1]);
		Assert.Equal("20|20|2026/12/06 08:20:00|Trap|swFanFailure|Network object|Core switch|Fan 1 failed", rows[14]);
		Assert.Equal("22|22|2026/12/06 10:34:00|System|Task finished|Task|Nightly backup|Task ended normally", rows[16]);
		// Back shows the six older rows, items 1 to 6: eight table rows with header and trailing
		// row, and the title's count follows the page.
		html = browser.Post(html, "__EVENTTARGET", "Top_Back_LinkButton");
		Assert.Contains("Log(All types : 6)", html);
		Assert.Equal(8, Browser.Rows(html, "EnumTable").Count);
		Assert.StartsWith("6|6|", Browser.Rows(html, "EnumTable")[6]);
	}

	/// <summary>
	/// Each list page writes its own TimerInterval into a script that clicks Top_Renew_Button; the
	/// log gets 30, action filters 60 and the device list 0.
	/// </summary>
	[Fact]
	public void ListsRenewThemselvesEveryPollInterval()
	{
		Browser browser = new Browser(Site);
		Assert.Contains("var TimerInterval = 30;", browser.Get("EnumObjectForm.aspx?listtype=Log"));
		string html = browser.Get("EnumObjectForm.aspx?listtype=ActionFilter");
		Assert.Contains("var TimerInterval = 60;", html);
		Assert.Contains("document.getElementById(\"Top_Renew_Button\").click();", html);
		Assert.Contains("var TimerInterval = 0;", browser.Get("EnumObjectForm.aspx?listtype=ParentDevice"));
	}
}
