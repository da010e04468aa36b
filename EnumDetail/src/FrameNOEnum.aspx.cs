/*
 * Builds a two-frame device view by writing a frame URL into each literal. OnInit points the left
 * frame at DeviceQuery.aspx and the right frame at EnumObjectForm.aspx. Both URLs carry the
 * parent-device list type, or the child-device type plus the URL-encoded object name. On first
 * load the page also expires any Subnet cookie the browser sent.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;

namespace EnumDetail
{
	/// <summary>
	/// FrameNOEnum の概要の説明です。
	/// </summary>
	public class FrameNOEnum : WebOption.ObjectInfo
	{
		protected System.Web.UI.WebControls.Literal LiteralLeftFrame;
		protected System.Web.UI.WebControls.Literal LiteralRightFrame;
		protected string ListType;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				HttpCookie hp = Request.Cookies[strSubnet];
				if(hp != null)
				{
					// A response cookie with a past expiry makes the browser delete its stored
					// copy.
					Response.Cookies[strSubnet].Expires = DateTime.Now.AddDays(-1);
				}
			}
		}

		#region OnInit
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: この呼び出しは、ASP.NET Web フォーム デザイナで必要です。
			//
			InitializeComponent();
			base.OnInit(e);
			ListType = Request.QueryString[strListType];
			// Any other ListType, including none, produces a child-device view.
			if(ListType == strParentDevice)
			{
          LiteralLeftFrame.Text = DeviceQueryURL+"?"+strListType+"="+strParentDevice;
          LiteralRightFrame.Text = EnumObjectFormURL+"?"+strListType+"="+strParentDevice;
				return;
			}
			// Encoded again because the name goes back into both frame query strings.
			string ObjectName = Server.UrlEncode(Request.QueryString[strObjectName]);
        LiteralLeftFrame.Text = DeviceQueryURL+"?"+strListType+"="+strChildDevice+"&"+strObjectName+"="+ObjectName;
        LiteralRightFrame.Text = EnumObjectFormURL+"?"+strListType+"="+strChildDevice+"&"+strObjectName+"="+ObjectName;
		}
		#endregion

		#region initialize
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
