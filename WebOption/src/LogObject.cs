/*
 * Wraps a table of log records for a web page: it localizes column titles, turns raw log values
 * into display text, and passes the rows to EnumObject to draw the list and page-size drop-down.
 * The caller must fill the rows through Enum_Data before calling EnumLocalizer and EnumTableMaker.
 * Those two methods share LogList and TitleNum, which are matched by column index. SelectedNum and
 * ObjectTypeNum are set through SelectNum and ObjectType and feed both the fetch in GetEnumObject
 * and the count query in SetEnumDropDownList. The detail-side members of IBasicAction do nothing
 * here.
 */
using System.Web.UI.WebControls;
using System;
using System.Resources;

namespace WebOption
{
	/// <summary>
	/// Summary description for LogObject.
	/// </summary>
	public class LogObject : ObjectInfo, IBasicAction
	{
		/*リソースファイル定義*/
		private System.Resources.ResourceManager TitleRM, LogTypeRM, ObjectTypeRM;

/*共通変数（基本クラスからコピー）*/
		protected EnumObject enumObject;
		//一覧情報
		protected string[,] LogList;
		protected string ListType;
		/// <summary>
		/// Column codes in display order, taken from the constructor's LogTitle argument; index j
		/// here pairs with column j of LogList and TitleName[j].
		/// </summary>
		protected int[] TitleNum;
		protected string[] TitleName;
		protected int ObjectTypeNum;
		/// <summary>
		/// Set through SelectNum and passed to both GetLog and MakeLogTable, so the fetch and the
		/// drawn table use the same value.
		/// </summary>
		protected int SelectedNum;
		protected int InterfaceVersion;

		public LogObject(Table EnumTable,string ListType,int[] LogTitle,string FindChar,int InterfaceVersion)
		{
			//一覧の初期化
			enumObject = new EnumObject(EnumTable,ListType,FindChar);

			//変数の初期化
			this.ListType = ListType;
			this.InterfaceVersion = InterfaceVersion;

			//タイトル番号の読み込み
			TitleNum = LogTitle;
			// EnumObject gets the same array reference, so it sees the same column order as this
			// class.
			enumObject.Title_Num = LogTitle;
			// Sized to match TitleNum so that TitleLocalizer can fill one title per column by
			// index.
			TitleName = new string[TitleNum.Length];

			//タイトルのローカライズ
			TitleLocalizer();

		}

		/*********************************************************************
		 * メソッド            ：TitleLocalizer
		 * 機能                ：LogDataのタイトル文字列を切り替える
		 *                     ：
		 * 前提条件            ：なし
		 * 
		 * エラー条件および発生理由：なし
		 * 戻り値                        ：なし
		 * パラメタ  データ型            ：説明
		 ********************************************************************/
		protected void TitleLocalizer()
		{
			//リソースファイルマネージャの作成
			TitleRM = new ResourceManager("GetSetlib.LogObjectTitle",typeof(NetworkObject).Assembly);

			//言語設定に合わせてイベント名などを変更する
			for(int i = 0 ; i < TitleNum.Length ; i++)
			{
				// The resource key is the column code as text, for example code 3 becomes key "3";
				// ResourceManager returns null for a missing key, which leaves that title null.
				TitleName[i] = TitleRM.GetString(TitleNum[i].ToString());
			}
		}

		/*********************************************************************
		 * メソッド            ：FormatTime 
		 * 機能                ：時刻指定函数
		 *                     ：　
		 * 前提条件            ：なし
		 * エラー条件および発生理由：なし
		 * 戻り値              ：string
		 * パラメタ  データ型  ：説明
		 ********************************************************************/
		protected string FormatTime(string binTime)
		{
			// Reads a fixed-width 14-character stamp with 1-based VB positions, so
			// "AAAABBCCDDEEFF" becomes "AAAA/BB/CC DD:EE:FF"; a shorter input yields empty pieces
			// from Mid but keeps the separators.
			string year = Microsoft.VisualBasic.Strings.Left(binTime, 4);
			string month = Microsoft.VisualBasic.Strings.Mid(binTime, 5, 2);
			string day = Microsoft.VisualBasic.Strings.Mid(binTime, 7, 2);
			string hour = Microsoft.VisualBasic.Strings.Mid(binTime, 9, 2);
			string min = Microsoft.VisualBasic.Strings.Mid(binTime, 11, 2);
			string sec = Microsoft.VisualBasic.Strings.Mid(binTime, 13, 2);
			return year + "/" + month + "/" + day + " " + hour + ":" + min + ":" + sec;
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

			//リソースファイルマネージャの作成
			LogTypeRM = new ResourceManager("GetSetlib.LogType",typeof(DetailObject).Assembly);
			ObjectTypeRM = new ResourceManager("GetSetlib.ObjectType",typeof(DetailObject).Assembly);

			double conv_num;

			switch(TitleNumber)
			{
				case (int)LogObjectNum.LogType: //ログ種別 ex 1,2,...
					rtnString = LogTypeRM.GetString(Target);
					break;
				case (int)LogObjectNum.LogSubType: //イベント番号 ex 1
					// Only values that parse as a number under invariant culture go to
					// GetLogSubType together with InterfaceVersion; any other text is shown
					// unchanged.
					if(Double.TryParse(Target, System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo,out conv_num)==true)
					{
						rtnString = GetLogSubType(Target, InterfaceVersion);
					}
					else{
						rtnString = Target;
					}
					break;
				case (int)LogObjectNum.TargetType: //オブジェクト種別 ex 1,2,...
					rtnString = ObjectTypeRM.GetString(Target);
					break;
				// Free-text columns are passed through Server.HtmlEncode before they reach the
				// table, while the resource-looked-up columns are not.
				case (int)LogObjectNum.DisplayName: //送信元/相手先 ex 127.0.0.1(192.168.100.1 192.168.200.100)
					rtnString = Server.HtmlEncode(Target);
					break;
				case (int)LogObjectNum.Message: //オブジェクト ex SwitchPPPAuthenticationMode
					rtnString = Server.HtmlEncode(Target);
					break;
				case (int)LogObjectNum.Time: //時刻
					rtnString = FormatTime(Target);
					break;
				default:
				{
					// Columns with no special case, such as Identifier, are passed through
					// unchanged.
					rtnString = Target;
					break;
				}
			}
			return rtnString;
		}


