/*
 * Target page of the application's error redirect; it adds nothing beyond the designer wiring and
 * what it inherits from ObjectInfo.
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
	/// ErrorForm の概要の説明です。
	/// </summary>
	public class ErrorForm : WebOption.ObjectInfo
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region OnInit
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: この呼び出しは、ASP.NET Web フォーム デザイナで必要です。
			//
			InitializeComponent();
			base.OnInit(e);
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
