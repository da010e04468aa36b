// The pop-up pages: details, column choices and the polling intervals.
using System.Net;
using System.Text.RegularExpressions;

/// <summary>
/// Shares the "site" collection and its fixture with ListPageTests.
/// </summary>
[Collection("site")]
public class PopupPageTests
{
	readonly Site Site;

	public PopupPageTests(Site site) { Site = site; }

	/// <summary>
	/// String-array addresses appear as four-line select lists, one option per address, while
	/// single values are plain cells.
	/// </summary>
	[Fact]
	public void DeviceDetailShowsAddressesInListBoxes()
	{
		string html = new Browser(Site).Get("DetailObjectForm.aspx?listtype=Device&ObjectName=server01");
		Assert.Contains("<span id=\"FormTitleLabel\">Network object detail</span>", html);
		List<string> rows = Browser.Rows(html, "ObjectTable");
		Assert.Equal(17, rows.Count);
		Assert.Equal("IP address|192.168.10.5", rows[3]);
		Assert.Matches("Other IP addresses</td><td align=\"center\"><select size=\"4\" style=\"width:100%;\">\\s*<option value=\"192.168.10.6\">192.168.10.6</option>\\s*<option value=\"192.168.10.7\">192.168.10.7</option>\\s*</select>", html);
		Assert.Matches("IPv6 addresses</td><td align=\"center\"><select size=\"4\" style=\"width:100%;\">\\s*<option value=\"fe80::10:5\">fe80::10:5</option>\\s*<option value=\"2001:db8::5\">2001:db8::5</option>\\s*</select>", html);
		Assert.Equal("Object type|IP node", rows[14]);
		Assert.Equal(rows, Browser.Rows(new Browser(Site, null).Get("DetailObjectForm.aspx?listtype=Device&ObjectName=server01"), "ObjectTable"));
	}

	[Fact]
	public void PortAndStackDetailsUseTheirProperties()
	{
		Browser browser = new Browser(Site);
		List<string> port = Browser.Rows(browser.Get("DetailObjectForm.aspx?listtype=Port&ObjectName=sw-core-p2"), "ObjectTable");
		// A port detail uses the port properties; a stack detail has exactly the six rows listed.
		Assert.Equal(new[] { "Display name|Port 2", "Port status|Down", "Port number|2" }, port.Take(3));
		Assert.Equal(9, port.Count);
		List<string> stack = Browser.Rows(browser.Get("DetailObjectForm.aspx?listtype=Stack&ObjectName=stack01"), "ObjectTable");
		Assert.Equal(new[] { "Display name|Rack stack", "Status|Normal", "Stack number|1", "Object type|Stack", "SNMP version|SNMPv2c", "Description|Server rack" }, stack);
	}

	[Fact]
	public void RenewReloadsAndWriteSavesThroughPut()
	{
		Browser browser = new Browser(Site);
		string html = browser.Get("DetailObjectForm.aspx?listtype=Device&ObjectName=sw-core");
		// The expected rows are the current ones with the description edited in the same way as
		// the file below.
		List<string> rows = Browser.Rows(html, "ObjectTable").Select(r => r.Replace("Floor switch", "Lab switch")).ToList();
		// Changing the file moves its write time, so WmiProvider reloads it and Renew reads the
		// new description.
		File.WriteAllText(Site.DataFile, File.ReadAllText(Site.DataFile).Replace("Description=\"Floor switch\"", "Description=\"Lab switch\""));
		string renewed = browser.Post(html, "ReNewButton", "Renew");
		// Renew rebuilds the table in place instead of adding a second one.
		Assert.Single(Regex.Matches(renewed, "<table id=\"ObjectTable\""));
		Assert.Contains("Description|Lab switch", rows);
		Assert.Equal(rows, Browser.Rows(renewed, "ObjectTable"));
		DateTime before = File.GetLastWriteTimeUtc(Site.DataFile);
		// Write goes through ManagementObject.Put, which saves the data file, so its write time
		// must move forward.
		browser.Post(renewed, "WriteButton", "Write");
		Assert.True(File.GetLastWriteTimeUtc(Site.DataFile) > before);
		// Put sets only the object's attributes, so the display name stays and the new description
		// is kept.
		Assert.Contains("DisplayName=\"Core switch\"", File.ReadAllText(Site.DataFile));
		Assert.Contains("Description=\"Lab switch\"", File.ReadAllText(Site.DataFile));
		Assert.Equal(rows, Browser.Rows(new Browser(Site).Get("DetailObjectForm.aspx?listtype=Device&ObjectName=sw-core"), "ObjectTable"));
	}