		/*** 動作 *************************************************************/
		public string[,] GetEnumObject()
		{
			// Fetches rows using the current SelectNum and ObjectType values, so those must be set
			// before this call.
			return enumObject.GetLog(SelectedNum,ObjectTypeNum);
		}
		public string[] GetDetailObject()
		{
			return null;
		}
		public void EnumLocalizer()
		{
			// The row count comes from total cells divided by columns: 3 rows of 7 columns give
			// Length 21 and 21 / 7 = 3. This relies on LogList having exactly TitleNum.Length
			// columns, and LogList must already be set through Enum_Data.
			for(int i = 0; i< LogList.Length / TitleNum.Length;i++)
			{
				for(int j = 0; j < TitleNum.Length;j++)
				{
					// Each cell is overwritten in place, so calling this twice would localize
					// already-localized text.
					LogList[i,j] = InfoLocalizer(LogList[i,j],TitleNum[j]);
				}
			}

		}
		public void DetailLocalizer()
		{
			return;
		}
		public void EnumTableMaker()
		{
			// Expects LogList to be localized already, since the table is drawn from its current
			// contents.
			enumObject.MakeLogTable(LogList,TitleName,SelectedNum);
		}
		public void DetailTableMaker()
		{
			return;
		}
		public void SetEnumDropDownList(DropDownList NumberList)
		{
			//安全に表示個数を取得(そのオブジェクトタイプの個数まで)するのこと
			UseWMIMethod NumberOfLogObject = new UseWMIMethod(LogObjectPath,"NumberOf");
			string query = "";

			// Zero or a negative value counts every log; for example, a value of 2 gives "SELECT *
			// From SwimLog Where SwimLog.LogType = 2".
			if(ObjectTypeNum > 0 )
			{
				query = "Where SwimLog.LogType = " + ObjectTypeNum;
			}

			NumberOfLogObject.InParams["QueryString"] = "SELECT * From SwimLog " + query;
			NumberOfLogObject.UseMethod();
			// The count returned by the NumberOf method caps the choices offered in the drop-down.
			int Number = Convert.ToInt32(NumberOfLogObject.OutParams["ReturnValue"]);


			enumObject.SetDropDownList(NumberList,Number);
		}

		/*** 属性 *************************************************************/
		public string[]	Detail_Data
		{
			get{return null;}
			set{}
		}
		public string[,]	Enum_Data
		{
			// The same array is read by EnumLocalizer and EnumTableMaker, so setting it replaces
			// their shared data.
			get{return LogList;}
			set{LogList = value;}
		}
		public string 	Object_Name
		{
			get{return null;}
			set{}
		}
		public int		enumShowNum
		{
			get{return enumObject.Show_Num;}
			set{enumObject.Show_Num = value;}
		}
		public int				SelectNum
		{
			get{return this.SelectedNum;}
			set{this.SelectedNum = value;}
		}
		public int[]		Write_List
		{
			set{}
			get{return null;}
		}
		public int				ObjectType
		{
			get{return this.ObjectTypeNum;}
			set{this.ObjectTypeNum = value;}
		}

		/// <summary>
		/// Default column order for the log list; a caller passing this as LogTitle gets Time in
		/// column 1, LogType in column 2, and so on.
		/// </summary>
		public static int[] LogTitle = new int[]{
			(int)LogObjectNum.Identifier,
			(int)LogObjectNum.Time,
			(int)LogObjectNum.LogType,
			(int)LogObjectNum.LogSubType,
			(int)LogObjectNum.TargetType,
			(int)LogObjectNum.DisplayName,
			(int)LogObjectNum.Message
		}; //一覧に必要な場所
	}
}
