/*
 * Reads network objects, child objects, action filters and log entries from WMI and renders them
 * as paged ASP.NET tables with links to detail pages. Each Get method flattens the chosen columns
 * of every kept object into one list and reshapes it into a row-by-column string grid. As it goes,
 * it refills parallel per-row lists (names, types, SNMP parameter names, engine IDs and boots)
 * that MakeTable and SetCell later read by row index, so a Get call must come before MakeTable on
 * the same instance. TitleNum, set during that call or through Title_Num, decides which column
 * index gets which renderer. ShowNum is the page size that SetDropDownList, GetLog and MakeTable
 * share.
 */
using System;
using System.Management; // for ManagementObject
using System.Web.UI.WebControls;  // for Table, TableRow, TableHeaderCell and TableCell classes
using System.Collections;
using System.Resources;

namespace WebOption
{
	public class EnumObject : ObjectInfo
	{
		/// <summary>
		/// Compared as a string with a log entry's subtype value in GetLog; on a match that row
		/// shows the trap name instead of the subtype.
		/// </summary>
		private const string enterpriseTrap = "38";
		protected Table ObjectTable;
		/// <summary>
		/// Subnet names that GetNetworkObject queries in array order, so rows from earlier subnets
		/// come first in the grid.
		/// </summary>
		protected string[] Subnet;
		protected int[] NodeTypeList;
		/// <summary>
		/// Column index lists into strNetworkObject: DeviceTitle for device rows, PortTitle for
		/// port rows, as GetChildren chooses them.
		/// </summary>
		protected int[] DeviceTitle;	
		protected int[] PortTitle;
		/// <summary>
		/// Active column list for the last grid built; MakeTable passes TitleNum[Col] to SetCell,
		/// so it must describe the same columns, in the same order, as the grid being rendered.
		/// </summary>
		protected int[] TitleNum;
		/// <summary>
		/// These six lists hold one entry per grid row, in grid row order, and are recreated at the
		/// start of each Get method; MakeTable and SetCell index them with the grid row number.
		/// </summary>
		protected ArrayList arrObjectName;
		protected ArrayList arrObjectType;
		protected ArrayList arrReadSNMPParameter;
		protected ArrayList arrWriteSNMPParameter;
		protected ArrayList arrEngineID;
		protected ArrayList arrEngineBoots;
		/// <summary>
		/// Case-insensitive substring filter on display names; an empty string keeps every object.
		/// </summary>
		protected string FindChar;		
		protected string ListType;
		/// <summary>
		/// The value IndexOf returns when the substring is absent.
		/// </summary>
		protected int NotFind = -1;
		/// <summary>
		/// Page size: the number of rows one dropdown option covers.
		/// </summary>
		protected int ShowNum;

		public EnumObject()
		{

		}

		/// <summary>
		/// Constructor for object listings; page size starts at DefaultShowNum.
		/// </summary>
		public EnumObject(Table EnumTable, int[] NodeTypeList, string[] Subnet, string FindChar, int[] DeviceTitle, int[] PortTitle, string ListType)
		{
			ObjectTable = EnumTable;
			this.NodeTypeList = NodeTypeList;
			this.Subnet = Subnet;
			this.FindChar = FindChar;
			this.DeviceTitle = DeviceTitle;
			this.PortTitle = PortTitle;
			this.ListType = ListType;
			ShowNum = DefaultShowNum; 
		}

		/// <summary>
		/// ShowNum stays 0 here, so Show_Num must be set before SetDropDownList, GetLog with a page
		/// number, or MakeTable with a nonzero Num, since those divide by it or cap a query with
		/// it.
		/// </summary>
		public EnumObject(Table EnumTable, string ListType, string FindChar)
		{
			ObjectTable = EnumTable;
			this.ListType = ListType;
			this.FindChar = FindChar;
		}

		public int[] NodeType_List
		{
			get
			{
				return NodeTypeList;
			}
			set
			{
				NodeTypeList = value;
			}
		}

		public string[] subnet
		{
			get
			{
				return Subnet;
			}
			set
			{
				Subnet = value;
			}
		}

		public int[] Title_Num
		{
			get
			{
				return TitleNum;
			}
			set
			{
				TitleNum = value;
			}
		}

		public string Find_Char
		{
			get
			{
				return FindChar;
			}
			set
			{
				FindChar = value;
			}
		}					

		public int Show_Num
		{
			get
			{
				return ShowNum;
			}
			set
			{	
				ShowNum = value;
			}
		}

		/// <summary>
		/// Resolves the object name to its path names with GetPathNames, then asks HasChildren
		/// about the first path and converts the returned value to bool; at least one path must
		/// come back.
		/// </summary>
		private bool IsChildren(string ObjectName)
		{
			string[] PathNames;

			UseWMIMethod wmiMethod;

			string methodName = "GetPathNames";
			string inParamName = strObjectName;
			string outParamName = "PathNames";

			wmiMethod = new UseWMIMethod(NetworkObjectPath, methodName);

			wmiMethod.InParams[inParamName] = ObjectName;
			wmiMethod.UseMethod();
			PathNames = wmiMethod.OutParams[outParamName] as string[];

			methodName = "HasChildren";
			inParamName = "PathName";
			outParamName = "ReturnValue";

			wmiMethod = new UseWMIMethod(NetworkObjectPath, methodName);

			wmiMethod.InParams[inParamName] = PathNames[0];
			wmiMethod.UseMethod();

			return Convert.ToBoolean(wmiMethod.OutParams[outParamName]);
		}

