/*
 * Lets the user view and change the session's polling intervals, the script timeout and the
 * session timeout. On first load the text boxes are filled from session values. btnSet checks that
 * all eight fields are non-empty and hold only digits, then writes them back to the session. A
 * localized success, failure or warning message appears in lblResult, and btnClose closes the
 * browser window by script.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace EnumDetail
{
	/// <summary>
	/// SetTimeInterval の概要の説明です。
	/// </summary>
	public class SetTimeInterval : WebOption.ObjectInfo
	{
		protected System.Web.UI.WebControls.TextBox SubnetInterval;
		protected System.Web.UI.WebControls.TextBox VlanInterval;
	  protected System.Web.UI.WebControls.TextBox	DevicePortInterval;
	  protected System.Web.UI.WebControls.TextBox	EventFilterInterval;
	  protected System.Web.UI.WebControls.TextBox	TaskInterval;
	  protected System.Web.UI.WebControls.TextBox	LogInterval;
	  protected System.Web.UI.WebControls.TextBox	ScriptTimeOut;
	  protected System.Web.UI.WebControls.TextBox	SessionTimeOut;
		protected System.Web.UI.WebControls.Button btnSet;
		protected System.Web.UI.WebControls.Button btnClose;
		protected System.Web.UI.WebControls.Label lblResult;
    protected string strWarningMsg = "warningmsg";
    protected string strSetSuccess = "SetSuccess";
    protected string strSetFailure = "SetFailure";

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.IsPostBack)
			{
				// Every one of these session keys must already be set, or ToString throws.
				SubnetInterval.Text = Session[Session_Subnet].ToString();
				VlanInterval.Text = Session[Session_Vlan].ToString();
				DevicePortInterval.Text = Session[Session_DevicePort].ToString();
				EventFilterInterval.Text = Session[Session_EventFilter].ToString();
				TaskInterval.Text = Session[Session_Task].ToString();
				LogInterval.Text = Session[Session_Log].ToString();
				ScriptTimeOut.Text = Session[Session_ScriptTimeOut].ToString();
				// Session.Timeout is in minutes.
				SessionTimeOut.Text = Session.Timeout.ToString();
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
		}
		#endregion
		
		#region initialize
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// コード エディタで修正しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// The culture is set only here, since this is the only place that loads localized text.
		/// </summary>
		private void btnSet_Click(object sender, System.EventArgs e)
		{
			//////////////////////////
			//ResourceManager変更
			string p = GetTopLanguage();
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(p);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(p);
			ResourceManager RM = new ResourceManager("EnumDetail.FrontPageInterval", typeof(SetTimeInterval).Assembly);
			if(CheckValue())
			{
				try
				{
          // The intervals are stored as text; EnumForm reads the log and event filter ones back
          // with Convert.ToInt32.
          Session[Session_Subnet] = SubnetInterval.Text;
          Session[Session_Vlan] = VlanInterval.Text;
          Session[Session_DevicePort] = DevicePortInterval.Text;
          Session[Session_EventFilter] = EventFilterInterval.Text;
          Session[Session_Task] = TaskInterval.Text;
          Session[Session_Log] = LogInterval.Text;
          Session[Session_ScriptTimeOut] = ScriptTimeOut.Text;
					// Convert.ToInt32 throws for digit strings beyond the int range, and the catch
					// turns that into the failure message. The session writes above have already
					// happened and stay changed.
					Session.Timeout = Convert.ToInt32(SessionTimeOut.Text);
					lblResult.ForeColor = Color.Blue;
					lblResult.Text = RM.GetString(strSetSuccess);
				}
				catch
				{
					lblResult.ForeColor = Color.Red;
					lblResult.Text = RM.GetString(strSetFailure);
				}
			}
			else
			{
				lblResult.ForeColor = Color.Red;
				lblResult.Text = RM.GetString(strWarningMsg);
			}
		}

		/// <summary>
		/// Emptiness is checked on its own because CheckDigit returns true for an empty string.
		/// </summary>
		private bool CheckValue()
		{
			if(SubnetInterval.Text=="" || VlanInterval.Text=="" || DevicePortInterval.Text=="" || EventFilterInterval.Text=="" || TaskInterval.Text=="" || LogInterval.Text=="" || ScriptTimeOut.Text=="" || SessionTimeOut.Text=="")
			{
				return false;
			}
			if(CheckDigit(SubnetInterval.Text)&&CheckDigit(VlanInterval.Text)&&CheckDigit(DevicePortInterval.Text)&&CheckDigit(EventFilterInterval.Text)&&CheckDigit(TaskInterval.Text)&&CheckDigit(LogInterval.Text)&&CheckDigit(ScriptTimeOut.Text)&&CheckDigit(SessionTimeOut.Text))
			{
				return true;
			}
			else return false;
		}

		/// <summary>
		/// Checks each character with char.IsDigit, so a sign, space or decimal point fails, and
		/// any Unicode decimal digit passes.
		/// </summary>
		private bool CheckDigit(string s)
		{
			int Len = s.Length;
			for(int i=0; i<Len; i++)
			{
				if(!char.IsDigit(s[i])) return false;
			}
			return true;
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Writes a script into the response that closes the window once the browser runs it.
			Response.Write("<script language='javascript'> window.close() </script>");
		}
	}
}
