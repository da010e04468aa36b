/*
 * Builds the detail view of one SNMP parameter set. It localizes a fixed list of field titles,
 * converts each raw value into display text, and hands the result to DetailObject to draw the
 * table. The caller sets the raw values through Detail_Data, then calls DetailLocalizer and then
 * DetailTableMaker. These share the array NO with TitleNum, matched by position. The list-side
 * members of IBasicAction do nothing here.
 */
using System.Resources;
using System.Web.UI.WebControls;

namespace WebOption
{
	/// <summary>
	/// Summary description for SNMPParameter.
	/// </summary>
	public class SNMPParameter : ObjectInfo,IBasicAction
	{
		/*共通変数（基本クラスからコピー）*/
		protected DetailObject detailObject;

		//コラム情報
		protected int[] TitleNum;
		/// <summary>
		/// Raw field values, indexed in the same order as SNMPParamTitleList, for example NO[2]
		/// holds the security level; this array has no value until Detail_Data is set.
		/// </summary>
		protected string[] NO;
		protected string[] TitleName;

		//読み取り書き込み属性
		protected int[] WriteList;

		//連打防止
		protected string EngineID;
		protected string EngineBoots;

		//一覧画面かどうか
		protected string ListType;

		//URL引き渡し用
		protected string node;

		/// <summary>
		/// Field order for the detail table; it fixes which position in NO each value must occupy.
		/// </summary>
		protected int[] SNMPParamTitleList = new int[]{	(int)SNMPParameterNum.DisplayName,
														(int)SNMPParameterNum.Community,
														(int)SNMPParameterNum.SecurityLevel,
														(int)SNMPParameterNum.UserName,
														(int)SNMPParameterNum.ContextName,
														(int)SNMPParameterNum.AuthPassword,
														(int)SNMPParameterNum.AuthProtocol,
														(int)SNMPParameterNum.PrivPassword,
														(int)SNMPParameterNum.PrivProtocol,
														(int)NetworkObjectNum.SNMPv3EngineID,
														(int)SNMPParameterNum.Description};

		/// <summary>
		/// One entry per title in the same order; it is stored as WriteList with every entry set to
		/// 0.
		/// </summary>
		protected int[] SNMPParamWriteFlag = new int[]{	0,//DisplayName
														0,//Community
														0,//SecurityLevel
														0,//UserName
														0,//ContextName
														0,//AuthPassword
														0,//AuthProtocol
														0,//PrivPassword
														0,//PrivProtocol
														0,//SNMPv3EngineID
														0};//Description

		protected int InterfaceVersion;//追加

		
		public SNMPParameter(Table DetailTable, string ListType,string node, string ObjectName,string EngineID,string EngineBoots,int InterfaceVersion)
		{
			//詳細の初期化
			detailObject = new DetailObject(DetailTable,ObjectName);

			//変数の初期化
			this.ListType = ListType;
			this.node = node;
			this.InterfaceVersion = InterfaceVersion;
			//連打防止
			if (EngineID == "") this.EngineID = "<BR>";
			else this.EngineID = EngineID;

			// An empty boots value is stored as "<BR>", the same way as EngineID, so the table
			// cell still gets content.
			if (EngineBoots == "") this.EngineBoots = "<BR>";
			else this.EngineBoots = EngineBoots;

			//タイトル番号の読み込み
			TitleNum = SNMPParamTitleList;
			//書き込み属性の読み込み
			WriteList = SNMPParamWriteFlag;

			// DetailObject shares this array, so it sees the same field order as this class.
			detailObject.Title_Num = TitleNum;
			TitleName = new string[TitleNum.Length];		

			//タイトルのローカライズ
			TitleLocalizer();
			

		}