		/// <summary>
		/// Uses the same two-step lookup as IsChildren, but calls GetChildren and counts the
		/// returned objects. GetNetworkObject and GetChildren call it once per row for the
		/// DeviceNumber column, which costs two WMI calls per row.
		/// </summary>
		private int GetChildrenNum(string ObjectName)
		{
			string[] PathNames;
			ManagementBaseObject[] ChildrenObjects;

			UseWMIMethod wmiMethod;

			string methodName = "GetPathNames";
			string inParamName = strObjectName;
			string outParamName = "PathNames";

			wmiMethod = new UseWMIMethod(NetworkObjectPath, methodName);

			wmiMethod.InParams[inParamName] = ObjectName;
			wmiMethod.UseMethod();
			PathNames = wmiMethod.OutParams.GetPropertyValue(outParamName) as string[];

			methodName = "GetChildren";
			inParamName = "PathName";
			outParamName = "Objects";

			wmiMethod = new UseWMIMethod(NetworkObjectPath, methodName);

			wmiMethod.InParams[inParamName] = PathNames[0];
			wmiMethod.UseMethod();
			ChildrenObjects = wmiMethod.OutParams.GetPropertyValue(outParamName) as ManagementBaseObject[];

			return ChildrenObjects.Length;
		}

		/// <summary>
		/// Maps a node type to a display category. MAC, IP, SNMP and connector nodes are devices,
		/// and any type not matched falls through to port.
		/// </summary>
		private string CheckObjectType(int ObjectType)
		{
			if(ObjectType == (int)NodeType.MacNode || ObjectType == (int)NodeType.IpNode || ObjectType == (int)NodeType.SnmpNode || ObjectType == (int)NodeType.ConnectorNode)
			{
				return strDevice;
			}
			else if(ObjectType == (int)NodeType.StackObject)
			{
				return strStack;
			}
			else if(ObjectType == (int)NodeType.ChassisObject)
			{
				return strChassis;
			}
			else if(ObjectType == (int)NodeType.SlotObject)
			{
				return strSlot;
			}
			else
			{
				return strPort;
			}
		}

