/*
 * Lets the user choose which columns the device list and the port list show, and keeps each choice
 * in its own cookie. OnInit sets the thread cultures and creates the resource managers before
 * Page_Load reads any caption. On the first request Page_Load localizes the captions and sets a
 * check flag for each column from the matching cookie, keeping the built-in defaults when there is
 * none. It then fills both check box lists from the column ID arrays. SetButton_Click needs at
 * least one box checked in each list and writes both cookies through SetCookie; CloseButton_Click
 * closes the browser window with a script.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Globalization;
using System.Threading;
using WebOption;

namespace EnumDetail
{
	/// <summary>
	/// ChoiceForm の概要の説明です。
	/// </summary>
	public class ChoiceForm : ObjectInfo
	{
		protected System.Web.UI.WebControls.CheckBoxList DeviceTitleList;
		protected System.Web.UI.WebControls.CheckBoxList PortTitleList;
		protected System.Web.UI.WebControls.Table MyTable;
		protected System.Web.UI.WebControls.Label PortTitleLabel;
		protected System.Web.UI.WebControls.Label DeviceTitleLabel;

		//Resourceを追加する。
		protected string[] strFPCNT = {"reference","subnet","no","all","set","devicetitle","porttitle","formtitle","close"};
		private int Selected = 1; //項目が選択されていることを意味する。（クッキーからのアクセスのとき）
		private int NotSelected = 0;
		private string strWarningMsg = "warningmsg";
		private string strSetSuccess = "SetSuccess";
		private string strSetFailure = "SetFailure";

		/// <summary>
		/// Device column IDs in display order; each item's value is the ID and its text comes from
		/// NOTitleRM with the ID as the key.
		/// </summary>
		private int[] DeviceTitleListNum = 
							new int[]{
								(int)NetworkObjectNum.DisplayName,
								(int)NetworkObjectNum.ObjectType,
								(int)NetworkObjectNum.NodeStatus,
								(int)NetworkObjectNum.DNSName,
								(int)NetworkObjectNum.IpAddress,
								(int)NetworkObjectNum.SubnetMask,
								(int)NetworkObjectNum.Ipv6Address,
								(int)NetworkObjectNum.MacAddress,
								(int)NetworkObjectNum.PollingInterval,
								(int)NetworkObjectNum.SnmpVersion,
								(int)NetworkObjectNum.ReadSNMPParameterName,
								(int)NetworkObjectNum.WriteSNMPParameterName,
								(int)NetworkObjectNum.TrapAddress,
								(int)NetworkObjectNum.SysName,
								(int)NetworkObjectNum.SysObjectID,
								(int)NetworkObjectNum.DeviceNumber,
								(int)NetworkObjectNum.Description};
		/// <summary>
		/// Default flags matched to DeviceTitleListNum by index. With no device cookie, SubnetMask,
		/// PollingInterval, SnmpVersion, both SNMP parameter names, SysName, SysObjectID and
		/// DeviceNumber start unchecked, and the other nine columns start checked.
		/// </summary>
		private int[] DeviceSelectedList =
							new int[]{1,1,1,1,1,0,1,1,0,0,0,0,1,0,0,0,1};	
		/// <summary>
		/// Port column IDs, read by the same index as PortSelectedList.
		/// </summary>
		private int[] PortTitleListNum = 
							new int[]{
								(int)NetworkObjectNum.DisplayName,
								(int)NetworkObjectNum.PortStatus,
								(int)NetworkObjectNum.PortNumber,
								(int)NetworkObjectNum.IpAddress,
								(int)NetworkObjectNum.MacAddress,
								(int)NetworkObjectNum.SubnetMask,
								(int)NetworkObjectNum.PortType,
								(int)NetworkObjectNum.Description};
		/// <summary>
		/// Default port flags, read by index alongside PortTitleListNum; those entries are all 1,
		/// so with no port cookie every port column starts checked.
		/// </summary>
		private int[] PortSelectedList =
							new int[]{1,1,1,1,1,1,1,1,1,1};
		private int[] NodeSelectedList =
							new int[]{1,1,1,1};
		protected System.Web.UI.WebControls.Label WarningLabel;
		protected System.Web.UI.WebControls.Label FormTitleLabel;
		protected System.Web.UI.WebControls.Button SetButton;
		protected System.Web.UI.WebControls.Button CloseButton;

		protected System.Resources.ResourceManager FPRM;
		protected System.Resources.ResourceManager NodeTypeRM;//2010/04/12
		protected System.Resources.ResourceManager NOTitleRM;//2010/04/12
		/// <summary>
		/// Positions in strFPCNT; Page_Load applies only DeviceTitle, PortTitle, SetButton,
		/// FormTitle and Close.
		/// </summary>
		protected enum RMNumber
		{
			Reference = 0,
			Subnet = 1,
			Type = 2,
			SubnetItem = 3,
			SetButton = 4,
			DeviceTitle = 5,
			PortTitle = 6,
			FormTitle = 7,
			Close = 8
		}


		#region ページ初期化
		/// <summary>
		/// ページロード
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Captions and both lists are built on the first request only; postbacks leave them as
			// they are.
			if(!IsPostBack)
			{//TO Select Language
				// Each resource key is applied to the control whose RMNumber position matches the
				// index.
				for(int i = 0; i < strFPCNT.Length; i++)
				{
					switch(i)
					{
						case (int)RMNumber.DeviceTitle :
							DeviceTitleLabel.Text = FPRM.GetString(strFPCNT[i]);
							break;
						case (int)RMNumber.PortTitle :
							PortTitleLabel.Text = FPRM.GetString(strFPCNT[i]);
							break;
						case (int)RMNumber.SetButton :
							SetButton.Text = FPRM.GetString(strFPCNT[i]);
							break;
						case (int)RMNumber.FormTitle :
							FormTitleLabel.Text = FPRM.GetString(strFPCNT[i]);
							break;
						case (int)RMNumber.Close :
							CloseButton.Text = FPRM.GetString(strFPCNT[i]);
							break;
						default :
							break;
					}
				}
				//クッキーの情報をもとにデバイスリストに表示するNode記号を調べる。
				HttpCookie devicecookie = Request.Cookies[strDeviceTitle];
				HttpCookie portcookie = Request.Cookies[strPortTitle];

				// A column ends Selected when any cookie value equals its ID and NotSelected
				// otherwise. An absent or empty cookie keeps the defaults, and a value that isn't
				// an integer makes Convert.ToInt32 throw.
				if(devicecookie != null)
				{
					for(int j = 0; j < DeviceTitleListNum.Length; j++)
					{
						for(int i = 0; i < devicecookie.Values.Count; i++)
						{
							if(DeviceTitleListNum[j] == Convert.ToInt32(devicecookie.Values[i]))
							{
								DeviceSelectedList[j] = Selected;
								break;
							}
							else
							{
								DeviceSelectedList[j] = NotSelected;
							}
						}
					}
				}
				// Same rule for ports: a port cookie holding only the DisplayName and PortNumber
				// IDs leaves just those two port columns checked.
				if(portcookie != null)
				{
					for(int j = 0; j < PortTitleListNum.Length; j++)
					{
						for(int i = 0; i < portcookie.Values.Count; i++)
						{
							if(PortTitleListNum[j] == Convert.ToInt32(portcookie.Values[i]))
							{
								PortSelectedList[j] = Selected;
								break;
							}
							else
							{
								PortSelectedList[j] = NotSelected;
							}
						}
					}
				}
				// Flags are final by now, so each device item is created already checked or
				// unchecked, in the order of DeviceTitleListNum.
				for(int i = 0; i < DeviceTitleListNum.Length; i++)
				{
					int NodeNum  = DeviceTitleListNum[i];
					ListItem item = new ListItem();
					item.Text = NOTitleRM.GetString(NodeNum.ToString());
					item.Value = NodeNum.ToString();
					if(DeviceSelectedList[i] == Selected)
					{
						item.Selected = true; 
					}
					else
					{
						item.Selected = false; 
					}
					DeviceTitleList.Items.Add(item);
				}
				// Port items are built the same way from PortTitleListNum and PortSelectedList.
				for(int i = 0; i < PortTitleListNum.Length; i++)
				{
					int NodeNum  = PortTitleListNum[i];
					ListItem item = new ListItem();
					item.Text = NOTitleRM.GetString(NodeNum.ToString());
					item.Value = NodeNum.ToString();
					if(PortSelectedList[i] == Selected)
					{
						item.Selected = true; 
					}
					else
					{
						item.Selected = false; 
					}
					PortTitleList.Items.Add(item);
				}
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

			string TopLanguage;
			TopLanguage = GetTopLanguage();

			// CurrentCulture needs a specific culture, while the UI culture used by
			// ResourceManager lookups takes the name as given.
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(TopLanguage);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(TopLanguage);

			// The resource managers are created here, so they already exist when Page_Load and the
			// button handlers call GetString.
			FPRM = new ResourceManager("EnumDetail.FrontPageCNT",typeof(ChoiceForm).Assembly);
			NodeTypeRM = new ResourceManager("GetSetlib.ObjectType",typeof(WebOption.ObjectInfo).Assembly);
			NOTitleRM = new ResourceManager("GetSetlib.NetworkObjectTitle",typeof(WebOption.ObjectInfo).Assembly);
		}
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{    
			this.SetButton.Click += new System.EventHandler(this.SetButton_Click);
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region SetButton_Click
		//=========================================
		/// <summary>
		/// 処理名:SetButton_Click
		/// 機能	:セットボタンを押下したときの処理
		///	: 選択された項目に対しクッキーを作成する。
		///	: そして、クッキーを書き込み、ChoiceFormの
		///	: キャプションを付け直す。
		/// 引数	:
		/// 戻り値:
		///	:
		/// 作成日:2008/6/10
		/// 所属	:
		/// 作成者:2008/6/10
		/// 更新者:
		/// 更新日:
		/// 備考	:
		/// </summary>
		private void SetButton_Click(System.Object sender, System.EventArgs e)
		{
			// Both lists need at least one checked box; otherwise the warning is shown and neither
			// cookie is written.
			if(DeviceTitleList.SelectedItem == null || PortTitleList.SelectedItem == null)
			{
				FPRM = new ResourceManager("EnumDetail.FrontPageCNT",typeof(ChoiceForm).Assembly);
				WarningLabel.ForeColor = System.Drawing.Color.Red;//文書設定
				WarningLabel.Text = FPRM.GetString(strWarningMsg);
				return;
			}
			WarningLabel.Text = "";
			//クッキーは必ず作成しなければならない。そうして追加する。
			HttpCookie DeviceTitleCookie = new HttpCookie(strDeviceTitle);
			// Both cookies are built new, so the browser's earlier subkeys under these names are
			// replaced rather than merged.
			HttpCookie PortTitleCookie = new HttpCookie(strPortTitle);

			//チェックされたものをループで回して、クッキーに
			try
			{
				// The device cookie is written first; if that throws, the port cookie is not
				// written and the failure message is shown.
				SetCookie(DeviceTitleCookie, DeviceTitleList);
				SetCookie(PortTitleCookie,PortTitleList);

				WarningLabel.ForeColor = System.Drawing.Color.Blue;
				WarningLabel.Text = FPRM.GetString(strSetSuccess);
			}
			catch
			{
				WarningLabel.ForeColor = System.Drawing.Color.Red;
				WarningLabel.Text = FPRM.GetString(strSetFailure);
			}
		}
		/// <summary>
		///	クッキーを呼び出し元により分別して書き込む。
		/// </summary>
		private void SetCookie(HttpCookie cookie,object sender)
		{
			// Fills the cookie according to the type of sender. A CheckBoxList gives one subkey
			// per checked item, named by its index and holding its value. A TextBox gives its text
			// as the single value, and anything else gives its ToString. Both calls in
			// SetButton_Click pass a CheckBoxList.
			if(sender is CheckBoxList)
			{
				CheckBoxList sendercheckbox = sender as CheckBoxList;
				for(int i = 0; i < sendercheckbox.Items.Count; i++)
				{
					if(sendercheckbox.Items[i].Selected)
					{
						cookie.Values[i.ToString()] = sendercheckbox.Items[i].Value;
					}
				}
			}
			else if(sender is TextBox)
			{
				TextBox sendertextbox = sender as TextBox;
				cookie.Value = sendertextbox.Text;
			} //選択インデックスでない場合ストリングがここにくるようにする
			else
			{
				cookie.Value = sender.ToString();
			}
			// The cookie is added to the response in every branch.
			Response.Cookies.Add(cookie);
		}
		#endregion

		#region Closeボタン
		/// <summary>
		/// 処理名:Closeボタン
		/// 機能	:Closeボタンを押下したときの処理
		///	: 画面を閉じる
		/// 引数	:
		/// 戻り値:
		///	:
		/// 作成日:2009/9/8
		/// 所属	:
		/// 作成者:2009/9/8
		/// 更新者:
		/// 更新日:
		/// 備考	:
		/// </summary>
		private void CloseButton_Click(System.Object sender, System.EventArgs e)
		{
			// Writes a script into the response that closes the browser window holding this form.
			Response.Write("<script language='javascript'> window.close() </script>");
		}
		#endregion
	}
}
