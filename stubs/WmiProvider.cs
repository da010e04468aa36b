/*
 * Stand-in of the management service's WMI provider, behind the System.Management stand-in.
 * The real service polls and commands the machines of the network; this one answers every
 * read, query and method from the data file that the WMI_DATA setting names (start.sh gives it
 * a copy of SampleData.xml beside this file), loading it again whenever its last write time
 * changes, and writes Put's values back to that file.
 *
 * The file holds one element an instance, named by its class, with its properties as
 * attributes and each string array as repeated child elements. A subnet holds its network
 * objects, and each network object the objects under it: that nesting is the subnet tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace System.Management
{
	internal static class WmiProvider
	{
		private static XDocument Data;
		private static DateTime DataTime;
		private static string DataFile = Environment.GetEnvironmentVariable("WMI_DATA");

		private static XElement Root
		{
			get
			{
				if(Data == null || File.GetLastWriteTimeUtc(DataFile) != DataTime)
				{
					DataTime = File.GetLastWriteTimeUtc(DataFile);
					Data = XDocument.Load(DataFile);
				}
				return Data.Root;
			}
		}

		private static Dictionary<string, object> Properties(XElement element)
		{
			Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			foreach(XAttribute attribute in element.Attributes())
			{
				properties[attribute.Name.LocalName] = attribute.Name.LocalName == "ObjectType" ? (object)int.Parse(attribute.Value) : attribute.Value;
			}
			foreach(IGrouping<XName, XElement> array in element.Elements().Where(e => !e.HasAttributes).GroupBy(e => e.Name))
			{
				properties[array.Key.LocalName] = array.Select(e => e.Value).ToArray();
			}
			return properties;
		}

		private static ManagementObject Instance(XElement element)
		{
			return new ManagementObject(Properties(element));
		}

		// namespace:Class.Key="value" (a quote inside escaped as \") or namespace:Class.Key=number
		private static XElement Find(string path)
		{
			Match m = Regex.Match(path, "^[^:]*:(\\w+)\\.(\\w+)=(?:\"((?:[^\"\\\\]|\\\\.)*)\"|(\\d+))$");
			if(!m.Success)
			{
				throw new ManagementException("Invalid object path");
			}
			string value = m.Groups[3].Success ? m.Groups[3].Value.Replace("\\\"", "\"") : m.Groups[4].Value;
			XElement element = Root.Descendants(m.Groups[1].Value).FirstOrDefault(e => (string)e.Attribute(m.Groups[2].Value) == value);
			if(element == null)
			{
				throw new ManagementException("Not found");
			}
			return element;
		}

		internal static Dictionary<string, object> Get(string path)
		{
			lock(typeof(WmiProvider))
			{
				return Properties(Find(path));
			}
		}

		internal static void Put(string path, Dictionary<string, object> properties)
		{
			lock(typeof(WmiProvider))
			{
				XElement element = Find(path);
				foreach(KeyValuePair<string, object> property in properties)
				{
					string[] array = property.Value as string[];
					if(array != null)
					{
						element.Elements(property.Key).Remove();
						element.AddFirst(array.Select(v => new XElement(property.Key, v)));
					}
					else
					{
						element.SetAttributeValue(property.Key, property.Value);
					}
				}
				Data.Save(DataFile);
			}
		}

		// "SELECT ... FROM Class": that class's instances; the log rows that QueryString selects
		internal static List<ManagementObject> Query(string wql, string queryString)
		{
			lock(typeof(WmiProvider))
			{
				string className = Regex.Match(wql, "FROM\\s+(\\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
				IEnumerable<XElement> rows = className == "LogObject" && queryString != null ? SelectLog(queryString) : Root.Descendants(className);
				return rows.Select(Instance).ToList();
			}
		}

		// The log table's SQL as the callers build it:
		// SELECT [TOP n] * FROM (inner query) | SwimLog [WHERE SwimLog.Column = n] [ORDER BY SwimLog.LogID ASC|DESC]
		// LogID is the log row's Identifier.
		private static IEnumerable<XElement> SelectLog(string sql)
		{
			Match m = Regex.Match(sql.Trim(), "^SELECT\\s+(?:TOP\\s+(\\d+)\\s+)?\\*\\s+FROM\\s+(?:\\((.*)\\)|SwimLog(?:\\s+WHERE\\s+SwimLog\\.(\\w+)\\s*=\\s*(\\d+))?)\\s*(?:ORDER\\s+BY\\s+SwimLog\\.LogID\\s+(ASC|DESC))?$",
				RegexOptions.IgnoreCase | RegexOptions.Singleline);
			if(!m.Success)
			{
				throw new ManagementException("Invalid query");
			}
			IEnumerable<XElement> rows;
			if(m.Groups[2].Success)
			{
				rows = SelectLog(m.Groups[2].Value);
			}
			else
			{
				rows = Root.Elements("LogObject");
				if(m.Groups[3].Success)
				{
					rows = rows.Where(e => (string)e.Attribute(m.Groups[3].Value) == m.Groups[4].Value);
				}
			}
			if(m.Groups[5].Success)
			{
				rows = m.Groups[5].Value.ToUpper() == "ASC" ? rows.OrderBy(e => (long)e.Attribute("Identifier")) : rows.OrderByDescending(e => (long)e.Attribute("Identifier"));
			}
			if(m.Groups[1].Success)
			{
				rows = rows.Take(int.Parse(m.Groups[1].Value));
			}
			return rows.ToList();
		}

		// the path of each place at which a network object stands in the subnet tree
		private static string PathName(XElement element)
		{
			return string.Join("/", element.AncestorsAndSelf().Reverse().Skip(1).Select(e => (string)e.Attribute("SubnetName") ?? (string)e.Attribute("ObjectName")));
		}

		private static XElement FindPath(string pathName)
		{
			return Root.Descendants("NetworkObject").First(e => PathName(e) == pathName);
		}

		internal static Dictionary<string, object> Invoke(string classPath, string methodName, ManagementBaseObject inParams)
		{
			lock(typeof(WmiProvider))
			{
				string className = classPath.Substring(classPath.LastIndexOf(':') + 1);
				Dictionary<string, object> outParams = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
				switch(methodName)
				{
					case "isExist":
						string key = className == "Subnet" ? "SubnetName" : "ObjectName";
						outParams["ReturnValue"] = Root.Descendants(className).Any(e => (string)e.Attribute(key) == (string)inParams[key]);
						break;
					case "GetAllDevices":
						outParams["Objects"] = Root.Elements("Subnet").Where(e => (string)e.Attribute("SubnetName") == (string)inParams["SubnetName"])
							.Elements("NetworkObject").Select(Instance).ToArray<ManagementBaseObject>();
						break;
					case "GetPathNames":
						outParams["PathNames"] = Root.Descendants("NetworkObject").Where(e => (string)e.Attribute("ObjectName") == (string)inParams["ObjectName"])
							.Select(PathName).ToArray();
						break;
					case "HasChildren":
						outParams["ReturnValue"] = FindPath((string)inParams["PathName"]).Elements("NetworkObject").Any();
						break;
					case "GetChildren":
						outParams["Objects"] = FindPath((string)inParams["PathName"]).Elements("NetworkObject").Select(Instance).ToArray<ManagementBaseObject>();
						break;
					case "NumberOf":
						outParams["ReturnValue"] = SelectLog((string)inParams["QueryString"]).Count();
						break;
					default:
						throw new ManagementException("Invalid method");
				}
				return outParams;
			}
		}
	}
}