		/// <summary>
		/// Lists every device in each subnet that passes the name filter. It returns one grid row
		/// per device with the DeviceTitle columns and fills the parallel lists for MakeTable.
		/// </summary>
		public string[,] GetNetworkObject()
		{
			string methodName = "GetAllDevices";
			string subnetName = "SubnetName";
			string objectName = "DisplayName";
			string objectList = "Objects";
			string objectType = "ObjectType";
			int ListNum = 0;
			ManagementBaseObject[] NetworkObjects;
			ArrayList alObjectInfo = new ArrayList();
			arrObjectName = new ArrayList();
			arrObjectType = new ArrayList();
			arrReadSNMPParameter = new ArrayList();
			arrWriteSNMPParameter = new ArrayList();
			arrEngineID = new ArrayList();
			arrEngineBoots = new ArrayList();
			
			// One method object serves every subnet; only the SubnetName input changes before each
			// call.
			UseWMIMethod wmiMethod = new UseWMIMethod(SubnetPath, methodName); 
			TitleNum = DeviceTitle;

			for(int i = 0; i < Subnet.Length; i++)
			{
				wmiMethod.InParams[subnetName] = Subnet[i];
				wmiMethod.UseMethod();
				NetworkObjects = wmiMethod.OutParams.GetPropertyValue(objectList) as ManagementBaseObject[];
				for(int j = 0; j < NetworkObjects.Length; j++)
				{
					// A skipped object adds nothing to alObjectInfo or the parallel lists, which
					// keeps the two in step.
					if(FindChar != "")
					{
						string ObjectDisplayName = NetworkObjects[j].GetPropertyValue(objectName).ToString();
						if(ObjectDisplayName.ToLower().IndexOf(FindChar.ToLower()) == NotFind)
						{
							continue;
						}	
					}
					for(int k = 0; k < TitleNum.Length; k++)
					{
						string titleName = strNetworkObject[TitleNum[k]];		
						// Both columns read the IpAddress array. The first entry goes to the
						// IpAddress column, and the rest go to the TrapAddress column, each
						// followed by "<br>". Example: {"a","b","c"} gives "a" and "b<br>c<br>".
						// An empty array gives "" for both.
						if(TitleNum[k] == (int)NetworkObjectNum.IpAddress || TitleNum[k] == (int)NetworkObjectNum.TrapAddress)
						{
							string strIpAddress = "";
							string strIpAddress2 = "";		
							string[] strIP = NetworkObjects[j].GetPropertyValue(strNetworkObject[(int)NetworkObjectNum.IpAddress]) as string[];
							if(strIP.Length > 0)
							{
								strIpAddress = strIP[0];
								for(int m = 1; m < strIP.Length; m++)
								{
									strIpAddress2 = strIpAddress2 + strIP[m] + "<br>";
								}
							}
							if(TitleNum[k] == (int)NetworkObjectNum.IpAddress)
							{
								alObjectInfo.Add(strIpAddress);
							}
							else
							{
								alObjectInfo.Add(strIpAddress2);
							}
						}
						else
						{
							// Every IPv6 address is followed by "<br>", so the cell shows one per
							// line once EncodeCellText keeps the separators.
							if(titleName == strNetworkObject[(int)NetworkObjectNum.Ipv6Address])
							{
								string singleResult = "";								
								string[] result = NetworkObjects[j].GetPropertyValue(titleName) as string[];
								foreach(string aResult in result)
								{
									singleResult = singleResult + aResult + "<br>";
								}
								alObjectInfo.Add(singleResult);
							}
							else if(TitleNum[k] == (int)NetworkObjectNum.ReadSNMPParameterName || TitleNum[k] == (int)NetworkObjectNum.WriteSNMPParameterName) // snmpparam
							{
								string paramName = "";
								// Parameter names are looked up only for SNMP and connector nodes
								// that have a nonempty value; every other row gets an empty cell,
								// so the column count per row stays fixed.
								int ObjectType = (int)NetworkObjects[j].GetPropertyValue(strNetworkObject[(int)NetworkObjectNum.ObjectType]);
								if(ObjectType == (int)NodeType.SnmpNode || ObjectType == (int)NodeType.ConnectorNode)
								{
									string paramValue = NetworkObjects[j].GetPropertyValue(titleName).ToString();
									if(paramValue != "")
									{
										paramName = GetSNMPParameterName(paramValue);
									}
								}
								
								alObjectInfo.Add(paramName);
							}
							else if(TitleNum[k] == (int)NetworkObjectNum.DeviceNumber) // children
							{
								// 자식의 갯수를 return
								int NONum = GetChildrenNum(NetworkObjects[j].GetPropertyValue(strObjectName).ToString());
								// The count is added as a boxed int; the ToString call during
								// reshaping turns it into text.
								alObjectInfo.Add(NONum);
							}
							else
							{						
								alObjectInfo.Add(NetworkObjects[j].GetPropertyValue(titleName));
							}
						}
					}
					// The name is URL-encoded for use in query strings, and the SNMP parameter
					// names go through URLEncodeForJS because they end up inside a JavaScript
					// string in SetLinkCell.
					string aObjectName = NetworkObjects[j].GetPropertyValue(strObjectName).ToString();					
					aObjectName = Server.UrlEncode(aObjectName);
					arrObjectName.Add(aObjectName);

					string aReadParameterName = NetworkObjects[j].GetPropertyValue(strNetworkObject[(int)NetworkObjectNum.ReadSNMPParameterName]).ToString();					
					aReadParameterName = URLEncodeForJS(aReadParameterName);
					arrReadSNMPParameter.Add(aReadParameterName);

					string aWriteParameterName = NetworkObjects[j].GetPropertyValue(strNetworkObject[(int)NetworkObjectNum.WriteSNMPParameterName]).ToString();
					aWriteParameterName = URLEncodeForJS(aWriteParameterName); 
					arrWriteSNMPParameter.Add(aWriteParameterName);

					arrEngineID.Add(NetworkObjects[j].GetPropertyValue(strNetworkObject[(int)NetworkObjectNum.SNMPv3EngineID]));
					arrEngineBoots.Add(NetworkObjects[j].GetPropertyValue(strNetworkObject[(int)NetworkObjectNum.SNMPv3EngineBoots]));

					arrObjectType.Add(NetworkObjects[j].GetPropertyValue(objectType));	
					// Counts only the objects that passed the filter, which sets the row count of
					// the grid.
					ListNum++;
				}	
			}
			int cnt = TitleNum.Length;
			// alObjectInfo holds ListNum × cnt values, row by row. With 3 columns, row 1 column 0
			// is value 3.
			string[,] TotalList = new string[ListNum,cnt];
			
			int index = 0;
			for(int i = 0; i < ListNum; i++)
			{
				for(int j = 0; j < cnt; j++)
				{
					TotalList[i,j] = alObjectInfo[index++].ToString();
				}
			}

			return TotalList;
		}