	// the SNMP parameter cells of the device list, once their columns are chosen, link to the detail
	[Fact]
	public void SnmpParameterDetailsOpenFromDeviceList()
	{
		Browser browser = new Browser(Site);
		// The devicetitle cookie maps each checkbox position to a column value; these three give
		// display name and two SNMP parameter columns.
		browser.Cookies.Add(new Uri(Site.BaseUrl), new Cookie("devicetitle", "0=1&1=20&2=21"));
		string list = browser.Get("EnumObjectForm.aspx?listtype=ParentDevice");
		Assert.Equal("1|Core switch|Read community|Admin user", Browser.Rows(list, "EnumTable")[1]);
		// Captures the detail links of SNMP parameter cells, which carry EngineID.
		MatchCollection links = Regex.Matches(list, "JavaScript:WindowOpen\\(&#39;\\./(DetailObjectForm\\.aspx\\?[^&]*&amp;EngineID[^#]*)&#39;\\)");
		string v1 = WebUtility.UrlDecode(WebUtility.HtmlDecode(links[0].Groups[1].Value));
		// The comparison decodes once more, so the expected URL holds no percent-escapes.
		Assert.Equal("DetailObjectForm.aspx?ObjectName=public-v2c&EngineID=80001F8880C71100000000000001&EngineBoots=12&listtype=SNMPParameter&node=Device", WebUtility.UrlDecode(v1));
		List<string> rows = Browser.Rows(browser.Get(v1), "ObjectTable");
		Assert.Equal(new[] { "Display name|Read community", "SNMPv1/v2c|Community|public", "SNMPv3|Security level|noAuthNoPriv" }, rows.Take(3));
		rows = Browser.Rows(browser.Get(WebUtility.UrlDecode(WebUtility.HtmlDecode(links[1].Groups[1].Value))), "ObjectTable");
		// The SNMPv3 user has no community, so that cell reads "<BR>", and the v3 rows that follow
		// are listed.
		Assert.Equal(new[] { "Display name|Admin user", "SNMPv1/v2c|Community|<BR>", "SNMPv3|Security level|authPriv", "User name|admin", "Context name|core",
			"Authentication password|authsecret", "Authentication protocol|SHA", "Privacy password|privsecret", "Privacy protocol|AES",
			"SNMPv3 engine ID|80001F8880C71100000000000001", "Description|SNMPv3 read-write user" }, rows);
		// child views take the same columns
		Assert.Equal("1|Hub PC 1||", Browser.Rows(browser.Get("EnumObjectForm.aspx?listtype=ChildDevice&ObjectName=hub01"), "EnumTable")[1]);
	}

	[Fact]
	public void ActionFilterDetailShowsFilter()
	{
		// A system filter has no device, so Address and sysObjectID are empty.
		string html = new Browser(Site).Get("DetailObjectForm.aspx?ObjectName=4&listtype=ActionFilter");
		Assert.Contains("<span id=\"FormTitleLabel\">Action filter detail</span>", html);
		Assert.Equal(new[] { "Identifier|4", "Log type|System", "Event|Task finished", "Target|Nightly backup", "Address|", "sysObjectID|", "Action|Unknown(99)" },
			Browser.Rows(html, "ObjectTable"));
	}

