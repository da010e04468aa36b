/*
 * Application-level event hooks; only Application_Error does anything.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EnumDetail
{
	/// <summary>
	/// Global の概要の説明です。
	/// </summary>
	public class Global : System.Web.HttpApplication
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Global()
		{
			InitializeComponent();
		}	
		protected void Application_Start(Object sender, EventArgs e)
		{

		}
 
		protected void Session_Start(Object sender, EventArgs e)
		{
			// Every session value that a page reads comes from Web.config's appSettings.
			foreach(string key in System.Web.Configuration.WebConfigurationManager.AppSettings.AllKeys)
			{
				Session[key] = System.Web.Configuration.WebConfigurationManager.AppSettings[key];
			}
			// EnumForm casts it with (int).
			Session["Session_InterfaceVersion"] = Convert.ToInt32(Session["Session_InterfaceVersion"]);
		}

		protected void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_EndRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		protected void Application_Error(Object sender, EventArgs e)
		{
			// Any unhandled error sends the browser to ErrorForm.aspx. Redirect ends the current
			// response, so the failing page's output is not sent.
			Response.Redirect("./ErrorForm.aspx");
		}

		protected void Session_End(Object sender, EventArgs e)
		{

		}

		protected void Application_End(Object sender, EventArgs e)
		{

		}

		#region Web フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
