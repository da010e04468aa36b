/*
 * Stand-in for System.Management: the members that the pages and WebOption call, no more.
 * WMI does not exist off Windows, so every call is answered by WmiProvider (WmiProvider.cs),
 * the stand-in of the management service's WMI provider over the sample data file.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace System.Management
{
	public class ManagementException : Exception
	{
		public ManagementException(string message) : base(message) {}
	}

	public class ManagementPath
	{
		public ManagementPath(string path) { Path = path; }

		internal string Path;

		public override string ToString() { return Path; }
	}

	public class ManagementScope
	{
		public ManagementScope(string path) { Path = path; }

		internal string Path;
	}

	public class ObjectQuery
	{
		public ObjectQuery(string query) { QueryString = query; }

		internal string QueryString;
	}

	public class ManagementNamedValueCollection
	{
		internal Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

		public void Add(string name, object value) { Values[name] = value; }
	}

	public class EnumerationOptions
	{
		public ManagementNamedValueCollection Context;
	}

	public class InvokeMethodOptions
	{
	}

	public class ManagementObjectSearcher
	{
		protected ObjectQuery Query;
		protected EnumerationOptions Options;

		public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query) : this(scope, query, null) {}

		public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query, EnumerationOptions options)
		{
			Query = query;
			Options = options;
		}

		public ManagementObjectCollection Get()
		{
			object context = null;
			if(Options != null && Options.Context != null)
			{
				Options.Context.Values.TryGetValue("QueryString", out context);
			}
			return new ManagementObjectCollection(WmiProvider.Query(Query.QueryString, context as string));
		}

		// the Dispose methods release nothing: the stand-in holds no WMI handle
		public void Dispose() {}
	}

	public class ManagementObjectCollection : IEnumerable, IDisposable
	{
		protected List<ManagementObject> Objects;

		internal ManagementObjectCollection(List<ManagementObject> objects) { Objects = objects; }

		public IEnumerator GetEnumerator() { return Objects.GetEnumerator(); }

		public void Dispose() {}
	}

	public class ManagementBaseObject
	{
		// a property's type as the callers cast it: string[] for the address lists, int for
		// ObjectType, string for the rest; a property that the data leaves out reads as empty
		internal static readonly string[] ArrayProperties = { "IpAddresses", "Ipv6Addresses" };

		protected Dictionary<string, object> properties;

		internal ManagementBaseObject(Dictionary<string, object> properties) { this.properties = properties; }

		internal virtual Dictionary<string, object> Properties { get { return properties; } }

		public object this[string propertyName]
		{
			get { return GetPropertyValue(propertyName); }
			set { SetPropertyValue(propertyName, value); }
		}

		public object GetPropertyValue(string propertyName)
		{
			object value;
			if(Properties.TryGetValue(propertyName, out value))
			{
				return value;
			}
			return Array.IndexOf(ArrayProperties, propertyName) >= 0 ? (object)new string[0] : "";
		}

		public void SetPropertyValue(string propertyName, object propertyValue)
		{
			Properties[propertyName] = propertyValue;
		}

		public void Dispose() {}
	}

	public class ManagementObject : ManagementBaseObject
	{
		protected ManagementPath path;

		// WMI binds an object by its path at the first read: one that does not exist throws then
		public ManagementObject(string path) : base(null) { this.path = new ManagementPath(path); }

		internal ManagementObject(Dictionary<string, object> properties) : base(properties) {}

		internal override Dictionary<string, object> Properties
		{
			get
			{
				if(properties == null)
				{
					properties = WmiProvider.Get(path.Path);
				}
				return properties;
			}
		}

		public void Put()
		{
			WmiProvider.Put(path.Path, Properties);
		}
	}

	public class ManagementClass : ManagementObject
	{
		public ManagementClass(string path) : base(new Dictionary<string, object>()) { this.path = new ManagementPath(path); }

		public ManagementPath Path
		{
			get { return path; }
			set { path = value; }
		}

		public ManagementBaseObject GetMethodParameters(string methodName)
		{
			return new ManagementBaseObject(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
		}

		public ManagementBaseObject InvokeMethod(string methodName, ManagementBaseObject inParameters, InvokeMethodOptions options)
		{
			return new ManagementBaseObject(WmiProvider.Invoke(path.Path, methodName, inParameters));
		}
	}
}
