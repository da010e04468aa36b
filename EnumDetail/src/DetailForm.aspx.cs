/*
 * Shows the detail table for one object named in the query string. OnInit picks the IBasicAction
 * implementation from the list type. It then runs GetDetailObject, DetailLocalizer and
 * DetailTableMaker in that order. This happens on every request, postbacks included, so the table
 * exists before the button handlers run. WriteButton_Click writes properties back through the
 * object, and ReNewButton_Click clears the table and repeats the same three steps.
 */
using System;
using System.Data;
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
	/// DetailForm の概要の説明です。
	/// </summary>
	public class DetailForm : ObjectInfo
	{
		protected System.Web.UI.WebControls.Table ObjectTable;
		protected IBasicAction BasicObject;

		private string resDeviceTitle = "DeviceTitle";
		private string resActionTitle = "ActionTitle";
		private string resSNMPParamTitle = "SNMPParameterTitle";
		protected System.Resources.ResourceManager FPRM;

		protected bool IsChild;
		protected bool IsAF;

		/// <summary>
		///	リストタイプ
		/// </summary>
		protected string ListType;
		protected System.Web.UI.WebControls.Label FormTitleLabel;
		protected System.Web.UI.WebControls.Button WriteButton;
		protected System.Web.UI.WebControls.Button ReNewButton;
		private void Page_Load(object sender, System.EventArgs e)
		{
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
			// CurrentCulture needs a specific culture, while the UI culture used by resource
			// lookups takes the name as given.
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(TopLanguage);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(TopLanguage);

			FPRM = new ResourceManager("EnumDetail.FrontPageNO", typeof(DetailForm).Assembly);
			ListType = Request.QueryString[strListType];
			string ObjectName = Request.QueryString[strObjectName];
			// Convert.ToInt32 turns a missing session value into 0.
			int InterfaceVersion = Convert.ToInt32(Session[Session_InterfaceVersion]);
			// Device, device-from-port, port and stack lists share NetworkObject. The SNMP
			// parameter list needs the engine values from the query. Any other list type,
			// including none, falls through to ActionFilter.
			if(ListType == strDevice || ListType == strDeviceFromPort || 
				ListType == strPort || ListType == strStack) 
			{
				BasicObject = new 
					NetworkObject(ObjectTable,ListType,ObjectName);
				FormTitleLabel.Text = FPRM.GetString(resDeviceTitle);
			}
			else if(ListType == strSNMPParam)
			{
				string EngineID = Request.QueryString[strEngineID];
				string EngineBoots = Request.QueryString[strEngineBoots];
				string NodeType = Request.QueryString[strNode];
				// The object name is passed through base.URLDecodeForJS before the SNMP parameter
				// is built from it.
				ObjectName = base.URLDecodeForJS(ObjectName);

				BasicObject =
					new SNMPParameter(ObjectTable,ListType,NodeType,ObjectName,EngineID,EngineBoots,InterfaceVersion);
				FormTitleLabel.Text = FPRM.GetString(resSNMPParamTitle);
			}
			else
			{
				BasicObject =
					new ActionFilter(ListType,ObjectName,ObjectTable,InterfaceVersion);
				FormTitleLabel.Text = FPRM.GetString(resActionTitle);
			}

			// Loading, localizing and table building run in this fixed order, here and again in
			// ReNewButton_Click.
			BasicObject.Detail_Data = BasicObject.GetDetailObject();

			BasicObject.DetailLocalizer();

			//実テーブルを作成
			BasicObject.DetailTableMaker();
		}
		
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{    
			this.WriteButton.Click += new System.EventHandler(this.WriteButton_Click);
			this.ReNewButton.Click += new System.EventHandler(this.ReNewButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// The cast requires BasicObject to be a NetworkObject, which OnInit creates only for the
		/// device, device-from-port, port and stack list types.
		/// </summary>
		private void WriteButton_Click(object sender, System.EventArgs e)
		{
			((NetworkObject) BasicObject).WriteProperty();
		}

		private void ReNewButton_Click(object sender, System.EventArgs e)
		{
			//Tableをクリアした後、再び、NOからデータをロードする。
			//列を消して、以下を再作動
			ObjectTable.Rows.Clear();
			BasicObject.Detail_Data = BasicObject.GetDetailObject();
			BasicObject.DetailLocalizer();
			BasicObject.DetailTableMaker();
		}

	}
}