		/// <summary>
		/// Lists the children of one object that pass the name filter. It chooses the column set
		/// from the first child's category and applies it to every child, then returns the grid and
		/// refills the parallel lists.
		/// </summary>
		public string[,] GetChildren(string ObjectName)
		{
			string[] PathNames;
			ManagementBaseObject[] ChildrenObjects;
			ArrayList NInfo = new ArrayList();
			arrObjectName = new ArrayList();
			arrObjectType = new ArrayList();
			arrReadSNMPParameter = new ArrayList();
			arrWriteSNMPParameter = new ArrayList();
			arrEngineID = new ArrayList();
			arrEngineBoots = new ArrayList();
			ResourceManager rmPortType = new ResourceManager("GetSetlib.PortType", typeof(DetailObject).Assembly);
			ResourceManager rmNetworkObject = new ResourceManager("GetSetlib.NetworkObjectType", typeof(DetailObject).Assembly);

			UseWMIMethod wmiMethod;

			// 부모 오브젝트의 풀 네임을 알아낸다.
			string methodName = "GetPathNames";
			string inParamName = strObjectName;
			string outParamName = "PathNames";

			wmiMethod = new UseWMIMethod(NetworkObjectPath, methodName);

			wmiMethod.InParams[inParamName] = ObjectName;
			wmiMethod.UseMethod();
			// PathNames[0] is taken as the parent's full path for the GetChildren call below.
			PathNames = wmiMethod.OutParams.GetPropertyValue(outParamName) as string[];

			methodName = "GetChildren";
			inParamName = "PathName";
			outParamName = "Objects";

			wmiMethod = new UseWMIMethod(NetworkObjectPath, methodName);

			wmiMethod.InParams[inParamName] = PathNames[0];
			wmiMethod.UseMethod();
			ChildrenObjects = wmiMethod.OutParams.GetPropertyValue(outParamName) as ManagementBaseObject[];

			// With no children the grid still gets the device column count, so it has a defined
			// width with zero rows.
			if(ChildrenObjects.Length != 0)
			{
				string objectType = strNetworkObject[(int)NetworkObjectNum.ObjectType];
			
				string result_type = CheckObjectType((int)ChildrenObjects[0].GetPropertyValue(objectType));
				if(result_type == strDevice)
				{
					TitleNum = DeviceTitle;
				}
				else if(result_type == strStack)
				{
					// Stack, chassis and slot children use fixed column lists from NetworkObject
					// rather than lists passed to the constructor.
					TitleNum = NetworkObject.DefaultStackTitleList;
				}
				else if(result_type == strChassis)
				{
					TitleNum = NetworkObject.DefaultChassisTitleList;
				}
				else if(result_type == strSlot)
				{
					TitleNum = NetworkObject.DefaultSlotTitleList;
				}
				else
				{
					TitleNum = PortTitle;
				}
			}
			else
			{
				TitleNum = DeviceTitle;
			}
						
			foreach(ManagementBaseObject aChildrenObject in ChildrenObjects)
			{
				if(FindChar != "")
				{
					string ObjectDisplayName = aChildrenObject[strNetworkObject[(int)NetworkObjectNum.DisplayName]] as string;
					if(ObjectDisplayName.ToLower().IndexOf(FindChar.ToLower()) == NotFind)
					{
						continue;
					}
				}
				for(int i = 0; i < TitleNum.Length; i++)
				{
					string titleName = "";
					// A negative column index is not looked up in strNetworkObject, so titleName
					// stays empty for it.
					if(TitleNum[i] >= 0)
					{
						titleName = strNetworkObject[TitleNum[i]];
					}					
					if(TitleNum[i] == (int)NetworkObjectNum.IpAddress || TitleNum[i] == (int)NetworkObjectNum.TrapAddress)
					{
						string strIpAddress = "";
						string strIpAddress2 = "";
						string[] strIP = aChildrenObject[strNetworkObject[(int)NetworkObjectNum.IpAddress]] as string[];
						if(strIP.Length > 0)
						{
							strIpAddress = strIP[0];
							for(int j = 1; j < strIP.Length; j++)
							{
								strIpAddress2 = strIpAddress2 + strIP[j] + "<br>";
							}			
						}
						if(TitleNum[i] == (int)NetworkObjectNum.IpAddress)
						{
							NInfo.Add(strIpAddress);
						}
						else
						{
							NInfo.Add(strIpAddress2);
						}
					}
					else if(TitleNum[i] == (int)NetworkObjectNum.Ipv6Address)
					{						
						string singleResult = "";
						string[] result = aChildrenObject[strNetworkObject[(int)NetworkObjectNum.Ipv6Address]] as string[];
						for(int j = 0; j < result.Length; j++)
						{
							singleResult = singleResult + result[j] + "<br>";
						}
						NInfo.Add(singleResult);
					}
					else if(TitleNum[i] == (int)NetworkObjectNum.PortType) // link type
					{
						// The link type column shows a localized name. Ports use their PortType
						// value as the key into the PortType resources, and other objects use
						// their ObjectType value as the key into the NetworkObjectType resources.
						int LinkType = (int)aChildrenObject[strNetworkObject[(int)NetworkObjectNum.ObjectType]];
						string resultName = "";
						if(LinkType == (int)NodeType.PortObject)
						{
							titleName = strNetworkObject[(int)NetworkObjectNum.PortType];
							resultName = rmPortType.GetString(aChildrenObject[titleName].ToString()); 
						}
						else
						{
							titleName = strNetworkObject[(int)NetworkObjectNum.ObjectType];
							resultName = rmNetworkObject.GetString(aChildrenObject[titleName].ToString());
						}
						NInfo.Add(resultName);
					}
					else if(TitleNum[i] == (int)NetworkObjectNum.DeviceNumber) // children
					{
						int ChildrenNum = GetChildrenNum(aChildrenObject.GetPropertyValue(strObjectName).ToString());
						NInfo.Add(ChildrenNum);
					}					
					else
					{
						NInfo.Add(aChildrenObject[titleName].ToString());
					}
				}
				arrObjectName.Add(Server.UrlEncode(aChildrenObject[strObjectName].ToString()));
				arrObjectType.Add(aChildrenObject[strNetworkObject[(int)NetworkObjectNum.ObjectType]]);
				arrReadSNMPParameter.Add(URLEncodeForJS(aChildrenObject[strNetworkObject[(int)NetworkObjectNum.ReadSNMPParameterName]].ToString()));
				arrWriteSNMPParameter.Add(URLEncodeForJS(aChildrenObject[strNetworkObject[(int)NetworkObjectNum.WriteSNMPParameterName]].ToString()));
				arrEngineID.Add(aChildrenObject[strNetworkObject[(int)NetworkObjectNum.SNMPv3EngineID]]);
				arrEngineBoots.Add(aChildrenObject[strNetworkObject[(int)NetworkObjectNum.SNMPv3EngineBoots]]);
			}
			int index = 0;
			// arrObjectType gains exactly one entry per kept child, so its count is the row count
			// that matches NInfo.Count / TitleNum.Length.
			string[,] TotalInfo = new string[arrObjectType.Count, TitleNum.Length];
			for(int i = 0; i < arrObjectType.Count; i++)
			{
				for(int j = 0; j < TitleNum.Length; j++)
				{
					TotalInfo[i,j] = NInfo[index++].ToString();
				}
			}
			return TotalInfo;
		}
		
