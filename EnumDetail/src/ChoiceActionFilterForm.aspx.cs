/*
 * Lets the user pick which action filter columns to show and keeps that choice in a cookie. OnInit
 * sets the thread cultures from GetTopLanguage before creating the two resource managers, so every
 * later GetString call returns text in that language. On the first request Page_Load localizes the
 * captions and fills the check box list. Each entry is checked when the cookie names it, and every
 * entry is checked when there is no cookie. SetButton_Click writes the checked values back into
 * the cookie, and CloseButton_Click sends a script that closes the browser window.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Threading;
using WebOption;

namespace EnumDetail
{
	/// <summary>
	/// ChoiceActionFilterForm の概要の説明です。
	/// </summary>
	public class ChoiceActionFilterForm : ObjectInfo
	{
		protected System.Web.UI.WebControls.CheckBoxList ActionFilterCheckBoxList;
		protected System.Web.UI.WebControls.Label ActionFilterTitleLabel;
		protected System.Web.UI.WebControls.Table MyTable;
		protected System.Resources.ResourceManager FrontPageRM;
		protected System.Resources.ResourceManager ActionFilterTitleRM;

		/// <summary>
		/// Resource keys indexed by RMNumber, for example position 2 for the Set button and
		/// position 4 for Close; position 0 matches no case in TopPageLocalizer, so it is not read.
		/// </summary>
		protected string[] strFP = {"reference","actiontitle","set","formtitle","close"};
		/// <summary>
		/// Flag values stored per entry in ActionFilterSelectedList.
		/// </summary>
		protected int Selected = 1;
		protected int NotSelected = 0;
		protected string strWarningMsg = "warningmsg";
		protected string strSetSuccess = "SetSuccess";
		protected string strSetFailure = "SetFailure";

		/// <summary>
		/// Action filter IDs in display order; each becomes a check box whose value is the ID and
		/// whose text is read from ActionFilterTitleRM with the ID as the key.
		/// </summary>
		protected int[] ActionFilterTitleList = new int[]{
			(int)ActionFilterNum.LogSubType,
			(int)ActionFilterNum.LogType,
			(int)ActionFilterNum.ActionID,
			(int)ActionFilterNum.InternalName,
			(int)ActionFilterNum.Address,
			(int)ActionFilterNum.SysObjectID};
		/// <summary>
		/// Check flags matched to ActionFilterTitleList by index; all 1, so every box starts
		/// checked when no cookie exists.
		/// </summary>
		protected int[] ActionFilterSelectedList = new int[]{1,1,1,1,1,1};
		protected System.Web.UI.WebControls.Label WarningLabel;
		protected System.Web.UI.WebControls.Label FormTitleLabel;
		protected System.Web.UI.WebControls.Button SetButton;
		protected System.Web.UI.WebControls.Button CloseButton;
		protected enum RMNumber
		{
			Reference = 0,
			TitleLabel = 1,
			SetButton = 2,
			FormTitle = 3,
			Close = 4
		}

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

			// CurrentCulture needs a specific culture, so a neutral name such as ja becomes ja-JP;
			// the UI culture, which ResourceManager lookups use, takes the name as given.
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(TopLanguage);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(TopLanguage);

			// FrontPageRM supplies captions and status messages, while ActionFilterTitleRM below
			// supplies the text of each list entry.
			FrontPageRM = new ResourceManager("EnumDetail.FrontPageCAFT",
							typeof(ChoiceActionFilterForm).Assembly);

			ActionFilterTitleRM = new ResourceManager("GetSetlib.ActionFilterTitle",
										typeof(WebOption.ObjectInfo).Assembly);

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

		#region ページロードアクションフィルター
		//=========================================
		/// <summary>
		/// 処理名:ページロード
		/// 機能	:リスト用アクションフィルターのリクエストと
		///	: クッキーを取得し、アクションフィルター変数の
		///	: セットを行う
		/// 引数	:
		/// 戻り値:
		///	:
		/// 作成日:2010/02/01
		/// 所属	:
		/// 作成者:2010/02/01
		/// 更新者:
		/// 更新日:
		/// 備考	:
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Captions and list items are set up on the first request only; postbacks leave them
			// as they are.
			if(!IsPostBack)
			{
				TopPageLocalizer();
				SetActionFilterTitle();
			}
		}
		#endregion
		private void SetButton_Click(System.Object sender, System.EventArgs e)
		{
			// No box checked: the warning is shown, no cookie is written, and any cookie saved
			// earlier stays unchanged.
			if(ActionFilterCheckBoxList.SelectedItem == null)
			{
				WarningLabel.ForeColor = System.Drawing.Color.Red;
				WarningLabel.Text = FrontPageRM.GetString(strWarningMsg);
				return;
			}
			WarningLabel.Text = "";
			// Each checked box becomes a subkey named by its position and holding its ID; checking
			// only the first and third boxes gives subkeys 0 and 2, holding the LogSubType and
			// ActionID values.
			HttpCookie cookie = new HttpCookie(strAFTitle);
			for(int i = 0; i < ActionFilterCheckBoxList.Items.Count; i++)
			{
				if(ActionFilterCheckBoxList.Items[i].Selected)
				{
					cookie.Values[i.ToString()] = ActionFilterCheckBoxList.Items[i].Value;
				}
			}
			// Any exception while adding the cookie is caught and shown as the failure message
			// instead of the success message.
			try
			{
				Response.Cookies.Add(cookie);
				WarningLabel.ForeColor = System.Drawing.Color.Blue;
				WarningLabel.Text = FrontPageRM.GetString(strSetSuccess);
			}
			catch
			{
				WarningLabel.ForeColor = System.Drawing.Color.Red;
				WarningLabel.Text = FrontPageRM.GetString(strSetFailure);
			}
		}
		/// <summary>
		/// Writes a script into the response that closes the browser window holding this form.
		/// </summary>
		private void CloseButton_Click(System.Object sender, System.EventArgs e)
		{
			//2010/04/06 ChoiceActionFilterFormを閉じる
			Response.Write("<script language='javascript'> window.close() </script>");
		}

		/// <summary>
		/// トップ画面ローカライズ
		/// </summary>
		private void TopPageLocalizer()
		{
			// Walks every resource key and applies it to the control whose RMNumber position
			// matches the index.
			for(int i = 0; i < strFP.Length; i++)
			{
				switch(i)
				{
					case (int)RMNumber.TitleLabel :
						ActionFilterTitleLabel.Text = FrontPageRM.GetString(strFP[i]);
						break;
					case (int)RMNumber.SetButton :
						SetButton.Text = FrontPageRM.GetString(strFP[i]);
						break;
					case (int)RMNumber.FormTitle :
						FormTitleLabel.Text = FrontPageRM.GetString(strFP[i]);
						break;
					case (int)RMNumber.Close :
						CloseButton.Text = FrontPageRM.GetString(strFP[i]);
						break;
					default :
						break;
				}
			}
		}

		/// <summary>
		/// クッキーの情報をもとにアクションフィルター項目を設定する。
		/// </summary>
		private void SetActionFilterTitle()
		{
			// A missing cookie leaves ActionFilterSelectedList at its defaults.
			HttpCookie cookie = Request.Cookies[strAFTitle];
			if(cookie != null)
			{
				// For each ID, the cookie values are scanned by position: a match sets Selected
				// and stops, and a mismatch sets NotSelected. The flag therefore ends up Selected
				// only when some value equals the ID. A cookie with no values keeps the defaults,
				// and a value that isn't an integer makes Convert.ToInt32 throw.
				for(int j = 0; j < ActionFilterSelectedList.Length; j++)
				{
					for(int i = 0; i < cookie.Values.Count; i++)
					{
						if(ActionFilterTitleList[j] == Convert.ToInt32(cookie.Values[i]))
						{
							ActionFilterSelectedList[j] = Selected;
							break;
						}
						else
						{
							ActionFilterSelectedList[j] = NotSelected;
						}
					}
				}
			}
			// Builds one check box per ID in the order of ActionFilterTitleList and checks it from
			// the flag with the same index.
			for(int i = 0; i < ActionFilterTitleList.Length; i++)
			{
				ListItem item = new ListItem();
				item.Text = ActionFilterTitleRM.GetString(ActionFilterTitleList[i].ToString());
				item.Value = ActionFilterTitleList[i].ToString();
				if(ActionFilterSelectedList[i] == Selected)
				{
					item.Selected = true; 
				}
				else
				{
					item.Selected = false; 
				}
				ActionFilterCheckBoxList.Items.Add(item);
			}
		}
	}
}
