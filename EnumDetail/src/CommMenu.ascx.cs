/*
 * Stops the shared menu from linking to the page already shown and, outside the parent device
 * listing, makes its links open in the same window. On every load it runs SetDisable and then
 * SetTargetTag, and both test the raw request URL.
 */
namespace EnumDetail
{
	using System;
	using System.Drawing.Text;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		CommMenu の概要の説明です。
	/// </summary>
	public class CommMenu : System.Web.UI.UserControl 
	{
		protected HyperLink Menu;
		protected HyperLink Subnet;
		protected HyperLink Vlan;
		protected HyperLink EnumDevice;
		protected HyperLink EnumFilter;
		protected HyperLink Task;
		protected HyperLink Log;
		protected HyperLink Set;
		protected HyperLink Help;
		protected HyperLink Login;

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
			SetDisable();
			SetTargetTag();
		}
		/// <summary>
		///		現在表示しているページのパラメータにより、リンク先を無効にする
		/// </summary>
		private void SetDisable()
		{
			string RawUrl = Request.RawUrl;
			string KIND ="listtype=ParentDevice";

			// Links are tested in this order and the first whose NavigateUrl occurs in the raw URL
			// is blanked, so at most one link loses its target page; Help and Login are never
			// tested.
			if(RawUrl.IndexOf(Menu.NavigateUrl) != -1)
			{
				Menu.NavigateUrl="";
			}
			else if(RawUrl.IndexOf(Subnet.NavigateUrl) != -1)
			{
				Subnet.NavigateUrl="";
			}
			else if(RawUrl.IndexOf(Vlan.NavigateUrl) != -1)
			{
				Vlan.NavigateUrl="";
			}
			else if(RawUrl.IndexOf(KIND) != -1)
			{
				// The device listing is recognised by its list type text in the URL rather than by
				// EnumDevice's own NavigateUrl.
				EnumDevice.NavigateUrl="";
			}
			else if(RawUrl.IndexOf(EnumFilter.NavigateUrl) != -1)
			{
				EnumFilter.NavigateUrl="";
			}
			else if(RawUrl.IndexOf(Task.NavigateUrl) != -1)
			{
				Task.NavigateUrl="";
			}
			else if(RawUrl.IndexOf(Log.NavigateUrl) != -1)
			{
				Log.NavigateUrl="";
			}
			else if(RawUrl.IndexOf(Set.NavigateUrl) != -1)
			{
				Set.NavigateUrl="";
			}
		}

		/// <summary>
		/// メニューのターゲットを無くす。
		/// </summary>
		private void SetTargetTag()
		{
			string RawUrl = Request.RawUrl;
			string KIND ="listtype=ParentDevice";

			// On the parent device listing the targets from the markup are kept; on any other page
			// every link except Help loses its target.
			if(RawUrl.IndexOf(KIND) == -1)
			{
				this.Login.Target = "";
				this.Menu.Target = "";
				this.Subnet.Target = "";
				this.Vlan.Target = "";
				this.EnumDevice.Target = "";
				this.EnumFilter.Target = "";
				this.Task.Target = "";
				this.Log.Target = "";
				this.Set.Target = "";
			}
		}
	}
}