		/// <summary>
		/// Lists every ActionFilter instance whose converted internal name passes the filter.
		/// TitleNum is not set here, so it must be assigned through Title_Num with ActionFilterNum
		/// indexes first.
		/// </summary>
		public string[,] GetActionFilter()
		{
			string ActionFilterQuery = "SELECT * FROM ActionFilter";
			string filterName = "Identifier";

			ArrayList alObjectInfo = new ArrayList();
			arrObjectName = new ArrayList();

			Connect conn = new Connect(WMINameSpace, ActionFilterQuery);

			foreach(ManagementObject aFilter in conn.searcher.Get())
			{
				// 검색할 필터가 있는지 점검				
				string FilterName = itod(aFilter["InternalName"].ToString());
				if(FindChar != "")
				{
					if(FilterName.ToLower().IndexOf(FindChar.ToLower()) == NotFind)
					{
						continue;
					}
				}			

				for(int i = 0; i < TitleNum.Length; i++)
				{
					string filterTitle = strActionFilter[TitleNum[i]];
					if(TitleNum[i] == (int)ActionFilterNum.InternalName) // name
					{
						alObjectInfo.Add(FilterName);
					}
					else if(TitleNum[i] == (int)ActionFilterNum.LogSubType) // sense
					{
						int FilterFlags = int.Parse(aFilter[strActionFilter[(int)ActionFilterNum.Availables]].ToString());						
						// When this bit of Availables is set, the sense column shows the TrapName
						// value instead of the subtype.
						if((FilterFlags & 0x200) != 0) // PortSenseSource
						{
							alObjectInfo.Add(aFilter[strActionFilter[(int)ActionFilterNum.TrapName]].ToString()); // PortSenseSource
						}
						else
						{
							alObjectInfo.Add(aFilter[filterTitle].ToString());
						}			
					}
					else
					{
						alObjectInfo.Add(aFilter[filterTitle].ToString());
					}
				}
				// The Identifier, not the display name, is what MakeTable puts in the detail link
				// for each row.
				arrObjectName.Add(aFilter[filterName].ToString());
			}
			int index = 0;
			int cnt = TitleNum.Length;
			// Rows are rebuilt by dividing the value count by the column count.
			int FilterNum = alObjectInfo.Count / cnt;
			string[,] totalFilter = new string[FilterNum, cnt];
			for(int i = 0; i < FilterNum; i++)
			{
				for(int j = 0; j < cnt; j++)
				{
					totalFilter[i,j] = alObjectInfo[index++].ToString();
				}
			}
			return totalFilter;
		}

		/// <summary>
		/// Fetches one page of log entries through a WMI query on LogObject, passing a nested
		/// SQL-like query as the QueryString context value. SelectedNum is the index of the last
		/// entry on the page (0 for all), and ObjectTypeNum, when positive, filters by LogType.
		/// </summary>
		public string[,] GetLog(int SelectedNum, int ObjectTypeNum)
		{
			string strTopNum = "";
			// get event log for page
			if(SelectedNum > 0)
			{
				strTopNum = " TOP " + SelectedNum;
			}
			string SelectedTypeNum = "";
			if(ObjectTypeNum > 0)
			{
				SelectedTypeNum = " WHERE SwimLog.LogType = " + ObjectTypeNum;
			}
			// The inner query takes the oldest SelectedNum entries by LogID. Example: SelectedNum
			// 120 keeps entries 1 to 120.
			string sqlDesc = "SELECT" +  strTopNum + " * FROM SwimLog" + SelectedTypeNum + " ORDER BY SwimLog.LogID ASC"; 
			strTopNum = ""; 
			if(SelectedNum > 0)
			{
				int NumLimit;
				// The page is the smaller of SelectedNum and ShowNum. With SelectedNum 30 and
				// ShowNum 50, it is TOP 30.
				if(SelectedNum < ShowNum)
				{
					NumLimit = SelectedNum;
				}
				else
				{
					NumLimit = ShowNum;
				}
				strTopNum = " TOP " + NumLimit;
			}
			// The middle query keeps the last NumLimit of those entries by sorting descending, and
			// the outer query restores ascending order. With SelectedNum 120 and ShowNum 50, it
			// returns entries 71 to 120 oldest first.
			string sqlAsc = "SELECT" +  strTopNum + " * FROM (" + sqlDesc + ") ORDER BY SwimLog.LogID DESC";
			string sqlLimit = "SELECT * FROM (" + sqlAsc + ") ORDER BY SwimLog.LogID ASC";
			ManagementNamedValueCollection args = new ManagementNamedValueCollection();
			args.Add("QueryString", sqlLimit);

			EnumerationOptions options = new EnumerationOptions();
			options.Context = args;

			ManagementScope scope = new ManagementScope(WMINameSpace);
			ObjectQuery query = new ObjectQuery("SELECT * FROM LogObject");
			ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query, options);

