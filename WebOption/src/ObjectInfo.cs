/*
 *
 *	ObjectInfoページ
 *	ObjectInfoドキュメント
 *
 *	ファイル名		:	ObjectInfo.cs
 *	ファイル概要	:	Networkobjectの情報を取得するクラスのページ
 *	更新日			:	2005.12.12
 *
 */

using System;
using System.Collections;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Management;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace WebOption
{

	/// <summary>
	/// Base page for the object pages below. It holds the WMI class paths, page addresses and
	/// session keys, and the tables that turn column numbers into WMI property names. It also has
	/// the WMI lookups and string helpers that NetworkObject and ActionFilter inherit.
	/// </summary>
	public class ObjectInfo : System.Web.UI.Page
	{
		
		#region 定数宣言部
		#region 各種パス定義

		/// <summary>
		/// Namespace that IsSubnetName passes as the search scope for its Subnet query.
		/// </summary>
		protected const string WMINameSpace = "\\\\.\\root\\FenneVel\\SwimManager";

		/// <summary>
		/// Each class path has the form namespace:Class. Code here appends ".Key=\"value\"" to it
		/// to make a full object path for ManagementObject, as in itod and GetSNMPParameterName.
		/// </summary>
		protected const string SubnetPath = "\\\\.\\root\\FenneVel\\SwimManager:Subnet";
		protected const string NetworkObjectPath = "\\\\.\\root\\FenneVel\\SwimManager:NetworkObject";
		protected const string TaskObjectPath = "\\\\.\\root\\FenneVel\\SwimManager:TaskObject";
		protected const string ActionFilterPath = "\\\\.\\root\\FenneVel\\SwimManager:ActionFilter";
		protected const string ActionCommandPath = "\\\\.\\root\\FenneVel\\SwimManager:ActionCommand";
		protected const string LogObjectPath = "\\\\.\\root\\FenneVel\\SwimManager:LogObject";
		protected const string SubtypeInfoPath = "\\\\.\\root\\FenneVel\\SwimManager:SubtypeInfo";
        protected const string SNMPParameterPath = "\\\\.\\root\\FenneVel\\SwimManager:SNMPParameter";

		/// <summary>
		/// Relative .aspx addresses, resolved against the folder of the page being served.
		/// </summary>
		protected const string ChoiceActionFilterURL = "./ChoiceActionFilter.aspx";
		protected const string ChoiceNetworkObjectURL = "./ChoiceNetworkObject.aspx";
		protected const string FrameNOEnumURL = "./FrameNOEnum.aspx";
		protected const string EnumObjectFormURL = "./EnumObjectForm.aspx";
		protected const string DetailObjectFormURL = "./DetailObjectForm.aspx";
		protected const string ErrorFormURL = "./ErrorForm.aspx";
		protected const string ConfigureURL = "./Configure.aspx";
        protected const string DeviceQueryURL = "./DeviceQuery.aspx";

		/// <summary>
		/// Keys under which per-user settings are kept in Session state.
		/// </summary>
		protected const string Session_Subnet = "Session_SubnetPoll";
		protected const string Session_Vlan = "Session_VlanPoll";
		protected const string Session_DevicePort = "Session_DevicePortPoll";
		protected const string Session_EventFilter = "Session_EventFilterPoll";
		protected const string Session_Task = "Session_TaskPoll";
		protected const string Session_Log = "Session_LogPoll";
		protected const string Session_ScriptTimeOut = "Session_ScriptTimeOut";
		protected const string Session_LogType = "Session_LogType";
		protected const string Session_LogNum = "Session_LogNum";
		protected const string Session_InterfaceVersion = "Session_InterfaceVersion";

		#endregion

		#region 定数

		//1ページの表示数デフォルト値
		protected int DefaultShowNum = 20;

		//不明表示用
		protected string strUnknown = "unknown";
		protected string strJpUnknown = "不明";

		//レジストリキー
		protected string RegSwimManager = @"SOFTWARE\FenneVel\SwimManager";

		#region 文字列系の定数定義

		protected string strReferenceCharacter = "ReferenceCharacter";

		protected string strSubnet = "Subnet";
		/// <summary>
		/// Key property of the NetworkObject and SNMPParameter classes. itod and
		/// GetSNMPParameterName build object paths from it, and itod also uses it as the isExist
		/// input parameter name.
		/// </summary>
		protected string strObjectName = "ObjectName";

		protected string strNodeType = "nodetype";

		protected string strListType = "listtype";

		/// <summary>
		/// NetworkObject.GetEnumObject compares ListType with this value to choose between a full
		/// device list and a child list.
		/// </summary>
		protected string strParentDevice = "ParentDevice";
		protected string strChildDevice = "ChildDevice";

		protected string strDeviceTitle = "devicetitle";
		protected string strPortTitle = "porttitle";
		protected string strAFTitle = "aftitle";
		protected string strLogTitle = "LogTitle";

		protected string strDeviceFromPort = "DeviceFromPort";

		/// <summary>
		/// The NetworkObject detail constructor compares ListType with Device and Port to pick its
		/// column set. Any other value, including Stack, Chassis and Slot, gets the stack columns.
		/// </summary>
		protected string strDevice = "Device";
		protected string strPort = "Port";
		protected string strStack = "Stack";
		protected string strChassis = "Chassis";
		protected string strSlot = "Slot";
		protected string strAF = "ActionFilter";
		protected string strLog = "Log";
		protected string strSNMPParam = "SNMPParameter";

		protected string strEngineID = "EngineID";
		protected string strEngineBoots = "EngineBoots";


		protected string strNode = "node";

		protected string strcsDetailTableCell = "csDetailTableCell";
		protected string strcsNotAvailable = "csDetailTableNotAvailable";

		#endregion

		#region Objectのプロパティ

		/// <summary>
		/// Numbering starts at 1, so the value 0 is not a member.
		/// </summary>
		public enum NodeType
		{
			MacNode			= 1,
			IpNode			= 2,
			SnmpNode		= 3,
			ConnectorNode	= 4,
			PortObject		= 5,
			VlanObject		= 6,
			StackObject		= 7,
			ChassisObject	= 8,
			SlotObject		= 9
		}

		/// <summary>
		/// Column identifiers for network objects. Each value is an index into strNetworkObject, a
		/// switch case in NetworkObject.InfoLocalizer, and, as a decimal string such as "1" for
		/// DisplayName, the resource key for that column's title. A new member needs a matching
		/// entry at the same position in strNetworkObject. The five *Number members all map to the
		/// one WMI property "Number", and ChassisSlotStatus maps to "NodeStatus".
		/// </summary>
		public enum NetworkObjectNum
		{
			Description				// 0
			, DisplayName				// 1
			, DNSName				// 2
			, MacAddress				// 3
			, IpAddress				// 4
			, TrapAddress				// 5
			, Ipv6Address				// 6
			, SubnetMask				// 7
			, ObjectType				// 8
			, ObjectFunction			// 9
			, NodeStatus				// 10
			, PortStatus				// 11
			, PortType				// 12
			, IsOurProduct				// 13
			, IsExProduct				// 14
			, VLANName				// 15
			, DeviceNumber				// 16
			, PortNumber				// 17
			, StackNumber				// 18
			, IfIndex				// 19
			, ReadSNMPParameterName			// 20
			, WriteSNMPParameterName		// 21
			, SysObjectID				// 22
			, SysName				// 23
			, SysContact				// 24
			, HasTelnet				// 25
			, HasHTTP				// 26
			, HasTFTP				// 27
			, HasStack				// 28
			, HasVlan				// 29
			, PollingInterval			// 30
			, IsPollingPort				// 31
			, DeleteInterval			// 32
			, IsTrapped				// 33
			, SnmpVersion				// 34
		        , SNMPv3EngineID			// 35
		        , SNMPv3EngineBoots			// 36
		        , ChassisNumber				// 37
		        , SlotNumber				// 38
			, ChassisSlotStatus			// 39

		};

		
		//NetworkObjectNumと順番が一致
		public string[] strNetworkObject = {
			"Description",		// 0
			"DisplayName",		// 1
			"DNSName",		// 2
			"MacAddress",		// 3
			"IpAddresses",		// 4
			"TrapAddress",		// 5
			"Ipv6Addresses",	// 6
			"SubnetMask",		// 7
			"ObjectType",		// 8
			"ObjectFunction",	// 9
			"NodeStatus",		// 10
			"PortStatus",		// 11
			"PortType",		// 12
			"IsOurProduct",		// 13
			"IsExProduct",		// 14
			"VLANName",		// 15
			"Number",		// 16
			"Number",		// 17
			"Number",		// 18
			"IfIndex",		// 19
			"ReadSNMPParameterName", // 20
			"WriteSNMPParameterName", // 21
			"SysObjectID", // 22
			"SysName", // 23
			"SysContact", // 24
			"HasTelnet", // 25
			"HasHTTP", // 26
			"HasTFTP", // 27
			"HasStack", // 28
			"HasVlan", // 29
			"PollingInterval", // 30
			"IsPollingPort", // 31
			"DeleteInterval", // 32
			"IsTrapped", // 33
			"SnmpVersion", // 34
		        "SNMPv3EngineID", // 35
		        "SNMPv3EngineBoots", // 36
		        "Number", // 37
		        "Number", // 38
		        "NodeStatus" // 39
		};

		#endregion

		#region ActionFilterのプロパティ

		/// <summary>
		/// Values are explicit and match the positions in strActionFilter. They also serve as
		/// resource keys for ActionFilter.TitleLocalizer.
		/// </summary>
		public enum ActionFilterNum
		{
			Identifier		= 0
			, Availables		= 1
			, StartTime		= 2
			, EndTime		= 3
			, LogType		= 4
			, LogSubType		= 5
			, InternalName		= 6
			, Address		= 7
			, SysObjectID		= 8
			, ActionID		= 9
			, TrapName              = 10

		};


		/// <summary>
		/// Indexed by ActionFilterNum, so the order must match the enum.
		/// </summary>
		public string[] strActionFilter = {
			"Identifier", // 0
			"Availables", // 1
			"StartTime", // 2
			"EndTime", // 3
			"LogType", // 4
			"LogSubType", // 5
			"InternalName", // 6
			"Address", // 7
			"SysObjectID", // 8
			"ActionID", // 9
			"TrapName" // 10
		};

		#endregion

		#region ActionCommandのプロパティ

		/// <summary>
		/// Positions in strActionCommand.
		/// </summary>
		public enum ActionCommandNum
		{
			Identifier	= 0
			, IsServerSide	= 1
			, Command	= 2
			, Parameter	= 3
			, Description	= 4,
		};


		/// <summary>
		/// Indexed by ActionCommandNum.
		/// </summary>
		public string[] strActionCommand = {
			"Identifier",		// 0
			"IsServerSide",		// 1
			"Command",		// 2
			"Parameter",		// 3
			"Description"		// 4
		};

		#endregion

		#region LogObjectのプロパティ

		/// <summary>
		/// Positions in strLogObject.
		/// </summary>
		public enum LogObjectNum
		{
			Identifier			//  0
			, LogLevel			//  1
			, Time				//  2
			, LogType			//  3
			, LogSubType			//  4
			, TargetType			//  5
			, InternalName			//  6
			, DisplayName			//  7
			, Address			//  8
			, SysObjectID			//  9
			, Message			// 10
			, ActionID			// 11
		        , TrapName                      // 12

		};

		/// <summary>
		/// Indexed by LogObjectNum, so the order must match the enum.
		/// </summary>
		public string[] strLogObject = new string[]{
			"Identifier", // 0
			"LogLevel", // 1
			"Time", // 2
			"LogType", // 3
			"LogSubType", // 4
			"TargetType", // 5
			"InternalName", // 6
			"DisplayName", // 7
			"Address", // 8
			"SysObjectID", // 9
			"Message", // 10
			"ActionID", // 11
		        "TrapName" // 12
		};

		#endregion

		#region SNMPParameterのプロパティ

		/// <summary>
		/// Positions in strSNMPParameter. GetSNMPParameterName uses the DisplayName entry (1).
		/// </summary>
		public enum SNMPParameterNum
		{
			ObjectName			//  0
			, DisplayName			//  1
			, Description			//  2

			, Community                     //  3
			, UserName                      //  4
			, ContextName                   //  5
			, SecurityLevel                 //  6
			, AuthPassword                  //  7
			, AuthProtocol                  //  8	
		        , PrivPassword                  //  9
		        , PrivProtocol                  //  10
		};

		/// <summary>
		/// Indexed by SNMPParameterNum, so the order must match the enum.
		/// </summary>
		public string[] strSNMPParameter = {
			"ObjectName", // 0
			"DisplayName", // 1
			"Description",  // 2
			"Community", // 3
			"UserName", // 4
			"ContextName", // 5
			"SecurityLevel", // 6
			"AuthPassword", // 7
			"AuthProtocol", // 8
			"PrivPassword", // 9
			"PrivProtocol" // 10
		};

		#endregion

		#endregion

		#endregion
		
		/// <summary>
		/// Reads SubnetName from every Subnet instance and scans them in turn. Returns true at the
		/// first exact, case-sensitive match, and false when nothing matches or no subnets exist.
		/// The query runs again on every call.
		/// </summary>
		protected bool IsSubnetName( string InternalName )
		{
			//サブネット名一覧の取得のため、サブネットのみ
			string PropertyName = "SubnetName";
			string nameSpace = WMINameSpace;		// NameSpaceは検索を行ううえで必須。
			string queryString = "SELECT " + PropertyName + " FROM Subnet";
			Connect wmiConnection = new Connect( nameSpace, queryString );

			foreach( ManagementObject queryObj in wmiConnection.searcher.Get() )
			{
				if( queryObj[ PropertyName ].ToString() == InternalName )
				{
					return true;
				}
			}
			return false; 
		}

		/// <summary>
		/// Turns an internal name into display text. An empty name gives the localized "network"
		/// label without any WMI call. Otherwise the name is checked as a NetworkObject through its
		/// isExist method, then as a Subnet, and finally read directly as a TaskObject. A failed
		/// read in the first or third case gives the localized "unknown" text.
		/// </summary>
		protected string itod( string InternalName )
		{
			ManagementObject wmiObject;
			ResourceManager rsmSubnetName;

			string PropertyNameSubnetName = "SubnetName";
			string PropertyNameTaskName = "TaskName";
			string PropertyNameDisplayName = "DisplayName";

			// Name of the output parameter in which each isExist method returns its boolean
			// result.
			string strResultName = "ReturnValue";
			string strNetwork = "network";
			string strdisplayname = "";

			string strBase = "isExist";

			//問い合わせ前文字列
			string strSubnetBase = SubnetPath + "." + PropertyNameSubnetName ;
			string strNetworkBase =	NetworkObjectPath + "." + strObjectName ;
			string strTaskBase =	TaskObjectPath + "." + PropertyNameTaskName ;

			// ローカライズ用
			rsmSubnetName = new ResourceManager("GetSetlib.ActionFilterTitle", typeof(EnumObject).Assembly);

			// ANYの場合は即終了
			if( InternalName == "" )
			{
				return rsmSubnetName.GetString( strNetwork );
			}

			// みっつ順に調べる
			UseWMIMethod isExistMethod = new UseWMIMethod( NetworkObjectPath, strBase);
			// The network check passes the name under ObjectName; the subnet check below passes it
			// under SubnetName.
			isExistMethod.InParams[ strObjectName ] = InternalName;
			isExistMethod.UseMethod();
			// Unboxes the result to bool, so a result that is not a boolean throws
			// InvalidCastException.
			if( (bool)isExistMethod.OutParams.GetPropertyValue( strResultName ) )
			{
				// 表示名か内部名がでる

				try
				{
					// Builds an object path such as ...:NetworkObject.ObjectName="value".
					// ConvertParameters escapes quotes first, so a"b becomes a\"b and the value
					// stays inside the quoted key.
					wmiObject = new ManagementObject( strNetworkBase + "=\"" +
									  this.ConvertParameters(InternalName) + "\"" );
					strdisplayname = wmiObject[ PropertyNameDisplayName ].ToString();
				}
				catch
				{
					// A failure either in binding the object or in reading DisplayName ends up
					// here.
					strdisplayname = rsmSubnetName.GetString( strUnknown );
				}

			} 
			else
			{
				// 無かったらサブネットを調べる。
				UseWMIMethod checkSubnetMethod = new UseWMIMethod( SubnetPath, strBase);
				checkSubnetMethod.InParams[ PropertyNameSubnetName ] = InternalName;
				checkSubnetMethod.UseMethod();

				if( (bool)checkSubnetMethod.OutParams.GetPropertyValue( strResultName ) )
				{
					// This read has no try block, unlike the other two branches, so a WMI error
					// here goes up to the caller.
					wmiObject = new ManagementObject( strSubnetBase + "=\"" +
									  this.ConvertParameters(InternalName) + "\"" );
					// A subnet has no separate display name; its key value, SubnetName, is
					// returned as the display text.
					strdisplayname =wmiObject[ PropertyNameSubnetName ].ToString();
				} 
				else
				{
					// 無かったらTaskを調べる
					try
					{
						// TaskObject has no existence check before this. A missing task shows up
						// as an exception, which gives the "unknown" text.
						wmiObject = new ManagementObject( strTaskBase +"=\"" +
										  this.ConvertParameters(InternalName) + "\"" );
						strdisplayname =wmiObject[ PropertyNameDisplayName ].ToString();
					}
					catch
					{
						strdisplayname =rsmSubnetName.GetString( strUnknown );
					}
				}
			}
			return strdisplayname;
		}
		
		/// <summary>
		/// Picks the lookup source from the interface version. For example, 299 reads the file
		/// named in the registry, while 300 or higher queries WMI.
		/// </summary>
		public string GetLogSubType( string Target, int InterfaceVersion )
		{
			string SubType;

			if( InterfaceVersion < 300 )
			{
				SubType = GetLogSubTypeFromFile( Target );
			}
			else
			{
				SubType = GetLogSubTypeFromWMI( Target );
			}

			return SubType;
		}

		/// <summary>
		/// The registry value under HKLM holds the path of a Shift-JIS text file. The first line
		/// that begins with Target supplies its fourth comma-separated field. This is a prefix
		/// match, so Target "1" also matches a line that begins "10,". When no line matches, the
		/// result is "".
		/// </summary>
		protected string GetLogSubTypeFromFile( string Target )
		{
			string FileNameKey     = "SubtypeInformationFile";
			
			//ファイル名を取得
			Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegSwimManager);
			// GetEncoding("sjis") resolves the Shift-JIS code page. The registry value's
			// ToString() is used as the file path.
			System.IO.StreamReader sr = new System.IO.StreamReader(regkey.GetValue(FileNameKey).ToString(), System.Text.Encoding.GetEncoding("sjis"));

			//ただ読むだけ
			string retValue = "";
			string buffer = sr.ReadLine();
			while( buffer != null )
			{
				if( buffer.StartsWith(Target) )
				{
					// Index 3 is the fourth field. A matching line with fewer than four fields
					// throws IndexOutOfRangeException.
					retValue = buffer.Split(',')[3];
					break;
				}
				buffer = sr.ReadLine();
			}
			sr.Close();
			regkey.Close();

			// 名前の指定として、文字列で取れるパターンがあるらしい
			if( retValue.StartsWith(" \"") )
			{
				int Length = retValue.Length;
				// Removes the leading space and quote and the last character. For example, ` "Link
				// Up"` (length 10) becomes Substring(2, 7), which is `Link Up`.
				retValue = retValue.Substring( 2, Length - 3 );
			}

			return retValue;
		}

		/// <summary>
		/// Reads DisplayName of the SubtypeInfo instance keyed by Identifier. Any failure returns a
		/// fixed message instead of throwing.
		/// </summary>
		protected string GetLogSubTypeFromWMI( string Target )
		{
			try
			{
				// 名前の取得
				string PropertyName = "DisplayName";
				// The key is not quoted, so WMI reads it as a number. ActionFilter.InfoLocalizer
				// calls through here only after double.TryParse accepts Target.
				ManagementObject wmiObject = new ManagementObject( SubtypeInfoPath + ".Identifier=" + ConvertParameters( Target ) );

				return wmiObject[ PropertyName ].ToString();
			} catch
			{
				return "取得できませんでした";
			}
		}

		/// <summary>
		/// Returns the DisplayName of the SNMPParameter instance with the given ObjectName. A
		/// failed read or an empty name gives the localized "unknown" text from the SNMPParamTitle
		/// resources.
		/// </summary>
		protected string GetSNMPParameterName( string key )
		{
			string ekey = ConvertParameters(key);
			string wmiStr = SNMPParameterPath + "." + strObjectName + "=\"" + ekey + "\"";
			ManagementObject wmiObject = new ManagementObject( wmiStr );

			try{
				string value = wmiObject[ strSNMPParameter[ (int)SNMPParameterNum.DisplayName ] ].ToString();
				// Throwing sends an empty name to the same fallback as a read failure.
				if( value == "" ){ throw new Exception(); }

				return value;
			}catch
			{
				ResourceManager snmpRM = new ResourceManager("GetSetlib.SNMPParamTitle", typeof(ObjectInfo).Assembly);
				return snmpRM.GetString( strUnknown );
			}


		}

		#region 便利メソッド

		/// <summary>
		/// Only double quotes are escaped: a"b becomes a\"b. This keeps the value inside the quoted
		/// key of a WMI object path.
		/// </summary>
		protected string ConvertParameters( string param ) {			
			param = param.Replace("\"", "\\\"");

			return param;
		}


		/// <summary>
		/// Replaces each apostrophe with a tab, then URL-encodes twice. For example, a'b becomes
		/// a\tb, then a%09b, then a%2509b, so no apostrophe reaches the JavaScript string.
		/// </summary>
		protected string URLEncodeForJS(string str)
		{
			string encodeStr = str.Replace("'", "\u0009"); //'→タブ文字へ変換
			encodeStr = Server.UrlEncode(encodeStr);
			encodeStr = Server.UrlEncode(encodeStr);
			
			return encodeStr;
		}
		
		/// <summary>
		/// Decodes only one URL layer, then turns tabs back into apostrophes. So a%09b gives a\tb,
		/// then a'b. Input that still has both layers of URLEncodeForJS keeps one layer.
		/// </summary>
		protected string URLDecodeForJS(string str)
		{
			string decodeStr = Server.UrlDecode(str);
			decodeStr = decodeStr.Replace("\u0009", "'"); //タブ→'文字へ変換
			
			return decodeStr;
		}

		/// <summary>
		/// The first Accept-Language entry without its quality suffix, e.g. "ja" of "ja;q=0.8", or
		/// "" (the invariant culture) when the request has none or it names no culture, as "*".
		/// </summary>
		protected string GetTopLanguage()
		{
			string[] Languages = Request.UserLanguages;
			if(Languages == null || Languages.Length == 0) return "";
			// Drops the quality part, so "en-US;q=0.8" becomes "en-US".
			string TopLanguage = Languages[0].Split(';')[0];
			try
			{
				// Both culture objects are built only as checks and then thrown away. Only
				// ArgumentException is caught, so any other exception goes to the caller.
				CultureInfo.CreateSpecificCulture(TopLanguage);
				new CultureInfo(TopLanguage);
			}
			catch(ArgumentException)
			{
				return "";
			}
			return TopLanguage;
		}

		#endregion
	}    

	#region NetworkObject

	/// <summary>
	/// Network-object page logic. The constructor chosen decides whether an EnumObject drives a
	/// list or a DetailObject drives one object's detail. Calls must come in order: Get*Object,
	/// then store the result through Enum_Data or Detail_Data, then the matching *Localizer, then
	/// *TableMaker. NOList and NO are filled only through those properties.
	/// </summary>
	public class NetworkObject : ObjectInfo, IBasicAction
	{
		/// <summary>
		/// Column order of the device detail panel. DeviceWriteFlag holds one flag per position, so
		/// both arrays have 17 entries and must change together.
		/// </summary>
		public int[] DeviceTitleList = { 
			(int)NetworkObjectNum.DisplayName, 
			(int)NetworkObjectNum.NodeStatus, 
			(int)NetworkObjectNum.DNSName, 
			(int)NetworkObjectNum.IpAddress, 
			(int)NetworkObjectNum.TrapAddress, 
			(int)NetworkObjectNum.Ipv6Address, 
			(int)NetworkObjectNum.MacAddress, 
			(int)NetworkObjectNum.SubnetMask, 
			(int)NetworkObjectNum.SysName, 
			(int)NetworkObjectNum.SysObjectID, 
			(int)NetworkObjectNum.ReadSNMPParameterName,
			(int)NetworkObjectNum.WriteSNMPParameterName, 
			(int)NetworkObjectNum.PollingInterval, 
			(int)NetworkObjectNum.DeviceNumber, 
			(int)NetworkObjectNum.ObjectType, 
			(int)NetworkObjectNum.SnmpVersion, 
			(int)NetworkObjectNum.Description
		};  //DevicePollingパネルに表示する順序

		/// <summary>
		/// Parallel to DeviceTitleList. MakeTable and WriteProperty of DetailObject read the 0, 1
		/// or 2 values.
		/// </summary>
		public int[] DeviceWriteFlag =   { 
			1,		//DisplayName
			0,		//NodeStatus
			0,		//DNSName
			0,		//IpAddress
			2,		//TrapAddress
			2,		//Ipv6Address
			0,		//MacAddress
			1,		//SubnetMask
			0,		//SysName
			0,		//SysObjectID
			1,		//ReadSNMPParameterName
			1,		//WriteSNMPParameterName
			0,		//PollingInterval
			0,		//DeviceNumber
			0,		//ObjectType
			0,		//SnmpVersion
			1		//Description
		};  //DeviceParamに対する書き換えフラグ

		/// <summary>
		/// Nine port columns; PortWriteFlag must keep the same length and order.
		/// </summary>
		public int[] PortTitleList = { 
			(int)NetworkObjectNum.DisplayName, 
			(int)NetworkObjectNum.PortStatus, 
			(int)NetworkObjectNum.PortNumber, 
			(int)NetworkObjectNum.IpAddress,
			(int)NetworkObjectNum.MacAddress, 
			(int)NetworkObjectNum.SubnetMask, 
			(int)NetworkObjectNum.PortType, 
			(int)NetworkObjectNum.SnmpVersion,
			(int)NetworkObjectNum.Description
		};  //PortPollingパネルに表示する順序

		/// <summary>
		/// Parallel to PortTitleList. The entries set to 1 line up with DisplayName, SubnetMask and
		/// Description.
		/// </summary>
		public int[] PortWriteFlag =     { 
			1,
			0,
			0,
			0,
			0,
			1,
			0,
			0,
			1
		};  //PortParamに対する書き換えフラグ


		/// <summary>
		/// Six stack columns, used for every ListType that is not Device, DeviceFromPort or Port.
		/// </summary>
		public int[] StackTitleList = { 
			(int)NetworkObjectNum.DisplayName, 
			(int)NetworkObjectNum.NodeStatus, 
			(int)NetworkObjectNum.StackNumber,
			(int)NetworkObjectNum.ObjectType, 
			(int)NetworkObjectNum.SnmpVersion,
			(int)NetworkObjectNum.Description
		};  //StackPollingパネルに表示する順序

		/// <summary>
		/// Parallel to StackTitleList. The entries set to 1 line up with DisplayName and
		/// Description.
		/// </summary>
		public int[] StackWriteFlag =     { 
			1,
			0,
			0,
			0,
			0,
			1
		};  //StackParamに対する書き換えフラグ

		/// <summary>
		/// Static column sets shared by all instances. The Stack, Chassis and Slot sets use
		/// ChassisSlotStatus, which InfoLocalizer localizes from its own resource.
		/// </summary>
		public static int[] DefaultDeviceTitleList = { 
			(int)NetworkObjectNum.DisplayName, 
			(int)NetworkObjectNum.ObjectType, 
			(int)NetworkObjectNum.NodeStatus, 
			(int)NetworkObjectNum.DNSName, 
			(int)NetworkObjectNum.IpAddress,
			(int)NetworkObjectNum.Ipv6Address, 
			(int)NetworkObjectNum.MacAddress, 
			(int)NetworkObjectNum.TrapAddress, 
			(int)NetworkObjectNum.Description,  
		};  

		public static int[] DefaultPortTitleList = { 
			(int)NetworkObjectNum.DisplayName, 
			(int)NetworkObjectNum.PortStatus, 
			(int)NetworkObjectNum.PortNumber, 
			(int)NetworkObjectNum.IpAddress,
			(int)NetworkObjectNum.MacAddress, 
			(int)NetworkObjectNum.SubnetMask, 
			(int)NetworkObjectNum.PortType, 
			(int)NetworkObjectNum.Description 
		};  //PortPollingパネルに表示する順序

		public static int[] DefaultStackTitleList = { 
			(int)NetworkObjectNum.DisplayName, 
			(int)NetworkObjectNum.ChassisSlotStatus, 
			(int)NetworkObjectNum.StackNumber,
			(int)NetworkObjectNum.SysObjectID, 
			(int)NetworkObjectNum.ObjectType, 
			(int)NetworkObjectNum.Description, 
		};  //StackPollingパネルに表示する順序

		public static int[] DefaultChassisTitleList = { 
			(int)NetworkObjectNum.DisplayName, 
			(int)NetworkObjectNum.ChassisSlotStatus, 
			(int)NetworkObjectNum.ChassisNumber,
			(int)NetworkObjectNum.SysObjectID, 
			(int)NetworkObjectNum.ObjectType, 
			(int)NetworkObjectNum.Description, 
		};  //Chassisパネルに表示する順序

		public static int[] DefaultSlotTitleList = { 
			(int)NetworkObjectNum.DisplayName, 
			(int)NetworkObjectNum.ChassisSlotStatus, 
			(int)NetworkObjectNum.SlotNumber,
			(int)NetworkObjectNum.SysObjectID, 
			(int)NetworkObjectNum.ObjectType, 
			(int)NetworkObjectNum.Description, 
		};  //Slotパネルに表示する順序



		/// <summary>
		/// InfoLocalizer recreates these on every call, that is, for every cell it localizes.
		/// </summary>
		protected ResourceManager NOTitleRM;
		protected ResourceManager NOTypeRM;
		protected ResourceManager StatusRM;
		protected ResourceManager ChassisSlotStatusRM;
		protected ResourceManager VersionRM;
		protected ResourceManager TypeRM;
		protected ResourceManager PortStatusRM;
		protected ResourceManager PortTypeRM;
		protected ResourceManager TitleRM;

		/// <summary>
		/// Numeric port status codes. PortStatusItoS turns them into the resource keys of the
		/// PortStatus resources.
		/// </summary>
		protected enum PortTypeNum
		{
			unknown		= 0
			, linked10M	= 1
			, linked100M	= 2
			, linked1G	= 3
			, blocking	= 4
			, partitioned	= 5
			, down		= 6
			, port_trap	= 7
			, disabled	= 8
			, linkedOther	= 9
            		, linked10G     = 10
		};

		/// <summary>
		/// Only the list constructor sets enumObject, and only the detail constructor sets
		/// detailObject. Calling a method that uses the other one throws NullReferenceException.
		/// </summary>
		protected EnumObject enumObject;

		protected DetailObject detailObject;

		/// <summary>
		/// The single object's values, in TitleNum order. Set this from GetDetailObject before
		/// DetailLocalizer or DetailTableMaker.
		/// </summary>
		public string[] Detail_Data {
			get{ return NO; }
			set{ NO = value; }
		}

		/// <summary>
		/// Rows of values, one column per TitleNum entry. Set this from GetEnumObject before
		/// EnumLocalizer, EnumTableMaker or SetEnumDropDownList.
		/// </summary>
		public string[,] Enum_Data {
			get { return NOList; }
			set{ NOList = value; }
		}
			
		public int[] Write_List {
			get { return WriteList; }
			set{ WriteList = value; }
		}
			
		/// <summary>
		/// Passes straight through to enumObject, so it needs the list constructor.
		/// </summary>
		public int enumShowNum {
			get { return enumObject.Show_Num; }
			set{ enumObject.Show_Num = value; }
		}

		public int SelectNum {
			get{ return SelectedNum; }
			set{ SelectedNum = value; }
		}

		public string Object_Name{
			get { return ObjectName; }
			set { ObjectName = value; }
		}
		
		protected string[] NO;

		protected string[,] NOList;

		protected string[] TitleName;

		/// <summary>
		/// Column identifiers taken from NetworkObjectNum. TitleName and WriteList are parallel to
		/// this array.
		/// </summary>
		protected int[] TitleNum;

		protected int[] WriteList;

		protected string ListType;

		protected string ObjectName;

		protected int SelectedNum;

		/// <summary>
		/// Rebuilds TitleName to match TitleNum, using each number as the resource key. For
		/// example, DisplayName (1) looks up "1". A missing key gives null from GetString.
		/// </summary>
		protected void TitleLocalizer()
		{
			TitleRM = new ResourceManager("GetSetlib.NetworkObjectTitle", typeof(NetworkObject).Assembly);
			TitleName = new string[TitleNum.Length];
			for( int i=0; i<TitleNum.Length; i++ )
			{
				TitleName[i] = TitleRM.GetString( TitleNum[i].ToString() );			
			}	
		}

		/// <summary>
		/// Formats one cell by column. Free-text columns are HTML-encoded. PortStatus goes from
		/// number to name to localized text, so "3" becomes "linked1G" and then its translation.
		/// NodeStatus, ChassisSlotStatus, ObjectType and SnmpVersion use the raw value as a
		/// resource key.
		/// </summary>
		protected string InfoLocalizer( string Target, int TitleNumber )
		{
			StatusRM = new ResourceManager("GetSetlib.ObjectStatus", typeof( DetailObject ).Assembly);		
			ChassisSlotStatusRM = new ResourceManager("GetSetlib.ChassisSlotStatus", typeof( DetailObject ).Assembly);		
			VersionRM = new ResourceManager("GetSetlib.SnmpVersion", typeof( DetailObject ).Assembly);
			TypeRM = new ResourceManager("GetSetlib.ObjectType", typeof( DetailObject ).Assembly);
			NOTitleRM = new ResourceManager("GetSetlib.NetworkObjectTitle", typeof( DetailObject ).Assembly);
			NOTypeRM = new ResourceManager("GetSetlib.NetworkObjectType", typeof( DetailObject ).Assembly);
			PortStatusRM = new ResourceManager("GetSetlib.PortStatus", typeof( DetailObject ).Assembly);
			PortTypeRM = new ResourceManager("GetSetlib.PortType", typeof( DetailObject ).Assembly);
			string result_str;
			string temp_str;

			switch( TitleNumber )
			{
				case (int)NetworkObjectNum.Description:
					result_str = Server.HtmlEncode(Target);
					break;
				case (int)NetworkObjectNum.DNSName:
					result_str = Server.HtmlEncode(Target);
					break;
				case (int)NetworkObjectNum.DisplayName:
					result_str = Server.HtmlEncode(Target);
					break;
				case (int)NetworkObjectNum.ReadSNMPParameterName:
					result_str = Server.HtmlEncode(Target);
					break;
				case (int)NetworkObjectNum.WriteSNMPParameterName:
					result_str = Server.HtmlEncode(Target);
					break;
				case (int)NetworkObjectNum.SysName:
					result_str = Server.HtmlEncode(Target);
					break;
				case (int)NetworkObjectNum.SysObjectID:
					result_str = Server.HtmlEncode(Target);
					break;
				case (int)NetworkObjectNum.PortStatus:
					// Convert.ToInt32 throws FormatException for text that is not a number. A null
					// string becomes 0, which maps to "unknown".
					temp_str = PortStatusItoS(System.Convert.ToInt32(Target));
					result_str = PortStatusRM.GetString(temp_str);
					break;
				case (int)NetworkObjectNum.NodeStatus:
					result_str = StatusRM.GetString(Target);
					break;
				case (int)NetworkObjectNum.ChassisSlotStatus:
					result_str = ChassisSlotStatusRM.GetString(Target);
					break;
				case (int)NetworkObjectNum.ObjectType:
					result_str = NOTypeRM.GetString(Target);
					break;
				case (int)NetworkObjectNum.SnmpVersion:
					result_str = VersionRM.GetString(Target);
					break;
				// Address columns and every other column are returned unchanged and not
				// HTML-encoded.
				default:
					result_str = Target;
					break;
			}
			return result_str;
		}

		/// <summary>
		/// Casting an int to the enum does no validation, so 0, negative numbers and anything above
		/// 10 all fall to "unknown".
		/// </summary>
		protected string PortStatusItoS(int PortType)
		{
			switch( (PortTypeNum)PortType )
			{
				case PortTypeNum.linked10M:
					return "linked10M";
				case PortTypeNum.linked100M:
					return "linked100M";
				case PortTypeNum.linked1G:
					return "linked1G";
				case PortTypeNum.blocking:
					return "blocking";
				case PortTypeNum.partitioned:
					return "partitioned";
				case PortTypeNum.down:
					return "down";
				case PortTypeNum.port_trap:
					return "port_trap";
				case PortTypeNum.disabled:
					return "disabled";
				case PortTypeNum.linkedOther:
					return "linkedOther";
                case PortTypeNum.linked10G:
                    return "linked10G";
				default:
					return "unknown";
			}
		}

        /// <summary>
        /// Only works on an instance built with the detail constructor.
        /// </summary>
        public bool SetChildDropDownList(DropDownList ChildList)
		{
			return detailObject.GetChildren(ChildList);
		}
		
		/// <summary>
		/// Leaves every field null; properties and methods need one of the other constructors.
		/// </summary>
		public NetworkObject()
		{

		}

		// EnumObjectNetworkListPageで呼ばれる(ParentDevice or Port)
		public NetworkObject( Table EnumTable, int[] NodeTypeList, string[] Subnet, string FindChar, int[] DeviceTitle, int[] PortTitle, string ListType )
		{
			// TitleNum is not set here; EnumLocalizer later takes it from enumObject.Title_Num.
			enumObject = new EnumObject( EnumTable, NodeTypeList, Subnet, FindChar, DeviceTitle, PortTitle, ListType );
			this.ListType = ListType;
		}

		// DetailForm.aspx.csで使われる(DeviceFromPort,Device,Port)
		public NetworkObject( Table DetailTable, string ListType, string ObjectName )
		{
			// The detail view always uses this DetailObject for fetching, drawing and writing.
			detailObject = new DetailObject( DetailTable, ObjectName );
			this.ListType = ListType;
			this.ObjectName = ObjectName;
			
			// Device and DeviceFromPort share the device columns, Port gets port columns, and
			// every other value falls to the stack columns.
			if( ( ListType == strDevice ) || ( ListType == strDeviceFromPort ) )
			{
				TitleNum = DeviceTitleList;
				WriteList = DeviceWriteFlag;
			}
			else if( ListType == strPort )
			{
				TitleNum = PortTitleList;
				WriteList = PortWriteFlag;
			}
			else 
			{
				TitleNum = StackTitleList;
				WriteList = StackWriteFlag;
			}
			// Shares the same column array with DetailObject, so fetched values come back in
			// TitleNum order.
			detailObject.Title_Num = TitleNum;
			TitleName = new string[TitleNum.Length];
			TitleLocalizer();
		}

		/// <summary>
		/// For ParentDevice every device is listed. For any other list type, children of ObjectName
		/// are listed, and the list constructor leaves ObjectName null until Object_Name is set.
		/// </summary>
		public string[,] GetEnumObject()
		{
			// 親デバイスをEnumにあつめて、中から詳細を取得可能の場合
			if( ListType == strParentDevice ){
				return enumObject.GetNetworkObject();
			}
			else
			{
				return enumObject.GetChildren( ObjectName );
			}
		}
		
		public string[] GetDetailObject()
		{
			return detailObject.GetNetworkObject();
		}
		
		/// <summary>
		/// Takes TitleNum from enumObject, then localizes each cell. The number of rows is the
		/// total element count divided by the number of columns: 60 elements and 3 columns give 20
		/// rows. With zero columns this throws DivideByZeroException.
		/// </summary>
		public void EnumLocalizer()
		{
			TitleNum = enumObject.Title_Num;
			TitleLocalizer();
			
			int Row = NOList.Length / TitleNum.Length;
			for( int i=0; i<Row; i++ )
			{
				for( int j=0; j<TitleNum.Length; j++ )
				{
					NOList[i,j] = InfoLocalizer( NOList[i,j], TitleNum[j] );
				}
			}
		}
		
		/// <summary>
		/// Walks NO.Length, so TitleNum must have at least as many entries as NO.
		/// </summary>
		public void DetailLocalizer()
		{
			for( int i=0; i<NO.Length; i++ )
			{
				NO[i] = InfoLocalizer( NO[i], TitleNum[i] );
			}
		}
		
		public void EnumTableMaker()
		{
			enumObject.MakeTable( NOList, TitleName, SelectedNum );
		}
		
		public void DetailTableMaker()
		{
			detailObject.MakeTable( NO, TitleName, WriteList );
		}

		/// <summary>
		/// Passes the row count, worked out the same way as in EnumLocalizer.
		/// </summary>
		public void SetEnumDropDownList( DropDownList NumberList )
		{
			enumObject.SetDropDownList( NumberList, NOList.Length / TitleNum.Length );
		}

		/// <summary>
		/// Hands the current values and write flags to DetailObject, which decides which positions
		/// are written.
		/// </summary>
		public void WriteProperty()
		{
			detailObject.WriteProperty( NO, WriteList );
		}
	}
	#endregion

	#region ActionFilter

	/// <summary>
	/// Action-filter page logic with the same call order as NetworkObject. Here both constructors
	/// set TitleNum, and InterfaceVersion decides where log subtype names come from.
	/// </summary>
	public class ActionFilter : ObjectInfo, IBasicAction
	{
		protected ResourceManager ActionCommandTypeRM;
		protected ResourceManager ActionFilterLogTypeRM;
		private ResourceManager TitleRM;



		/// <summary>
		/// Seven detail columns. ActionFilterWriteFlag has seven matching entries, all 0.
		/// </summary>
		protected int[] ActionFilterTitleList = { 
			(int)ActionFilterNum.Identifier, 
			(int)ActionFilterNum.LogType, 
			(int)ActionFilterNum.LogSubType, 
			(int)ActionFilterNum.InternalName, 
			(int)ActionFilterNum.Address, 
			(int)ActionFilterNum.SysObjectID, 
			(int)ActionFilterNum.ActionID
		};  //AFDetailパネルに表示する順序

		protected int[] ActionFilterWriteFlag =     { 0,0,0,0,0,0,0 };  //AFDetailに対する書き換えフラグ

		/// <summary>
		/// Static default column set for lists, shared by all instances.
		/// </summary>
		public static int[] DefaultActionFilterTitle = { 
			(int)ActionFilterNum.LogSubType, 
			(int)ActionFilterNum.LogType, 
			(int)ActionFilterNum.ActionID, 
			(int)ActionFilterNum.InternalName, 
			(int)ActionFilterNum.Address, 
			(int)ActionFilterNum.SysObjectID 
		};


		protected EnumObject enumObject;

		protected DetailObject detailObject;

		public string[] Detail_Data {
			get{ return NO; }
			set{ NO = value; }
		}

		public string[,] Enum_Data {
			get { return NOList; }
			set{ NOList = value; }
		}
			
		public int[] Write_List {
			get { return WriteList; }
			set{ WriteList = value; }
		}
			
		public int enumShowNum {
			get { return enumObject.Show_Num; }
			set{ enumObject.Show_Num = value; }
		}

		public int SelectNum {
			get{ return SelectedNum; }
			set{ SelectedNum = value; }
		}

		public string Object_Name{
			get { return ObjectName; }
			set { ObjectName = value; }
		}
		
		protected string[] NO;

		protected string[,] NOList;

		protected string[] TitleName;

		protected int[] TitleNum;

		protected int[] WriteList;

		protected string ListType;

		protected string ObjectName;

		protected int SelectedNum;

		protected int InterfaceVersion;
		
		public ActionFilter()
		{

		}

		/// <summary>
		/// The caller supplies the columns, which go both to this object and to enumObject, so
		/// fetched rows follow AFTitle order.
		/// </summary>
		public ActionFilter( Table EnumTable, string ListType, int[] AFTitle, string FindChar, int InterfaceVersion )
		{
			enumObject = new EnumObject( EnumTable, ListType, FindChar );
			this.ListType = ListType;
			this.InterfaceVersion = InterfaceVersion;

			TitleNum = AFTitle;
			enumObject.Title_Num = AFTitle;
			TitleName = new string[TitleNum.Length];
			TitleLocalizer();

		}

		/// <summary>
		/// Identifier becomes ObjectName, and the fixed detail columns and write flags are used.
		/// </summary>
		public ActionFilter( string ListType, string Identifier, Table DetailTable, int InterfaceVersion )
		{
			detailObject = new DetailObject( DetailTable, Identifier );
			this.ListType = ListType;
			ObjectName = Identifier;
			this.InterfaceVersion = InterfaceVersion;

			TitleNum = ActionFilterTitleList;
			WriteList = ActionFilterWriteFlag;

			detailObject.Title_Num = TitleNum;
			TitleName = new string[TitleNum.Length];
			TitleLocalizer();
		}

		/// <summary>
		/// Unlike NetworkObject.TitleLocalizer, this writes into the existing TitleName. The
		/// constructors must therefore size TitleName before calling it. Keys are the
		/// ActionFilterNum numbers as strings.
		/// </summary>
		protected void TitleLocalizer()
		{
			TitleRM = new ResourceManager("GetSetlib.ActionFilterTitle", typeof(NetworkObject).Assembly);
			for( int i=0; i<TitleNum.Length; i++ )
			{
				TitleName[i] = TitleRM.GetString( TitleNum[i].ToString() );			
			}	
		}

		/// <summary>
		/// Formats one cell; every column except ActionID and LogType is HTML-encoded. ActionID
		/// becomes the localized Command of the matching ActionCommand followed by the id, so "5"
		/// gives "&lt;localized command&gt;(5)". A numeric LogSubType is replaced by its subtype
		/// name.
		/// </summary>
		protected string InfoLocalizer( string Target, int TitleNumber )
		{
			ActionCommandTypeRM = new ResourceManager("GetSetlib.ActionCommandType", typeof( DetailObject ).Assembly);
			ActionFilterLogTypeRM = new ResourceManager("GetSetlib.LogType", typeof( DetailObject ).Assembly);
			string result_str;
			string cmdStr;
			ManagementObject wmiObject;
			double noUse;

			switch( TitleNumber )
			{
				case (int)ActionFilterNum.InternalName:
					result_str = Server.HtmlEncode(Target);
					break;
				case (int)ActionFilterNum.SysObjectID:
					result_str = Server.HtmlEncode(Target);
					break;
				case (int)ActionFilterNum.ActionID:
					//ActionCommandObjectのIdentifierを取得し、変換
					string querryStr = ActionCommandPath + ".Identifier=\"" + ConvertParameters(Target) + "\"";
					// The identifier is quoted and escaped inside the object path. The read
					// happens in the try, so a missing command gives the fallback.
					wmiObject = new ManagementObject(querryStr);
					try
					{
						cmdStr = wmiObject.GetPropertyValue("Command").ToString();
					}
					catch
					{
						// The fallback is used as a resource key, so the output shows the
						// localized "unknown" text.
						cmdStr = strUnknown;
					}
					result_str = ActionCommandTypeRM.GetString(cmdStr) + "(" + Server.HtmlEncode(Target) + ")";
					break;
				case (int)ActionFilterNum.LogType:
					result_str = ActionFilterLogTypeRM.GetString(Target);
					break;
				case (int)ActionFilterNum.LogSubType:
					// The parsed value is thrown away; the check only decides whether Target is a
					// subtype number. "12" is looked up, while "abc" is shown encoded as it is.
					if( double.TryParse( Target, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out noUse ) )
					{
						result_str = Server.HtmlEncode(GetLogSubType( Target, InterfaceVersion ));
					}
					else
					{
						result_str = Server.HtmlEncode(Target);
					}
					break;

				default:
					result_str = Server.HtmlEncode(Target);
					break;
			}
			return result_str;
		}
		

		/// <summary>
		/// The caller must store the result through Enum_Data before localizing or drawing.
		/// </summary>
		public string[,] GetEnumObject()
		{
			return enumObject.GetActionFilter();
		}
		
		public string[] GetDetailObject()
		{
			return detailObject.GetActionFilter();
		}
		
		/// <summary>
		/// TitleNum is already set by the list constructor, unlike in NetworkObject.EnumLocalizer.
		/// </summary>
		public void EnumLocalizer()
		{
			int Row = NOList.Length / TitleNum.Length;
			for( int i=0; i<Row; i++ )
			{
				for( int j=0; j<TitleNum.Length; j++ )
				{
					NOList[i,j] = InfoLocalizer( NOList[i,j], TitleNum[j] );
				}
			}
		}
		
		/// <summary>
		/// Walks TitleNum.Length, seven entries for the detail columns, so NO needs at least that
		/// many values.
		/// </summary>
		public void DetailLocalizer()
		{
			for( int i=0; i<TitleNum.Length; i++ )
			{
				NO[i] = InfoLocalizer( NO[i], TitleNum[i] );
			}
		}
		
		public void EnumTableMaker()
		{
			enumObject.MakeTable( NOList, TitleName, SelectedNum );
		}
		
		public void DetailTableMaker()
		{
			detailObject.MakeTable( NO, TitleName, WriteList );
		}

		/// <summary>
		/// The row count is the total elements divided by the number of columns, the same as in
		/// EnumLocalizer.
		/// </summary>
		public void SetEnumDropDownList( DropDownList NumberList )
		{
			enumObject.SetDropDownList( NumberList, NOList.Length / TitleNum.Length );
		}

	}
	#endregion

}
