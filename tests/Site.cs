// The site as start.sh hosts it, on a free loopback port, over a copy of the sample data, and a
// browser of it: cookies, Accept-Language, and postbacks of a page's form.
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

public class Site : IDisposable
{
	public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
	public readonly string Dir = Directory.CreateTempSubdirectory("site").FullName;
	public readonly string DataFile;
	public readonly string BaseUrl;
	readonly Process Host;

	public Site() : this(null) {}

	// site: makes a site root in the given folder, hosted in place of EnumDetail
	protected Site(Func<string, string> site)
	{
		DataFile = Path.Combine(Dir, "SampleData.xml");
		File.Copy(Path.Combine(Root, "stubs/SampleData.xml"), DataFile);
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		BaseUrl = $"http://127.0.0.1:{port}/";
		ProcessStartInfo info = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh")) { RedirectStandardOutput = true, RedirectStandardError = true };
		info.Environment["PORT"] = port.ToString();
		info.Environment["WMI_DATA"] = DataFile;
		info.Environment["NO_BUILD"] = "1";
		if(site != null)
		{
			info.Environment["SITE"] = site(Dir);
		}
		Host = Process.Start(info);
		Host.OutputDataReceived += (s, e) => {};
		Host.ErrorDataReceived += (s, e) => {};
		Host.BeginOutputReadLine();
		Host.BeginErrorReadLine();
		using HttpClient client = new HttpClient();
		for(DateTime end = DateTime.Now.AddSeconds(120); ; Thread.Sleep(500))
		{
			try
			{
				if(client.GetAsync(BaseUrl + "ErrorForm.aspx").Result.IsSuccessStatusCode)
				{
					return;
				}
			}
			catch(AggregateException) {}
			if(DateTime.Now > end || Host.HasExited)
			{
				throw new InvalidOperationException("The site did not start at " + BaseUrl);
			}
		}
	}

	public void Dispose()
	{
		Process.Start("kill", Host.Id.ToString()).WaitForExit();
		Host.WaitForExit(20000);
		Directory.Delete(Dir, true);
	}
}

public class Browser
{
	public readonly CookieContainer Cookies = new CookieContainer();
	public string Url;
	readonly HttpClient Client;
	readonly Site Site;

	// language: the Accept-Language header, or null to send none
	public Browser(Site site, string language = "en-US,en;q=0.9")
	{
		Site = site;
		Client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies }) { BaseAddress = new Uri(site.BaseUrl) };
		if(language != null)
		{
			Client.DefaultRequestHeaders.Add("Accept-Language", language);
		}
	}

	public string Cookie(string name) => Cookies.GetCookies(new Uri(Site.BaseUrl))[name]?.Value;

	public string Get(string url) => Send(new HttpRequestMessage(HttpMethod.Get, url));

	// Posts the page's form back as a browser does: its inputs, checked boxes and selected options,
	// then the given name and value pairs (a null value leaves the field out).
	public string Post(string html, params string[] fields)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach(Match input in Regex.Matches(html, "<input [^>]*>"))
		{
			string name = Attribute(input.Value, "name");
			string type = Attribute(input.Value, "type");
			if(name != null && type != "submit" && (type != "checkbox" || input.Value.Contains("checked")))
			{
				form[name] = WebUtility.HtmlDecode(Attribute(input.Value, "value") ?? "");
			}
		}
		foreach(Match select in Regex.Matches(html, "<select name=\"([^\"]+)\"[\\s\\S]*?</select>"))
		{
			Match option = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
			form[select.Groups[1].Value] = option.Success ? option.Groups[1].Value : Regex.Match(select.Value, "<option value=\"([^\"]*)\"").Groups[1].Value;
		}
		for(int i = 0; i < fields.Length; i += 2)
		{
			if(fields[i + 1] == null)
			{
				form.Remove(fields[i]);
			}
			else
			{
				form[fields[i]] = fields[i + 1];
			}
		}
		return Send(new HttpRequestMessage(HttpMethod.Post, Url) { Content = new FormUrlEncodedContent(form) });
	}

	string Send(HttpRequestMessage request)
	{
		HttpResponseMessage response = Client.Send(request);
		Url = response.RequestMessage.RequestUri.ToString();
		return response.Content.ReadAsStringAsync().Result;
	}

	static string Attribute(string tag, string name)
	{
		Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
		return m.Success ? m.Groups[1].Value : null;
	}

	// the text of the table's rows, a row a string: cells joined by '|', <br> as a space, other tags left out
	public static List<string> Rows(string html, string tableId)
	{
		string table = Regex.Match(html, "<table id=\"" + tableId + "\"[\\s\\S]*?</table>").Value;
		return Regex.Matches(table, "<tr[\\s\\S]*?</tr>")
			.Select(row => string.Join("|", Regex.Matches(row.Value, "<t[dh][^>]*>([\\s\\S]*?)</t[dh]>").Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value.Replace("<br>", " "), "<[^>]+>", "")).Trim())))
			.ToList();
	}
}