			ArrayList LogArray = new ArrayList();
			ManagementObjectCollection results = searcher.Get();
			foreach(ManagementObject result in results)
			{
				for(int i = 0; i < LogObject.LogTitle.Length; i++)
				{
					// For the subtype column, a value equal to enterpriseTrap is replaced by the
					// entry's trap name.
					if(LogObject.LogTitle[i] == (int)LogObjectNum.LogSubType) // trap oid?
					{
						string trapType = result[strLogObject[LogObject.LogTitle[i]]].ToString();
						if(trapType != enterpriseTrap)
						{
							LogArray.Add(result[strLogObject[LogObject.LogTitle[i]]]);
						}
						else
						{
							LogArray.Add(result[strLogObject[(int)LogObjectNum.TrapName]]);
						}
					}
					else
					{
						LogArray.Add(result[strLogObject[LogObject.LogTitle[i]]]);
					}
				}
			}
			results.Dispose();
			searcher.Dispose();
			int index = 0;
			int cnt = TitleNum.Length;
			// The grid width comes from TitleNum.Length, so TitleNum must be set before this call.
			int LogNum = LogArray.Count / cnt;
			string[,] strLog = new string[LogNum,cnt];
			for(int i = 0; i < LogNum; i++)
			{
				for(int j = 0; j < cnt; j++)
				{
					strLog[i,j] = LogArray[index++].ToString();
				}
			}
			return strLog;
		}

		/// <summary>
		/// Fills the page dropdown. Each option's value is the index of the last row on that page,
		/// and "All" has the value 0. Example with 120 objects and ShowNum 50: three pages.
		/// </summary>
		public void SetDropDownList(DropDownList NumberList, int NONum)
		{
			// Object 개수에 따라 DropDownList 채움
			// 모든 개수가 ShowNum보다 작다면(or 같다면) DropDownList 추가 안 함
			// ListNum은 DropDownList에 추가될 옵션의 개수
			ListItem listItem;			
			if(NONum == 0)
			{
				listItem = new ListItem();
				listItem.Text = "0";
				listItem.Value = "0";
				NumberList.Items.Add(listItem);
			}
			else
			{
				// Ceiling division: 120 / 50 is 2, and the remainder of 20 adds one, giving 3.
				int ListNum = NONum / ShowNum; 				
				if(NONum % ShowNum != 0)
				{
					ListNum += 1;
				}

				listItem = new ListItem();
				listItem.Text = "All"; 
				listItem.Value = "0";
				NumberList.Items.Add(listItem);

				int firstIndex = 0;
				int lastIndex = 0;
				// Log pages put the short page first. With 120 entries, the remainder of 20 gives
				// "1 - 20", "21 - 70" and "71 - 120", matching how GetLog counts SelectedNum.
				if(ListType == strLog)
				{
					if(NONum % ShowNum != 0)
					{
						lastIndex = NONum % ShowNum;
					}
					else
					{
						lastIndex = ShowNum;
					}
					for(int i = 0; i < ListNum; i++)
					{	
						listItem = new ListItem();
						int Index = i * ShowNum + lastIndex;
						listItem.Text = Convert.ToString(firstIndex + 1) + " - " + Index.ToString();
						listItem.Value = Index.ToString();
						NumberList.Items.Add(listItem);
						firstIndex = Index;
					}
				}
				else
				{
					// Other lists put the short page last: "1 - 50", "51 - 100", then the final
					// item "101 - 120".
					for(int i = 1; i < ListNum; i++)
					{						
						listItem = new ListItem();
						int Index = i * ShowNum;
						listItem.Text = Convert.ToString(firstIndex + 1) + " - " + Index.ToString();
						listItem.Value = Index.ToString();
						NumberList.Items.Add(listItem);
						firstIndex = Index;
					}
					listItem = new ListItem();
					listItem.Text = Convert.ToString(firstIndex + 1) + " - " + NONum.ToString();
					listItem.Value = NONum.ToString();
					NumberList.Items.Add(listItem);
				}
			}
		}

