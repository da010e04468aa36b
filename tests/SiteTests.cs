// The site's plumbing: the error page, the session's start, the menu and the footer.
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> {}

/// <summary>
/// Every test in this class shares one Site from the "site" collection, which xUnit starts once and
/// disposes after the collection, so each test makes its own Browser and cookies or session never
/// carry over between tests.
/// </summary>
[Collection("site")]
public class SiteTests
{
	readonly Site Site;

	public SiteTests(Site site) { Site = site; }

	[Fact]
	public void UnhandledErrorEndsOnErrorPage()
	{
		Browser browser = new Browser(Site);
		// Browser.Url is taken from the response's request URI, which follows redirects, so it
		// names the page that finally answered.
		string html = browser.Get("NoSuchPage.aspx");
		Assert.EndsWith("/ErrorForm.aspx", browser.Url);
		Assert.Contains("An error occurred", html);
	}

	[Fact]
	public void SessionStartsWithWebConfigValues()
	{
		Browser browser = new Browser(Site);
		string html = browser.Get("SetTimeInterval.aspx");
		// Each entry joins a value to the name attribute after it, so "300" passes only when it
		// sits on the SubnetInterval input, written value before name.
		foreach(string field in new[] { "300\" name=\"SubnetInterval", "60\" name=\"EventFilterInterval", "30\" name=\"LogInterval", "90\" name=\"ScriptTimeOut", "20\" name=\"SessionTimeOut" })
		{
			Assert.Contains("value=\"" + field, html);
		}
		// the interface version, cast with (int) by the action filter list
		Assert.Contains("Action filters", browser.Get("EnumObjectForm.aspx?listtype=ActionFilter"));
	}

	[Fact]
	public void MenuDisablesLinkOfPageShownAndKeepsTargetsInFrameView()
	{
		Browser browser = new Browser(Site);
		string log = browser.Get("EnumObjectForm.aspx?listtype=Log");
		// The link to the page being shown is rendered with no href, while the other links keep
		// theirs.
		Assert.Contains("<a id=\"CommMenu1_Log\">Log</a>", log);
		Assert.Contains("<a id=\"CommMenu1_EnumFilter\" href=\"EnumObjectForm.aspx?listtype=ActionFilter\">", log);
		string filters = browser.Get("EnumObjectForm.aspx?listtype=ActionFilter");
		Assert.Contains("<a id=\"CommMenu1_EnumFilter\">", filters);
		Assert.Contains("<a id=\"CommMenu1_Log\" href=\"EnumObjectForm.aspx?listtype=Log\">", filters);
		string devices = browser.Get("EnumObjectForm.aspx?listtype=ParentDevice");
		// On the device list the menu links also carry target="_top".
		Assert.Contains("<a id=\"CommMenu1_EnumDevice\" target=\"_top\">", devices);
		Assert.Contains("<a id=\"CommMenu1_Set\" href=\"SetTimeInterval.aspx\" target=\"_top\">", devices);
	}

	[Fact]
	public void FooterShowsProductAndCopyright()
	{
		string html = new Browser(Site).Get("EnumObjectForm.aspx?listtype=ActionFilter");
		Assert.Contains("<span id=\"Copyright1_ProductLabel\">Network Manager Web</span>", html);
		Assert.Contains("<span id=\"Copyright1_CopyrightLabel\">Copyright (C) 2005-2010 All rights reserved.</span>", html);
	}
}
