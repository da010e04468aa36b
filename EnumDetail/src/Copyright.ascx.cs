namespace EnumDetail
{
	using System;
	using System.Drawing.Text;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Copyright の概要の説明です。
	/// </summary>
	public class Copyright : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label ProductLabel;
		protected System.Web.UI.WebControls.Label CopyrightLabel;

		#region Web フォーム デザイナで生成されたコード
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: この呼び出しは、ASP.NET Web フォーム デザイナで必要です。
			//
			InitializeComponent();
			base.OnInit(e);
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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Both session keys must already be set; if either one is missing, ToString is called
			// on null and throws.
			ProductLabel.Text = Session["Session_DisplayProductName"].ToString();
			CopyrightLabel.Text = Session["Session_Copyright"].ToString();
		}
	}
}