		/// <summary>
		/// Renders rows Num - ListNum through Num - 1 of the full grid, where Num is a dropdown
		/// value. NOList must therefore hold every row, not just one page, and the parallel lists
		/// are indexed with the same Row.
		/// </summary>
		public void MakeTable(string[,] NOList, string[] TitleName, int Num)
		{			
			int ResultNum = NOList.Length / TitleName.Length;
			TableRow trTitle = new TableRow();
			trTitle.CssClass = "csTableTitle";
			// A copy of the header row is added after the data rows, so titles show at both top
			// and bottom.
			TableRow trTitle2 = new TableRow();
			trTitle2.CssClass = "csTableTitle";
			TableHeaderCell thTitle = new TableHeaderCell();
			TableHeaderCell thTitle2 = new TableHeaderCell();
			thTitle.Text = "No";
			thTitle2.Text = "No";
			trTitle.Cells.Add(thTitle);
			trTitle2.Cells.Add(thTitle2);
			for(int Col = 0; Col < TitleName.Length; Col++)
			{
				TableHeaderCell thTitle3 = new TableHeaderCell();
				TableHeaderCell thTitle4 = new TableHeaderCell();
				thTitle3.Text = TitleName[Col];
				thTitle4.Text = TitleName[Col];
				trTitle.Cells.Add(thTitle3); 
				trTitle2.Cells.Add(thTitle4);
			}
			ObjectTable.Rows.Add(trTitle);

			int ListNum;
			// Num 0 means all rows. Otherwise the page ends at Num and holds Num % ShowNum rows,
			// or a full ShowNum. Num 120 with ShowNum 50 shows rows 100 to 119, and Num 100 shows
			// rows 50 to 99.
			if(Num == 0)
			{
				if(ResultNum == 0)
				{
					ListNum = 0;
				}
				else
				{
					Num = ListNum = ResultNum;
				}
			}
			else
			{
				if(Num % ShowNum == 0)
				{
					ListNum = ShowNum; 
				}
				else 
				{
					ListNum = Num % ShowNum;
				}
			}
			for(int Row = Num - ListNum; Row < Num; Row++)
			{
				TableRow tr = new TableRow();
				if(Row % 2 == 0)
				{
					tr.CssClass = "csTableLineOdd";
				}
				else
				{
					tr.CssClass = "csTableLineEven";
				}				
				TableCell tcNo = new TableCell();
				tcNo.Text = Convert.ToString(Row+1);
				tcNo.Font.Bold = true;
				tcNo.HorizontalAlign = HorizontalAlign.Center;
				tr.Cells.Add(tcNo);

				// In parent and child device lists, only container-like types get a link in the
				// first column, and the link opens the child listing for that object in a new
				// window; other types show plain text.
				if(ListType == strParentDevice || ListType == strChildDevice)
				{
					if((int)arrObjectType[Row] == (int)NodeType.PortObject || (int)arrObjectType[Row] == (int)NodeType.ConnectorNode || (int)arrObjectType[Row] == (int)NodeType.StackObject
						|| (int)arrObjectType[Row] == (int)NodeType.ChassisObject || (int)arrObjectType[Row] == (int)NodeType.SlotObject)
					{
						TableCell tcLink1 = new TableCell();
						HyperLink hprLink = new HyperLink();
						hprLink.Text = EncodeCellText(NOList[Row,0]);
						string href = FrameNOEnumURL + "?" + strListType + "=" + strChildDevice;
						href = href + "&" + strObjectName + "=" + Server.UrlEncode(arrObjectName[Row].ToString());
						hprLink.NavigateUrl = href;
						hprLink.Target = "_blank";
						tcLink1.Controls.Add(hprLink);
						tr.Cells.Add(tcLink1);
					}
					else
					{
						TableCell tcLink1 = new TableCell();
						tcLink1.Text = EncodeCellText(NOList[Row,0]); 				
						tr.Cells.Add(tcLink1);
					}
				}
				else
				{
					TableCell tcLink2 = new TableCell();
					HyperLink hprLink = new HyperLink();
					hprLink.Text = EncodeCellText(NOList[Row,0]);
					// Every other list type links the first column to the detail form through a
					// WindowOpen script call.
					string href = "JavaScript:WindowOpen('" + DetailObjectFormURL + "?" + strObjectName + "=" + arrObjectName[Row].ToString() + "&" + strListType + "=" + ListType + "')";
					hprLink.NavigateUrl = href;
					tcLink2.Controls.Add(hprLink);
					tr.Cells.Add(tcLink2);
				}

				// Column 0 was handled above, so SetCell starts at column 1 and receives
				// TitleNum[Col] to choose how the cell is rendered.
				for(int Col = 1; Col < TitleName.Length; Col++)
				{
					TableCell tdInfo = new TableCell();					
					SetCell(tdInfo, NOList[Row,Col], TitleNum[Col], Row);
					tr.Cells.Add(tdInfo);
				}
				ObjectTable.Rows.Add(tr);
			}
			ObjectTable.Rows.Add(trTitle2);			
		}

