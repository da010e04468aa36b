/*
 * Reads WMI objects (network objects, action filters, SNMP parameters) into string arrays and
 * renders them into an ASP.NET Table as label/value rows. It can also write edited network-object
 * values back through WMI. The TitleNum index list picks which properties are read or written and
 * in what order, so it must be set before any Get method or WriteProperty. The Table passed to the
 * two-argument constructor receives every row built by MakeTable and MakeSNMPParameterTable.
 * UseWMIMethod wraps one WMI class method call: the caller fills InParams, calls UseMethod, then
 * reads OutParams.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Management;
using System.Text;
using System.Resources;
using System.Reflection;

namespace WebOption
{
	public class DetailObject: ObjectInfo
	{
		/// <summary>
		/// Target for all rows built here; only the two-argument constructor sets it, so the
		/// parameterless constructor leaves it null.
		/// </summary>
		protected Table ObjectTable;
		protected string ActionFilterTitle;
		protected string ObjectName;
		/// <summary>
		/// Indexes into the property-name arrays; its length also sets the length of each array
		/// returned by the Get methods.
		/// </summary>
		protected int [] TitleNum;

		/// <summary>
		/// ObjectType codes that GetChildren compares against the first child to choose the header
		/// item of the drop-down list.
		/// </summary>
		protected int PortObject = 5;
		protected int StackObject = 7;

		/// <summary>
		/// Per-row WriteFlag codes: Write marks a row as shown as plain text and written back by
		/// WriteProperty, ListBoxFlag marks a comma-separated value shown as a list box.
		/// </summary>
		protected int Write = 1;
		protected int ListBoxFlag = 2;

		public DetailObject()
			{
			}

		public DetailObject(Table DetailTable,string ObjectName)
		{
			ObjectTable = DetailTable;
			this.ObjectName = ObjectName;
		}

		/// <summary>
		/// Must be assigned before GetNetworkObject, GetActionFilter, GetSNMPParameter or
		/// WriteProperty, which all index through it.
		/// </summary>
		public int[] Title_Num
		{
			set
			{
				TitleNum = value;
			}

			get
			{
				return TitleNum;
			}
		}

		public string Object_Name
		{
			set
			{
				ObjectName = value;
			}

			get
			{
				return ObjectName;
			}
		}

		public string[] GetNetworkObject()
			//ネットワークオブジェクトを取得する。
		{
			// The converted name is stored back into the field, so later calls on the same
			// instance start from the already converted value.
			ObjectName = ConvertParameters(ObjectName);
			string WmiPath = NetworkObjectPath + "." + strObjectName
				+ "=\"" + ObjectName + "\"";
			ManagementObject MgntObj = new ManagementObject(WmiPath);
			string [] Object = new string [TitleNum.Length];
			for(int i = 0;i < TitleNum.Length;i++)
			{
				string Property = strNetworkObject[TitleNum[i]];
				// IpAddress and TrapAddress are both taken from the single IpAddress property
				// array: the first element is the IP address and the rest, joined by commas, are
				// the trap addresses.
				if((TitleNum[i] == (int)NetworkObjectNum.IpAddress) || (TitleNum[i] == (int)NetworkObjectNum.TrapAddress))
				{
					string EnableAddr = "";
					string DisableAddr = "";
					string [] Addresses = MgntObj[strNetworkObject[(int)NetworkObjectNum.IpAddress]] as string [];
					if(Addresses.Length > 0)
					{
						EnableAddr = Addresses[0];
					}

					if(Addresses.Length > 1)
					{
						DisableAddr += Addresses[1];
						for(int j = 2;j < Addresses.Length;j++)
						{
							DisableAddr =  DisableAddr + "," + Addresses[j];
						}
					}

					if(TitleNum[i] == (int)NetworkObjectNum.IpAddress)
					{
						Object[i] = EnableAddr;
					}
					else
					{
						Object[i] = DisableAddr;
					}
				}
				else if(TitleNum[i] == (int)NetworkObjectNum.Ipv6Address)
				{
					string Ipv6Address = "";
					// All IPv6 addresses are joined with commas, with no leading comma; an empty
					// array yields "".
					string [] Ipv6Addresses = MgntObj[strNetworkObject[(int)NetworkObjectNum.Ipv6Address]] as string [];
					if (Ipv6Addresses.Length > 0)
					{
						Ipv6Address += Ipv6Addresses[0];
						for(int j = 1;j < Ipv6Addresses.Length;j++)
						{
							Ipv6Address = Ipv6Address + "," + Ipv6Addresses[j];
						}
					}
					
					Object[i] = Ipv6Address;
				}
				else
				{
					// Any other property is converted with ToString, so its WMI value must be
					// non-null.
					Object[i] = MgntObj[Property].ToString();
				}
			}
			return(Object);
		}
		
		/// <summary>
		/// Adds the children of the current network object to ChildList and returns true, or
		/// returns false and leaves the list untouched when there are none. Three WMI calls run in
		/// order: GetPathNames resolves ObjectName to path names, HasChildren checks the first
		/// path, and GetChildren fetches the child objects for that same path. Items are appended
		/// to the list; existing items are not cleared.
		/// </summary>
		public bool GetChildren(DropDownList ChildList)
			//ネットワークオブジェクトの下層オブジェクトの
			//情報を取得する。
		{
			string strWmiMethod = "GetPathNames";
			string strParameterName_1 = strObjectName;
			string strPropertyName_1 = "PathNames";
			UseWMIMethod Method1 = new UseWMIMethod(NetworkObjectPath,strWmiMethod);
			Method1.InParams[strParameterName_1] = ObjectName;
			Method1.UseMethod();
			string [] PathName = Method1.OutParams.GetPropertyValue(strPropertyName_1) as string [];
			
			strWmiMethod = "HasChildren";
			strParameterName_1 = "PathName";
			strPropertyName_1 = "ReturnValue";
			UseWMIMethod Method2 = new UseWMIMethod(NetworkObjectPath,strWmiMethod);
			Method2.InParams[strParameterName_1] = PathName[0];
			Method2.UseMethod();
			bool HasChild = (bool)Method2.OutParams.GetPropertyValue(strPropertyName_1);
			if(HasChild == true)
			{
				strWmiMethod = "GetChildren";
				strParameterName_1 = "PathName";
				strPropertyName_1 = "Objects";
				UseWMIMethod Method3 = new UseWMIMethod(NetworkObjectPath,strWmiMethod);
				Method3.InParams[strParameterName_1] = PathName[0];
				Method3.UseMethod();
				ManagementBaseObject [] ChildObjects
					= Method3.OutParams.GetPropertyValue(strPropertyName_1) as ManagementBaseObject [];
				// Only the first child's ObjectType picks the header item: 7 (StackObject) gives
				// the stack entry, 5 (PortObject) the port entry, and any other value the
				// device-from-port entry.
				int ObjectType = Convert.ToInt32(ChildObjects[0].GetPropertyValue("ObjectType"));
				ResourceManager Rm = new ResourceManager("GetSetLib.ChildType",
													System.Reflection.Assembly.GetExecutingAssembly());
				ListItem AddTypeItem = new ListItem();
				if(ObjectType == StackObject)
				{
					AddTypeItem.Text = Rm.GetString(strStack);
					AddTypeItem.Value = strStack;
				}
				else if(ObjectType == PortObject)
				{
					AddTypeItem.Text = Rm.GetString(strPort);
					AddTypeItem.Value = strPort;
				}
				else
				{
					AddTypeItem.Text = Rm.GetString(strDeviceFromPort);
					AddTypeItem.Value = strDeviceFromPort;
				}
				ChildList.Items.Add(AddTypeItem);

				// One list item per child: the visible text is DisplayName and the value is the
				// property named by strObjectName.
				foreach(ManagementBaseObject ChildObject in ChildObjects)
				{
					ListItem ListElement = new ListItem();
					ListElement.Text = ChildObject.GetPropertyValue("DisplayName").ToString();
					ListElement.Value = ChildObject.GetPropertyValue(strObjectName).ToString();
					ChildList.Items.Add(ListElement);
				}
				return(true);
			}
			return(false);
		}

		/// <summary>
		/// Reads the action filter whose Identifier equals the converted ObjectName and returns one
		/// string per TitleNum entry.
		/// </summary>
		public string[] GetActionFilter()
			//アクションフィルタの情報を取得する。
		{
			ObjectName = ConvertParameters(ObjectName);
			string WmiPath = ActionFilterPath + ".Identifier=\""
					+ ObjectName + "\"";
			ManagementObject MgntObj = new ManagementObject(WmiPath);
			string [] ActionFilter = new string [TitleNum.Length];
			for(int i = 0;i < TitleNum.Length;i++)
			{
				string Property = strActionFilter[TitleNum[i]];
				if(TitleNum[i] == (int)ActionFilterNum.InternalName)
				{
					// The internal name is passed through itod before being returned.
					ActionFilter[i] = itod(MgntObj[Property].ToString());
				}
				else if(TitleNum[i] == (int)ActionFilterNum.LogSubType)
				{
					// If bit 512 of Availables is set, TrapName is shown in place of LogSubType.
					// Example: 515 & 512 = 512, so TrapName is used; 3 & 512 = 0, so the
					// LogSubType property itself is used.
					int AllFlag = int.Parse(MgntObj[strActionFilter[(int)ActionFilterNum.Availables]].ToString());
					if((AllFlag & 512) != 0)
					{
						ActionFilter[i] = MgntObj[strActionFilter[(int)ActionFilterNum.TrapName]].ToString();
					}
					else
					{
						ActionFilter[i] = MgntObj[Property].ToString();
					}
				}
				else
				{
					ActionFilter[i] = MgntObj[Property].ToString();
				}
			}
			return(ActionFilter);
		}

		/// <summary>
		/// Reads SNMP parameters keyed by the ObjectName property and returns one string per
		/// TitleNum entry.
		/// </summary>
		public string[] GetSNMPParameter()
			//SNMPパラメータの情報を取得する。
		{
			ObjectName = ConvertParameters(ObjectName);
			string WmiPath = SNMPParameterPath + ".ObjectName=\""
					+ ObjectName + "\"";
			ManagementObject MgntObj = new ManagementObject(WmiPath);
			string [] SNMPParameter = new string [TitleNum.Length];
			for(int i = 0;i < TitleNum.Length;i++)
			{
				// The two SNMPv3 engine entries are returned as empty strings without being read
				// from WMI.
				if((TitleNum[i] == (int)NetworkObjectNum.SNMPv3EngineID)||(TitleNum[i] == (int)NetworkObjectNum.SNMPv3EngineBoots))
				{
					SNMPParameter[i] = "";
				}
				else
				{
					string Property = strSNMPParameter[TitleNum[i]];
					// A failed read does not abort the loop; that entry alone becomes
					// strJpUnknown.
					try
					{
						SNMPParameter[i] = MgntObj[Property].ToString();
					}
					catch
					{
						SNMPParameter[i] = strJpUnknown;
					}
				}
			}
			return(SNMPParameter);
		}

		/// <summary>
		/// Appends one two-cell row per TitleName entry, so NO and WriteFlag must be at least as
		/// long as TitleName. The left cell is a bold, bordered label. The right cell's form comes
		/// from WriteFlag[j]: Write gives borderless encoded text, ListBoxFlag gives a list box
		/// with one item per comma-separated part, and any other value gives bordered encoded text.
		/// </summary>
		public void MakeTable(string [] NO,string [] TitleName,int[] WriteFlag)
			//テーブルをつくる。
		{
			for(int j = 0;j < TitleName.Length;j++)
			{
				TableRow Row = new TableRow();
				for(int i = 0;i < 2;i++)
				{
					TableCell Cell = new TableCell();
					Cell.HorizontalAlign = HorizontalAlign.Center;
					if(i == 0)
					{
						Cell.BorderStyle = BorderStyle.Inset;
						Cell.BorderWidth = 1;
						Cell.Text = TitleName[j];
						Cell.Font.Bold = true;
					}
					else if(WriteFlag[j] == Write)
					{
						Cell.Text = HttpUtility.HtmlEncode(NO[j]);
					}
					else if (WriteFlag[j] == ListBoxFlag)
					{
						ListBox list = new ListBox();
						// Splits on every comma, so "a,b" yields two list items and "" yields one
						// empty item.
						string[] strArray = NO[j].Split(',');
						
						list.Width = Unit.Percentage(100);
						
						foreach (string str2 in strArray)
						{
							ListItem item2 = new ListItem();
							item2.Text = str2;
							list.Items.Add(item2);
						}
						Cell.Controls.Add(list);
					}
					else
					{
						Cell.BorderStyle = BorderStyle.Inset;
						Cell.BorderWidth = 1;
						if(NO[j] == "")
						{
							// An empty value becomes a line break so the bordered cell still
							// renders with height.
							Cell.Text = "<BR>";
						}
						else
						{
							Cell.Text = HttpUtility.HtmlEncode(NO[j]);
						}
					}
					Row.Cells.Add(Cell);
				}
				ObjectTable.Rows.Add(Row);
			}
		}

		/// <summary>
		/// Builds a fixed SNMP layout: row one spans two header columns. Row two is under the
		/// v1/v2c group header. Row three starts the v3 group header, which spans the middle rows.
		/// Near the end comes one row whose style depends on node, then a final row that spans two
		/// columns.
		/// </summary>
		public void MakeSNMPParameterTable(string [] NO,string [] TitleName,string node)
			//テーブルをつくる。
		{
			string SnmpV1v2c_Str = "snmpv1v2c";
			string SnmpV3_Str = "snmpv3";
			ResourceManager Rm = new ResourceManager("GetSetlib.SNMPParamTitle",
												System.Reflection.Assembly.GetExecutingAssembly());
			int Index = 0;
			TableRow Row_1 = new TableRow();
			TableHeaderCell Cell_1_1 = new TableHeaderCell();
			Cell_1_1.CssClass = strcsDetailTableCell;
			Cell_1_1.Width = Unit.Percentage(60);
			Cell_1_1.ColumnSpan = 2;
			Cell_1_1.Text = TitleName[Index];
			Row_1.Cells.Add(Cell_1_1);

			TableCell Cell_1_2 = new TableCell();
			Cell_1_2.CssClass = strcsDetailTableCell;
			Cell_1_2.Text = HttpUtility.HtmlEncode(NO[Index++]);
			Row_1.Cells.Add(Cell_1_2);
			ObjectTable.Rows.Add(Row_1);

			TableRow Row_2 = new TableRow();
			TableHeaderCell Cell_2_1 = new TableHeaderCell();
			Cell_2_1.CssClass = strcsDetailTableCell;
			Cell_2_1.Text = Rm.GetString(SnmpV1v2c_Str);
			Row_2.Cells.Add(Cell_2_1);

			TableHeaderCell Cell_2_2 = new TableHeaderCell();
			Cell_2_2.CssClass = strcsDetailTableCell;
			Cell_2_2.Text = TitleName[Index];
			Row_2.Cells.Add(Cell_2_2);

			TableCell Cell_2_3 = new TableCell();
			Cell_2_3.CssClass = strcsDetailTableCell;
			Cell_2_3.Text = HttpUtility.HtmlEncode(NO[Index++]);
			Row_2.Cells.Add(Cell_2_3);
			ObjectTable.Rows.Add(Row_2);

			TableRow Row_3 = new TableRow();
			TableHeaderCell Cell_3_1 = new TableHeaderCell();
			// At this point Index is 2, so the span is TitleName.Length - 3. Example: with 8
			// titles the span is 5, covering this row, the 3 loop rows and Row_4.
			Cell_3_1.RowSpan = TitleName.Length - (Index + 1);
			Cell_3_1.CssClass = strcsDetailTableCell;
			Cell_3_1.Text = Rm.GetString(SnmpV3_Str);
			Row_3.Cells.Add(Cell_3_1);

			TableHeaderCell Cell_3_2 = new TableHeaderCell();
			Cell_3_2.CssClass = strcsDetailTableCell;
			Cell_3_2.Text = TitleName[Index];
			Row_3.Cells.Add(Cell_3_2);

			TableCell Cell_3_3 = new TableCell();
			Cell_3_3.CssClass = strcsDetailTableCell;
			Cell_3_3.Text = HttpUtility.HtmlEncode(NO[Index++]);
			Row_3.Cells.Add(Cell_3_3);
			ObjectTable.Rows.Add(Row_3);

			// The bound uses TitleNum, not TitleName, so both must have the same length for Row_4
			// and Row_5 to land on the last two entries; with 8 entries the loop covers indexes 3
			// to 5.
			for(int i = Index; i < TitleNum.Length -2 ;i++)
			{
				TableRow Row = new TableRow();
				for(int j = 0;j < 2;j++)
				{
					if(j == 0)
					{
						TableHeaderCell Cell = new TableHeaderCell();
						Cell.CssClass = strcsDetailTableCell;
						Cell.Text = TitleName[i];
						Row.Cells.Add(Cell);
						
					}
					else
					{
						TableCell Cell = new TableCell();
						Cell.CssClass = strcsDetailTableCell;
						Cell.Text = HttpUtility.HtmlEncode(NO[i]);
						Row.Cells.Add(Cell);
					}
				}
				ObjectTable.Rows.Add(Row);
				Index++;
			}

			bool NotAvailableFlag;
			// A subnet node gets the strcsNotAvailable style on this row; every other node gets
			// the normal cell style.
			if(node == strSubnet)
			{
				NotAvailableFlag = false;
			}
			else
			{
				NotAvailableFlag = true;
			}

			TableRow Row_4 = new TableRow();
			TableHeaderCell Cell_4_1 = new TableHeaderCell();
			TableCell Cell_4_2 = new TableCell();
			
			if(NotAvailableFlag)
			{
				Cell_4_1.CssClass = strcsDetailTableCell;
				Cell_4_2.CssClass = strcsDetailTableCell;
			}
			else
			{
				Cell_4_1.CssClass = strcsNotAvailable;
				Cell_4_2.CssClass = strcsNotAvailable;
			}
			
			Cell_4_1.Text = TitleName[Index];
			Row_4.Cells.Add(Cell_4_1);

			Cell_4_2.Text = HttpUtility.HtmlEncode(NO[Index++]);
			Row_4.Cells.Add(Cell_4_2);
			ObjectTable.Rows.Add(Row_4);

			TableRow Row_5 = new TableRow();
			TableHeaderCell Cell_5_1 = new TableHeaderCell();
			Cell_5_1.ColumnSpan = 2;
			Cell_5_1.CssClass = strcsDetailTableCell;
			// Row_5 is outside the v3 row span, so its title spans two columns like the first row.
			Cell_5_1.Text = TitleName[Index];
			Row_5.Cells.Add(Cell_5_1);

			TableCell Cell_5_2 = new TableCell();
			Cell_5_2.CssClass = strcsDetailTableCell;
			Cell_5_2.Text = HttpUtility.HtmlEncode(NO[Index++]);
			Row_5.Cells.Add(Cell_5_2);
			ObjectTable.Rows.Add(Row_5);
		}

		/// <summary>
		/// Sets every property whose WriteFlag is Write to the matching NO value, naming it through
		/// TitleNum the same way GetNetworkObject does. Put then commits all changes in one call.
		/// Rows with any other flag are skipped.
		/// </summary>
		public void WriteProperty(string [] NO,int [] WriteFlag)
			//ネットワークオブジェクトに情報を書き込む
		{
			ObjectName = ConvertParameters(ObjectName);
			string Property;
			string WmiPath = NetworkObjectPath + "."
				+ strObjectName + "=\"" + ObjectName + "\"";
			ManagementObject MgntObj = new ManagementObject(WmiPath);
			for(int i = 0;i < WriteFlag.Length;i++)
			{
				if(WriteFlag[i] == Write)
				{
					Property = strNetworkObject[TitleNum[i]];
					MgntObj.SetPropertyValue(Property,NO[i]);
				}
			}
			MgntObj.Put();
		}
	}

	/// <summary>
	/// The constructor binds to the WMI class at path and fetches the parameter object for
	/// MethodName. Changing Method later does not fetch new InParams, and OutParams stays null
	/// until UseMethod runs.
	/// </summary>
	public class UseWMIMethod
	{
		protected ManagementClass mc;
		protected ManagementBaseObject inParams;
		protected ManagementBaseObject outParams;
		protected string MethodName;
		
		public UseWMIMethod(string path,string MethodName)
			//コンストラクタ
		{
			mc = new ManagementClass(path);
			this.MethodName = MethodName;
			inParams = mc.GetMethodParameters(this.MethodName);
		}

		public string Method
		{
			set
			{
				MethodName = value;
			}

			get
			{
				return(MethodName);
			}
		}

		public ManagementClass managementClass
		{
			set
			{
				mc = value;
			}

			get
			{
				return(mc);
			}
		}

		public ManagementBaseObject InParams
		{
			set
			{
				inParams = value;
			}

			get
			{
				return(inParams);
			}
		}

		public ManagementBaseObject OutParams
		{
			set
			{
				outParams = value;
			}

			get
			{
				return(outParams);
			}
		}
		
		public ManagementPath Path
		{
			set
			{
				mc.Path = value;
			}
			
			get
			{
				return(mc.Path);
			}
		}

		public void UseMethod()
			//WMIメソッドを呼び出す。
		{
			// The result replaces outParams, so each call overwrites the previous output.
			outParams = mc.InvokeMethod(MethodName,inParams,null);
		}
	}

	/// <summary>
	/// Holds a WMI scope, query and searcher; the two-argument constructor builds the searcher over
	/// that scope and query, while the parameterless one leaves all of them null.
	/// </summary>
	public class Connect
	{
		protected ManagementScope Scope;
		protected ObjectQuery Query;
		protected ManagementObjectSearcher Searcher;
		protected ManagementClass mc ;
		protected ManagementBaseObject inParam;

		public Connect() {}

		public Connect(string strscope, string strquery)
			//コンストラクタ
		{
			Scope = new ManagementScope(strscope);
			Query = new ObjectQuery(strquery);
			Searcher = new ManagementObjectSearcher(Scope,Query);
		}

		public ManagementObjectSearcher searcher
		{
			set
			{
				Searcher = value;
			}
			get
			{
				return(Searcher);
			}
		}

		public ManagementScope scope
		{
			set
			{
				Scope = value;
			}
			get
			{
				return(Scope);
			}
		}

		public ObjectQuery query
		{
			set
			{
				Query = value;
			}
			get
			{
				return(Query);
			}
		}
	}

	/// <summary>
	/// Enum-side members exchange two-dimensional string arrays, Detail-side members
	/// one-dimensional arrays; Object_Name matches the property DetailObject already exposes.
	/// </summary>
	public interface IBasicAction
		//インターフェイスIBasicAction
	{
		string[,] GetEnumObject();
	
		string [] GetDetailObject();
	
		void EnumLocalizer();
	
		void DetailLocalizer();
	
		void EnumTableMaker();
	
		void DetailTableMaker();

		void SetEnumDropDownList(DropDownList NumberList);
		
		string [] Detail_Data
		{
			set;
			get;
		}
		string [,] Enum_Data
		{
			set;
			get;
		}
		string Object_Name
		{
			set;
			get;
		}
		int enumShowNum
		{
			set;
			get;
		}
		int SelectNum
		{
			set;
			get;
		}
		int[] Write_List
		{
			set;
			get;
		}
	}

}
