/*
 * Presents the device search form: a filter text box and, for the parent device listing, a subnet
 * drop-down filled from WMI. The first request localizes the captions, restores the filter text
 * from the query string and builds the subnet list. Any postback stores the chosen subnets in a
 * cookie for the parent device listing. It then redirects to the object list page with the object
 * name, filter text and list type. OnInit reads ListType before Page_Load and OnPreRender use it,
 * and OnPreRender hides the subnet controls for other list types.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Management;
using System.Resources;
using System.Globalization;
using System.Threading;
using WebOption;

namespace EnumDetail
{
	/// <summary>
	/// DeviceQuery の概要の説明です。
	/// </summary>
	public class DeviceQuery : ObjectInfo
	{
		#region メンバ変数
		protected System.Web.UI.WebControls.DropDownList SubnetList;
		protected System.Web.UI.WebControls.Label Subnet_Label;
		protected System.Web.UI.WebControls.Label Reference_Label;
		protected System.Web.UI.WebControls.TextBox CharFindTextBox;
		protected System.Web.UI.WebControls.Table MyTable;
		protected System.Web.UI.WebControls.Button GetButton;

		//Resourceを追加する。
		protected string[] strFPCNT = {"reference","subnet","no","all","get","devicetitle","porttitle","formtitle"};
		/// <summary>
		/// Value of the first drop-down entry, which stands for every subnet.
		/// </summary>
		private string strAll = "All";
		private int[] NodeSelectedList = new int[]{1,1,1,1};

		protected System.Resources.ResourceManager FPRM;
		protected System.Resources.ResourceManager NOTitleRM;
		private string ListType;
		/// <summary>
		/// Positions in strFPCNT; Page_Load applies Reference, Subnet, SubnetItem and GetButton.
		/// </summary>
		protected enum RMNumber
		{
			Reference = 0,
			Subnet = 1,
			Type = 2,
			SubnetItem = 3,
			GetButton = 4,
			DeviceTitle = 5,
			PortTitle = 6,
			FormTitle = 7
		}
		#endregion

		#region ページロード
		/// <summary>
		/// ページロード
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{//以下はトップページに戻ってきた場合の処理である。
				// When the page is reached again with a filter text in the query, that text is put
				// back in the box.
				if(Request.QueryString[strReferenceCharacter] != null)
				{
					CharFindTextBox.Text = Request.QueryString[strReferenceCharacter];
				}

				//TO Select Language
				for(int i = 0; i < strFPCNT.Length; i++)
				{
					switch(i)
					{
						case (int)RMNumber.Reference :
							Reference_Label.Text = FPRM.GetString(strFPCNT[i]);
							break;
						case (int)RMNumber.Subnet :
							Subnet_Label.Text = FPRM.GetString(strFPCNT[i]);
							break;
						// Adds the localized all entry with value All at index 0 and selects it,
						// so any subnets added later start at index 1.
						case (int)RMNumber.SubnetItem :
							ListItem item = new ListItem();
							item.Text =  FPRM.GetString(strFPCNT[i]);
							item.Value = strAll;
							SubnetList.Items.Add(item);
							SubnetList.Items[0].Selected = true;//初回読み込み時はすべてを表示設定
							break;
						case (int)RMNumber.GetButton :
							GetButton.Text = FPRM.GetString(strFPCNT[i]);
							break;
						default :
							break;
					}
				}

				//サブネットのリストを作成する。

				if(ListType == strParentDevice)
				{
					string WQL = "SELECT SubnetName, NetworkID FROM Subnet";
					Connect con = new Connect(WMINameSpace,WQL);
					// Each subnet becomes an entry whose text is the name followed by its
					// NetworkID in parentheses and whose value is the URL-encoded name; name A
					// with ID N shows as A(N) with value A.
					foreach(ManagementObject obj in con.searcher.Get())
					{
						string SubnetItemValue = obj["SubnetName"].ToString() +
												"(" + obj["NetworkID"].ToString() + ")";
						string SubnetItemKey = obj["SubnetName"].ToString();
						SubnetItemKey = Server.UrlEncode(SubnetItemKey);
						ListItem item = new ListItem(SubnetItemValue,SubnetItemKey);
						SubnetList.Items.Add(item);
					}

					//メニューの選択画面からきたばあい
					if(Request.QueryString[strSubnet] != null)
					{
						// The query value is used as a list index in which 0 is the All entry and
						// 1 the first subnet; a value that isn't an integer makes Convert.ToInt32
						// throw.
						SubnetList.SelectedIndex = 
										Convert.ToInt32(Request.QueryString[strSubnet]);
					}
				}
			}
			else
			{//データ送信の場合～以下はこの中に記述することに
				HttpCookie SubnetCookie = new HttpCookie(strSubnet);

				// With All chosen, the cookie lists every subnet value under subkeys 1 to n and
				// skips the All entry at index 0. With three subnets, subkeys 1, 2 and 3 are
				// written. With one subnet chosen, the cookie holds only that value under subkey
				// 0.
				if(SubnetList.SelectedValue== strAll)
				{
					//クッキーはサブネット名で作る。
					for(int i = 1; i < SubnetList.Items.Count; i++)
					{
						SubnetCookie.Values.Add(i.ToString(), SubnetList.Items[i].Value);
					}
				}
				else
				{
					SubnetCookie.Values.Add("0",SubnetList.SelectedValue);
				}
				
				// The child view has no subnet list: it leaves the device list's cookie as it is.
				if(ListType == strParentDevice)
				{
					Response.Cookies.Add(SubnetCookie);
				}

				//今まであった接続形態での検索方法
				string Word = Server.UrlEncode(Request.QueryString[strObjectName]);
				string FilterWord = Server.UrlEncode(CharFindTextBox.Text);
				FilterWord = Server.UrlEncode(FilterWord);
				string RedirectURL;
				RedirectURL = EnumObjectFormURL + "?";
				RedirectURL += strObjectName + "=" + Word;
				RedirectURL += "&" + strReferenceCharacter + "=" + FilterWord;
				RedirectURL += "&" + strListType + "=" + Request.QueryString[strListType];

				Response.Redirect(RedirectURL);
			}
		}
		#endregion

		#region Web フォーム デザイナで生成されたコード
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: この呼び出しは、ASP.NET Web フォーム デザイナで必要です。
			//
			InitializeComponent();
			base.OnInit(e);

			//現在のカルチャをセットする。
			//以下リソースが見つからないという可能性もなくはない
			string TopLanguage;
			TopLanguage = GetTopLanguage();
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(TopLanguage);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(TopLanguage);
			FPRM = new ResourceManager("EnumDetail.FrontPageCNT",typeof(DeviceQuery).Assembly);
			NOTitleRM = new ResourceManager("EnumDetail.NOTableIndex",
				typeof(DeviceQuery).Assembly);
			ListType = Request.QueryString[strListType];
		}
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// 処理名:クエリページサブネットリスト
		/// 機能	:クエリページがデバイスリストページという
		///	: 位置づけであるときに、下のいずれかが返されている
		///	: 下のいずれかが返されていなければサブネットリストを
		///	: 表示しないようにしている
		/// 引数	:
		/// 戻り値:
		///	:
		/// 作成日:2008/5/15
		/// 所属	:
		/// 作成者:2008/5/15
		/// 更新者:
		/// 更新日:
		/// 備考	:
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			// Subnet controls appear only for the parent device listing, the only case in which
			// Page_Load fills the list from WMI.
			if(ListType == strParentDevice)
			{
				Subnet_Label.Visible = true;
				SubnetList.Visible = true;
			}
			else
			{
				Subnet_Label.Visible = false;
				SubnetList.Visible = false;
				// For any other list type MyTable must have at least three rows, since the first
				// cell of row 2 is given a white background.
				MyTable.Rows[2].Cells[0].BackColor = System.Drawing.Color.FromName("#FFFFFF");
			}
		}

		private void GetButton_Click(object sender, System.EventArgs e)
		{
		}
	}
}