		/// <summary>
		/// The SNMP parameter columns become links built from the row's encoded parameter name and
		/// engine values, showing the resolved name as text; any other column is encoded text.
		/// </summary>
		private void SetCell(TableCell cell, string displayName, int nTitle, int index)
		{
			if(nTitle == (int)NetworkObjectNum.ReadSNMPParameterName)
			{
				SetLinkCell(cell, arrReadSNMPParameter[index].ToString(), displayName, arrEngineID[index].ToString(), arrEngineBoots[index].ToString(), strSNMPParam, strDevice);
			}
			else if(nTitle == (int)NetworkObjectNum.WriteSNMPParameterName)
			{
				SetLinkCell(cell, arrWriteSNMPParameter[index].ToString(), displayName, arrEngineID[index].ToString(), arrEngineBoots[index].ToString(), strSNMPParam, strDevice);
			}
			else
			{
				cell.Text = EncodeCellText(displayName);
			}
		}

		/// <summary>
		/// Splits on the "&lt;br&gt;" separators the Get methods insert, HTML-encodes each piece
		/// and rejoins them, so the separators still break lines while the values show as literal
		/// text. Example: "a&lt;b&lt;br&gt;c" becomes "a&amp;lt;b&lt;br&gt;c".
		/// </summary>
		private string EncodeCellText(string text)
		{
			string[] parts = text.Split(new string[] { "<br>" }, StringSplitOptions.None);
			for(int i = 0; i < parts.Length; i++)
			{
				parts[i] = Server.HtmlEncode(parts[i]);
			}
			return string.Join("<br>", parts);
		}

		private void SetLinkCell(TableCell cell, string ObjectName, string DisplayName, string Type)
		{
			HyperLink hprLink = new HyperLink();
			hprLink.Text = EncodeCellText(DisplayName);
			string href = "JavaScript:WindowOpen('" + DetailObjectFormURL + "?" + strObjectName + "=" + Server.UrlEncode(ObjectName) + "&" + strListType + "=" + Type + "')";
			hprLink.NavigateUrl = href;
			cell.Controls.Add(hprLink);
		}
		
		/// <summary>
		/// Like the shorter overload, but the detail link also carries the engine ID, engine boots
		/// and the node category.
		/// </summary>
		private void SetLinkCell(TableCell cell, string ObjectName, string DisplayName, string EngineID, string EngineBoots, string Type, string node) 
		{
			HyperLink hprLink = new HyperLink();
			hprLink.Text = EncodeCellText(DisplayName);
			string href = "JavaScript:WindowOpen('" + DetailObjectFormURL + "?" + strObjectName + "=" + Server.UrlEncode(ObjectName) + "&" + strEngineID + "=" + EngineID + "&" + strEngineBoots + "=" + EngineBoots + "&" + strListType + "=" + Type + "&" + strNode + "=" + node + "')";
			hprLink.NavigateUrl = href;
			cell.Controls.Add(hprLink);
		}

		/// <summary>
		/// Renders one page of log rows as returned by GetLog, numbering them so the last row gets
		/// Num. With Num 120 and 50 rows, the numbers run 71 to 120. Num 0 with data numbers them
		/// from 1.
		/// </summary>
		public void MakeLogTable(string[,] NOList, string[] TitleName, int Num)
		{			
			int ResultNum = NOList.Length / TitleName.Length;
			if(Num == 0 && NOList.Length != 0)
			{
				Num = ResultNum;
			}
			TableRow trTitle = new TableRow();
			trTitle.CssClass = "csTableTitle";
			TableRow trTitle2 = new TableRow();
			trTitle2.CssClass = "csTableTitle";
			TableHeaderCell thTitle = new TableHeaderCell();
			TableHeaderCell thTitle2 = new TableHeaderCell();
			thTitle.Text = "No";
			thTitle2.Text = "No";
			trTitle.Cells.Add(thTitle);
			trTitle2.Cells.Add(thTitle2);
			for(int Col = 0; Col < TitleName.Length; Col++)
			{
				TableHeaderCell thTitle3 = new TableHeaderCell();
				TableHeaderCell thTitle4 = new TableHeaderCell();
				thTitle3.Text = TitleName[Col];
				thTitle4.Text = TitleName[Col];
				trTitle.Cells.Add(thTitle3); 
				trTitle2.Cells.Add(thTitle4);
			}
			ObjectTable.Rows.Add(trTitle);

			for(int Row = 0; Row < ResultNum; Row++)
			{
				TableRow tr = new TableRow();
				if(Row % 2 == 0)
				{
					tr.CssClass = "csTableLineOdd";
				}
				else
				{
					tr.CssClass = "csTableLineEven";
				}			
				TableCell tcNo = new TableCell();
				tcNo.Text = Convert.ToString(Num - ResultNum + Row + 1);
				tcNo.Font.Bold = true;
				tcNo.HorizontalAlign = HorizontalAlign.Center;
				tr.Cells.Add(tcNo);
				
				for(int Col = 0; Col < TitleName.Length; Col++)
				{												
					TableCell tcInfo = new TableCell();
					// Log cells are HTML-encoded as a whole, with no "<br>" splitting, unlike
					// EncodeCellText.
					tcInfo.Text = Server.HtmlEncode(NOList[Row,Col]);
					tr.Cells.Add(tcInfo);
				}
				ObjectTable.Rows.Add(tr);
			}
			ObjectTable.Rows.Add(trTitle2);			
		}
	}    
}