	[Fact]
	public void DeviceAndPortColumnChoiceStoresCookies()
	{
		Browser browser = new Browser(Site);
		string html = browser.Get("ChoiceNetworkObject.aspx");
		Assert.Contains("<input id=\"DeviceTitleList_0\" type=\"checkbox\" name=\"DeviceTitleList$0\" checked=\"checked\" value=\"1\" /><label for=\"DeviceTitleList_0\">Display name</label>", html);
		Assert.Contains("<input id=\"DeviceTitleList_5\" type=\"checkbox\" name=\"DeviceTitleList$5\" value=\"7\" />", html);
		// Pairs with a null value uncheck boxes: device boxes 2 to 16 and port boxes 1 to 7,
		// leaving device boxes 0 and 1 and port box 0 checked.
		string[] uncheck = Enumerable.Range(2, 15).SelectMany(i => new[] { "DeviceTitleList$" + i, null })
			.Concat(Enumerable.Range(1, 7).SelectMany(i => new[] { "PortTitleList$" + i, null })).ToArray();
		html = browser.Post(html, uncheck.Concat(new[] { "SetButton", "Set" }).ToArray());
		Assert.Contains("The columns were set.", html);
		// Cookie keys are checkbox positions and values the checkbox values, so "0=1&1=8" keeps
		// boxes 0 and 1.
		Assert.Equal("0=1&1=8", browser.Cookie("devicetitle"));
		Assert.Equal("0=1", browser.Cookie("porttitle"));
		Assert.Equal("No|Display name|Object type", Browser.Rows(browser.Get("EnumObjectForm.aspx?listtype=ParentDevice"), "EnumTable")[0]);
		Assert.Equal("1|Port 1", Browser.Rows(browser.Get("EnumObjectForm.aspx?listtype=ChildDevice&ObjectName=sw-core"), "EnumTable")[1]);
		html = browser.Get("ChoiceNetworkObject.aspx");
		Assert.Contains("name=\"DeviceTitleList$1\" checked=\"checked\" value=\"8\"", html);
		Assert.Contains("name=\"DeviceTitleList$2\" value=\"10\"", html);
		// Unchecking the only port column is refused with a warning, and the porttitle cookie
		// stays as before.
		html = browser.Post(html, "PortTitleList$0", null, "SetButton", "Set");
		Assert.Contains("<span id=\"WarningLabel\" style=\"color:Red;\">Check at least one column in each list.</span>", html);
		Assert.Equal("0=1", browser.Cookie("porttitle"));
		Assert.Contains("window.close()", browser.Post(html, "CloseButton", "Close"));
		// a language that names no culture takes the invariant one
		Assert.Contains("<label for=\"DeviceTitleList_0\">Display name</label>", new Browser(Site, "*").Get("ChoiceNetworkObject.aspx"));
	}

	[Fact]
	public void ActionFilterColumnChoiceStoresCookie()
	{
		Browser browser = new Browser(Site);
		string html = browser.Get("ChoiceActionFilter.aspx");
		// Unchecking boxes 1, 2, 4 and 5 leaves boxes 0 and 3, stored as "0=5&3=6".
		html = browser.Post(html, "ActionFilterCheckBoxList$1", null, "ActionFilterCheckBoxList$2", null, "ActionFilterCheckBoxList$4", null, "ActionFilterCheckBoxList$5", null, "SetButton", "Set");
		Assert.Contains("The columns were set.", html);
		Assert.Equal("0=5&3=6", browser.Cookie("aftitle"));
		Assert.Equal("3|swFanFailure|Core switch", Browser.Rows(browser.Get("EnumObjectForm.aspx?listtype=ActionFilter"), "EnumTable")[3]);
		html = browser.Get("ChoiceActionFilter.aspx");
		Assert.Contains("name=\"ActionFilterCheckBoxList$3\" checked=\"checked\" value=\"6\"", html);
		// Unchecking both remaining boxes is refused.
		html = browser.Post(html, "ActionFilterCheckBoxList$0", null, "ActionFilterCheckBoxList$3", null, "SetButton", "Set");
		Assert.Contains("Check at least one column.", html);
		Assert.Contains("window.close()", browser.Post(html, "CloseButton", "Close"));
		// A browser with no cookie and no language sees the default choice, which has box 3
		// checked.
		Assert.Contains("name=\"ActionFilterCheckBoxList$3\" checked=\"checked\" value=\"6\"", new Browser(Site, null).Get("ChoiceActionFilter.aspx"));
	}

	[Fact]
	public void IntervalsAreCheckedAndStoredInSession()
	{
		Browser browser = new Browser(Site);
		string html = browser.Get("SetTimeInterval.aspx");
		Assert.Contains("Enter a number in every field.", browser.Post(html, "TaskInterval", "", "btnSet", "Set"));
		// A value that is not a whole number is refused before any value is stored.
		Assert.Contains("Enter a number in every field.", browser.Post(html, "TaskInterval", "1.5", "btnSet", "Set"));
		// 99999999999 is past the int range, so the set fails with its own message.
		Assert.Contains("The values could not be set.", browser.Post(html, "SessionTimeOut", "99999999999", "btnSet", "Set"));
		Assert.Contains("window.close()", browser.Post(html, "btnClose", "Close"));
		// The interval is kept in this browser's session and shows up as the log list's
		// TimerInterval and as the form's value.
		Assert.Contains("The values were set.", browser.Post(html, "LogInterval", "5", "btnSet", "Set"));
		Assert.Contains("var TimerInterval = 5;", browser.Get("EnumObjectForm.aspx?listtype=Log"));
		Assert.Contains("value=\"5\" name=\"LogInterval\"", browser.Get("SetTimeInterval.aspx"));
		Browser plain = new Browser(Site, null);
		// Posting the defaults from a browser with no language succeeds too.
		Assert.Contains("The values were set.", plain.Post(plain.Get("SetTimeInterval.aspx"), "btnSet", "Set"));
	}
}