		/*********************************************************************
		 * メソッド                        ：InfoLocalizer
		 * 機能                                ：情報の変換
		 * 前提条件                          ：
		 * エラー条件及び発生理由： なし
		 * 戻り値                             ：string
		 * パラメタ    データ型   ：説明
		 ********************************************************************/
		protected string InfoLocalizer(string Target,int TitleNumber)
		{
			string rtnString;

			switch(TitleNumber)
			{
				case (int)SNMPParameterNum.SecurityLevel:
				{
					ResourceManager SecurityLRM = new ResourceManager("GetSetlib.SNMPSecurityLevel",typeof(SNMPParameter).Assembly);
					// Maps the raw code through a resource table; a code that has no entry gives
					// null instead of the raw text.
					rtnString = SecurityLRM.GetString(Target);
					break;
				}
				case (int)SNMPParameterNum.AuthProtocol: //認証プロトコル
				{
					ResourceManager SecurityLRM = new ResourceManager("GetSetlib.SNMPAuthProtocol",typeof(SNMPParameter).Assembly);
					rtnString = SecurityLRM.GetString(Target);
					break;
				}
				case (int)SNMPParameterNum.PrivProtocol: //暗号プロトコル
				{
					ResourceManager SecurityLRM = new ResourceManager("GetSetlib.SNMPPrivProtocol",typeof(SNMPParameter).Assembly);
					rtnString = SecurityLRM.GetString(Target);
					break;
				}
				case (int)NetworkObjectNum.SNMPv3EngineID: //SNMPエンジンID ex 20ケタの16進数
				{
					// Ignores Target and shows the EngineID given to the constructor, so any
					// engine ID value placed in NO has no effect on the display.
					rtnString = EngineID;
					break;
				}
				case (int)NetworkObjectNum.SNMPv3EngineBoots: //SNMPエンジンブーツ(x) ex 4億
				{
					rtnString = EngineBoots;
					break;
				}
				// Empty values become "<BR>" so the table cell is not blank; any other value is
				// HTML-encoded with Server.HtmlEncode.
				default:
				{
					//条件のログ書換えか一覧用か出力を分ける
					if (Target == "") rtnString = "<BR>";
					else rtnString = Server.HtmlEncode(Target);
					break;
				}
			}
			return rtnString;
		
		}

		/*** 動作 *************************************************************/
		public string[,] GetEnumObject()
		{
			return null;
		}
		public string[] GetDetailObject()
		{
			// Returns whatever DetailObject reads for the SNMP parameter, which the caller can
			// then store through Detail_Data.
			return detailObject.GetSNMPParameter();
		}
		public void EnumLocalizer()
		{
			return;
		}
		public void DetailLocalizer()
		{
			// NO must hold at least TitleNum.Length entries, or the indexing throws; each value is
			// replaced in place, so running this twice encodes values twice.
			for(int i = 0; i < TitleNum.Length;i++)
			{
				NO[i] = InfoLocalizer(NO[i],TitleNum[i]);
			}
		}
		public void EnumTableMaker()
		{	
			return;
		}
		public void DetailTableMaker()
		{
			// Draws from NO as it stands, so DetailLocalizer must run first for the values to be
			// converted; node is passed along for the table's links.
			detailObject.MakeSNMPParameterTable(NO,TitleName,node);
		}
		public void SetEnumDropDownList(DropDownList NumberList)
		{
			return;
		}

		/*** 属性 *************************************************************/
		public string[]	Detail_Data
		{
			// The same array is read and overwritten by DetailLocalizer, so setting it replaces
			// the data for both DetailLocalizer and DetailTableMaker.
			get{return NO;}
			set{NO = value;}
		}
		public string[,]	Enum_Data
		{
			get{return null;}
			set{}
		}
		public string 	Object_Name
		{
			get{return null;}
			set{}
		}
		public int		enumShowNum
		{
			get{return 0;}
			set{}
		}
		public int		SelectNum
		{
			get{return 0;}
			set{}
		}
		public int[]		Write_List
		{
			set{}
			get{return null;}
		}

		//他クラスのタイトルを参照
		protected void TitleLocalizer()
		{
			//リソースファイルマネージャの作成
			ResourceManager ObjectLRM = new ResourceManager("GetSetlib.SNMPParamTitle",typeof(NetworkObject).Assembly);
			
			//リソースファイルマネージャの作成
			ResourceManager ControlUnitLRM = new ResourceManager("GetSetlib.NetworkObjectTitle",typeof(NetworkObject).Assembly);

			//言語設定に合わせてイベント名などを変更する
			for(int i = 0 ; i < TitleNum.Length ; i++)
			{
				// Engine ID and boots titles are read from the NetworkObjectTitle resources, and
				// every other title comes from SNMPParamTitle; the key is the code written as
				// text.
				if (TitleNum[i] == (int)NetworkObjectNum.SNMPv3EngineID || TitleNum[i] == (int)NetworkObjectNum.SNMPv3EngineBoots) TitleName[i] = ControlUnitLRM.GetString(TitleNum[i].ToString());
				else
					TitleName[i] = ObjectLRM.GetString(TitleNum[i].ToString());
			}

		}

	}
}
