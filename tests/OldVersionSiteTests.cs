// A site of interface version 200 whose sessions list traps, 5 log rows a page, with a test page
// that calls NetworkObject.SetChildDropDownList.
using System.Text.RegularExpressions;

public class OldVersionSite : Site
{
	/// <summary>
	/// Site's constructor runs Copy on its temp folder and hosts the returned path, so the site
	/// served is this modified copy.
	/// </summary>
	public OldVersionSite() : base(Copy) {}

	static string Copy(string dir)
	{
		string from = Path.Combine(Root, "EnumDetail");
		string site = Path.Combine(dir, "site");
		// File.Copy creates no folders, so bin must exist before files from EnumDetail/bin are
		// copied into it.
		Directory.CreateDirectory(Path.Combine(site, "bin"));
		// GetFiles is not recursive, so only EnumDetail's top-level files and its bin folder are
		// copied.
		foreach(string file in Directory.GetFiles(from).Concat(Directory.GetFiles(Path.Combine(from, "bin"))))
		{
			// The relative path keeps the "bin/" prefix, so bin files land in site/bin.
			File.Copy(file, Path.Combine(site, Path.GetRelativePath(from, file)));
		}
		File.Copy(Path.Combine(Root, "tests/ChildList.aspx"), Path.Combine(site, "ChildList.aspx"));
		string config = Path.Combine(site, "Web.config");
		// Each Replace needs the exact default text (300, 0, 20); if Web.config holds another
		// value, that setting stays unchanged.
		File.WriteAllText(config, File.ReadAllText(config).Replace("Session_InterfaceVersion\" value=\"300", "Session_InterfaceVersion\" value=\"200")
			.Replace("Session_LogType\" value=\"0", "Session_LogType\" value=\"1").Replace("Session_LogNum\" value=\"20", "Session_LogNum\" value=\"5"));
		return site;
	}
}

public class OldVersionSiteTests : IClassFixture<OldVersionSite>
{
	readonly Site Site;

	public OldVersionSiteTests(OldVersionSite site) { Site = site; }

	[Fact]
	public void LogListTakesSessionTypeAndPageSizeAndSubtypeFile()
	{
		string html = new Browser(Site).Get("EnumObjectForm.aspx?listtype=Log");
		Assert.Contains("<span id=\"FormTitleLabel\">Log(Trap : 5)</span>", html);
		Assert.Contains("<option value=\"4\">1 - 4</option>", html);
		Assert.Contains("<option selected=\"selected\" value=\"14\">10 - 14</option>", html);
		List<string> rows = Browser.Rows(html, "EnumTable");
		// Rows counts every tr, header included, so rows[0] is the header and rows[1] is log row
		// 10.
		Assert.Equal(7, rows.Count);
		Assert.Equal("10|19|2026/12/05 17:13:00|Trap|linkUp|Network object|Core switch|Port 2 link up", rows[1]);
		Assert.Equal("11|20|2026/12/06 08:20:00|Trap|swFanFailure|Network object|Core switch|Fan 1 failed", rows[2]);
		Assert.StartsWith("12|23|2026/12/06 11:41:00|Trap|コールドスタート|", rows[3]);
		Assert.StartsWith("13|24|2026/12/07 12:48:00|Trap|linkDown|", rows[4]);
		// the subtype file is closed once read: no process holds it open
		string file = Path.Combine(Site.Root, "stubs/SubtypeInfo.csv");
		// On Linux each /proc/<pid>/fd entry is a link to an open file, so a matching LinkTarget
		// means some process still holds the file.
		Assert.DoesNotContain(Directory.GetDirectories("/proc").SelectMany(Descriptors), fd => new FileInfo(fd).LinkTarget == file);
	}

	static string[] Descriptors(string process)
	{
		try
		{
			return Directory.GetFiles(Path.Combine(process, "fd"));
		}
		catch(Exception e) when(e is IOException || e is UnauthorizedAccessException)
		{
			return new string[0];
		}
	}

	[Fact]
	public void SetChildDropDownListListsChildrenUnderTheirKind()
	{
		Browser browser = new Browser(Site);
		string html = browser.Get("ChildList.aspx?ObjectName=sw-core");
		Assert.Contains("<span id=\"HasChildren\">True</span>", html);
		// The first option is the kind's heading; the children follow in order.
		Assert.Equal(new[] { "Port|Port", "sw-core-p1|Port 1", "sw-core-p2|Port 2", "sw-core-p3|Port 3" }, Options(html));
		Assert.Equal(new[] { "DeviceFromPort|Device", "hub-pc1|Hub PC 1", "hub-pc2|Hub PC 2" }, Options(browser.Get("ChildList.aspx?ObjectName=hub01")));
		html = browser.Get("ChildList.aspx?ObjectName=pc01");
		Assert.Contains("<span id=\"HasChildren\">False</span>", html);
		Assert.Empty(Options(html));
	}

	/// <summary>
	/// Selected options match too, so each option yields "value|text".
	/// </summary>
	static IEnumerable<string> Options(string html) =>
		Regex.Matches(html, "<option (?:selected=\"selected\" )?value=\"([^\"]*)\">([^<]*)</option>").Select(m => m.Groups[1].Value + "|" + m.Groups[2].Value);
}
