/*
 * Shows one page of a list of network devices, action filters or log entries, picked by the
 * ListType query value, and keeps two copies of the page selector and the Back/Next links in step.
 * OnInit sets the thread culture from the browser's first language and reads column choices from
 * cookies. It then builds the list object held in BasicObject and fills both drop-down lists. Each
 * handler copies the new selection to both lists and passes the selected value to SelectNum. For
 * log lists it reloads data through SetLog, and it then asks the object to rebuild EnumTable.
 * OnPreRender sets the paging links from the final selection.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Threading;
using System.Globalization;
using System.Management;
using WebOption;
namespace EnumDetail
{
	/// <summary>
	/// EnumForm の概要の説明です。
	/// </summary>
	public class EnumForm : ObjectInfo
	{
		protected System.Web.UI.WebControls.Table EnumTable;
		protected System.Web.UI.WebControls.LinkButton Top_Back_LinkButton;
		protected System.Web.UI.WebControls.LinkButton Top_Next_LinkButton;
		protected System.Web.UI.WebControls.LinkButton Buttom_Back_LinkButton;
		protected System.Web.UI.WebControls.LinkButton Buttom_Next_LinkButton;
		protected System.Web.UI.WebControls.DropDownList Top_NumberList;
		protected System.Web.UI.WebControls.DropDownList Buttom_NumberList;
		protected System.Web.UI.WebControls.HyperLink OpenSetEnumForm;
		protected System.Web.UI.WebControls.Label FormTitleLabel;
		/// <summary>
		/// Rebuilt in OnInit on every request, so every handler depends on OnInit having run. Its
		/// concrete type decides whether data is loaded once in OnInit or reloaded per page by
		/// SetLog.
		/// </summary>
		protected IBasicAction BasicObject;
		protected string ListType = "";
		protected ResourceManager FrontPageRM;
		protected int NoNum = 0;
		private string FindChar = "";
		/// <summary>
		/// Taken from the session for log and action filter lists; it stays 0 for device lists.
		/// </summary>
		protected int TimerInterval = 0;
		/// <summary>
		/// The column and node-type arrays below are filled by GetCookieNumbers from cookie
		/// subkeys, or from defaults when the cookie is absent.
		/// </summary>
		private int[] AFTitle;
		private int[] DeviceTitle;
		private int[] PortTitle;
		private int[] LogTitle;
		private int[] NodeTypeList;
		protected System.Web.UI.WebControls.Button Top_Renew_Button;
		protected System.Web.UI.WebControls.Button Buttom_Renew_Button;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.Table Table2;
		/// <summary>
		/// Filled only for the parent device list, by GetSubnet.
		/// </summary>
		private string[] Subnet;
	  protected string strNo = "No";
		string strActionFilterTitle = "ActionFilterTitle";
		string strNetworkObjectTitle = "NetworkObjectTitle";
    string strRenew = "Renew";
    string strFormTitle = "formtitle";
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Only the first load builds the table here; postbacks are served by the event
			// handlers, which rebuild it themselves.
			if(!this.IsPostBack)
			{
				if(GetQueryString(strNo) != "")
				{
					// No is used as a list index, not as a page value. For example, No=2 selects
					// the third item. A non-numeric value makes Convert.ToInt32 throw.
					Top_NumberList.SelectedIndex = Convert.ToInt32(GetQueryString(strNo));
					Buttom_NumberList.SelectedIndex = Convert.ToInt32(GetQueryString(strNo));
				}
				// The item's value, not its index, is what the list object gets as its page
				// number.
				BasicObject.SelectNum = Convert.ToInt32(Top_NumberList.SelectedValue);
				// Log lists load their data only here, through SetLog; the other list types
				// already loaded theirs in OnInit.
				if(BasicObject is LogObject)
					SetLog();
				BasicObject.EnumTableMaker();
			}
		}

		#region OnInit
		/// <summary>
		/// Runs before Page_Load and before postback events, so BasicObject is built here on every
		/// request for the handlers to use.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// 
			// CODEGEN: この呼び出しは、ASP.NET Web フォーム デザイナで必要です。
			//
			InitializeComponent();
			base.OnInit(e);

			//ResourceManager変更
			string p = GetTopLanguage();
			// The first Accept-Language entry without its quality suffix, e.g. "ja;q=0.8" gives
			// "ja". CreateSpecificCulture turns a neutral name into a specific culture for
			// formatting, while the UI culture picks the resource set.
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(p);
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(p);
		  FrontPageRM = new ResourceManager("EnumDetail.EnumFrontPage", typeof(EnumForm).Assembly);
			Top_Renew_Button.Text = FrontPageRM.GetString(strRenew);
			Buttom_Renew_Button.Text = FrontPageRM.GetString(strRenew);
			ListType = GetQueryString(strListType);
			// The reference character arrives URL-encoded in the query string.
			FindChar = Server.UrlDecode(GetQueryString(strReferenceCharacter));
			// Parent device list: passes node-type and subnet arrays to NetworkObject, together
			// with both column lists.
			if(ListType == strParentDevice)
			{
          ResourceManager NORM = new ResourceManager("EnumDetail.FrontPageCNT", typeof(ChoiceForm).Assembly);
					OpenSetEnumForm.Text = NORM.GetString(strFormTitle);
					OpenSetEnumForm.NavigateUrl = "JavaScript:SetNOWindowOpen('" + ChoiceNetworkObjectURL + "')";
					FormTitleLabel.Text = FrontPageRM.GetString(strNetworkObjectTitle);
					DeviceTitle = GetCookieNumbers(strDeviceTitle);
					PortTitle = GetCookieNumbers(strPortTitle);
					NodeTypeList = GetCookieNumbers(strNodeType);
					// Comes from the subnet cookie, or from WMI when there is no cookie.
					Subnet = GetSubnet();
					BasicObject = new NetworkObject(EnumTable, NodeTypeList, Subnet, FindChar, DeviceTitle, PortTitle, ListType);
					BasicObject.enumShowNum = DefaultShowNum;
			}
			else if(ListType == strChildDevice)
			{
          ResourceManager RM = new ResourceManager("EnumDetail.FrontPageCNT", typeof(ChoiceForm).Assembly);
					OpenSetEnumForm.Text = RM.GetString(strFormTitle);
					OpenSetEnumForm.NavigateUrl = "JavaScript:SetNOWindowOpen('" + ChoiceNetworkObjectURL + "')";
					FormTitleLabel.Text = FrontPageRM.GetString(strNetworkObjectTitle);
					DeviceTitle = GetCookieNumbers(strDeviceTitle);
					PortTitle = GetCookieNumbers(strPortTitle);
					BasicObject = new NetworkObject(EnumTable, null, null, FindChar, DeviceTitle, PortTitle, ListType);
					BasicObject.Object_Name = Server.UrlDecode(GetQueryString(strObjectName));
					BasicObject.enumShowNum = DefaultShowNum;
			}
			else if(ListType == strLog)
			{
					// Convert.ToInt32 turns a missing session entry into 0 here.
					TimerInterval = Convert.ToInt32(Session[Session_Log]);
          int InterfaceVersion = Convert.ToInt32(Session[Session_InterfaceVersion]);
					LogTitle = GetCookieNumbers(strLogTitle);
					BasicObject = new LogObject(EnumTable, ListType, LogTitle, "", InterfaceVersion);
					(BasicObject as LogObject).ObjectType = Convert.ToInt32(Session[Session_LogType]);
					// Log pages use the session's page size rather than DefaultShowNum.
					BasicObject.enumShowNum = Convert.ToInt32(Session[Session_LogNum]);
			}
			else
			{
          // Any other ListType, including none, is handled as an action filter list. This direct
          // cast throws on a missing session entry, whereas Convert.ToInt32 in the log branch
          // would give 0.
          int InterfaceVersion = (int)Session[Session_InterfaceVersion];
					TimerInterval = Convert.ToInt32(Session[Session_EventFilter]);
					ResourceManager AFRM = new ResourceManager("EnumDetail.FrontPageCAFT", typeof(ChoiceActionFilterForm).Assembly);
					OpenSetEnumForm.Text = AFRM.GetString(strFormTitle);
					OpenSetEnumForm.NavigateUrl = "JavaScript:SetAFWindowOpen('" + ChoiceActionFilterURL + "')";
					FormTitleLabel.Text = FrontPageRM.GetString(strActionFilterTitle);
					AFTitle = GetCookieNumbers(strAFTitle);
					// Cleared so action filter lists never use the reference character from the
					// query.
					FindChar = "";
					BasicObject = new ActionFilter(EnumTable, ListType, AFTitle, FindChar, InterfaceVersion);
					BasicObject.enumShowNum = DefaultShowNum;
			}
			// Log lists get their page lists before any data is loaded and start on the last item.
			// The other lists load and localize their data first, then fill the page lists.
			if(BasicObject is LogObject)
			{
				BasicObject.SetEnumDropDownList(Top_NumberList);
				BasicObject.SetEnumDropDownList(Buttom_NumberList);
				Top_NumberList.SelectedIndex = Top_NumberList.Items.Count - 1;
				Buttom_NumberList.SelectedIndex = Buttom_NumberList.Items.Count - 1;
			}
			else
			{
				BasicObject.Enum_Data = BasicObject.GetEnumObject();
				BasicObject.EnumLocalizer();
				BasicObject.SetEnumDropDownList(Top_NumberList);
				BasicObject.SetEnumDropDownList(Buttom_NumberList);
			}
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
      this.Top_NumberList.SelectedIndexChanged += new System.EventHandler(this.NumberList_SelectedIndexChanged);
      this.Buttom_NumberList.SelectedIndexChanged += new System.EventHandler(this.NumberList_SelectedIndexChanged);
      this.Top_Next_LinkButton.Click += new System.EventHandler(this.Next_LinkButton_Click);
      this.Buttom_Next_LinkButton.Click += new System.EventHandler(this.Next_LinkButton_Click);
      this.Top_Back_LinkButton.Click += new System.EventHandler(this.Back_LinkButton_Click);
      this.Buttom_Back_LinkButton.Click += new System.EventHandler(this.Back_LinkButton_Click);
      this.Top_Renew_Button.Click += new System.EventHandler(this.RenewButton_Click);
      this.Buttom_Renew_Button.Click += new System.EventHandler(this.RenewButton_Click);
    }
    #endregion

		/// <summary>
		/// Runs after the event handlers, so the link states follow the selection they left. Back
		/// is off on the first item, Next is off on the last, and both are off with one item or
		/// none. For example, with 3 items at index 2, Back is on and Next is off.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			//ListBoxの1番目が選択されている場合は、ボタンを無効にする
			if(Top_NumberList.SelectedIndex == 0)
			{
				Top_Back_LinkButton.Enabled = false;
				Buttom_Back_LinkButton.Enabled = false;
			}
			else
			{
				Top_Back_LinkButton.Enabled = true;
				Buttom_Back_LinkButton.Enabled = true;
			}
			//ListBoxの最後が選択されている場合は、ボタンを無効にする
			if(Top_NumberList.SelectedIndex == Top_NumberList.Items.Count-1)
			{
				Top_Next_LinkButton.Enabled = false;
				Buttom_Next_LinkButton.Enabled = false;
			}
			else
			{
				Top_Next_LinkButton.Enabled = true;
				Buttom_Next_LinkButton.Enabled = true;
			}
			//ListBoxのアイテムが、1つのときは、全てのボタンを無効にする
			if(Top_NumberList.Items.Count <= 1)
			{
				Top_Next_LinkButton.Enabled = false;
				Top_Back_LinkButton.Enabled = false;
				Buttom_Next_LinkButton.Enabled = false;
				Buttom_Back_LinkButton.Enabled = false;
			}
		}
	
		/// <summary>
		/// Either drop-down can raise this; the other one is set from the sender so both show the
		/// same page.
		/// </summary>
		private void NumberList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DropDownList DL = sender as DropDownList;
			Top_NumberList.SelectedIndex = DL.SelectedIndex;
			Buttom_NumberList.SelectedIndex = DL.SelectedIndex;
			BasicObject.SelectNum = Convert.ToInt32(Top_NumberList.SelectedValue);
			if(BasicObject is LogObject)
				SetLog();
			BasicObject.EnumTableMaker();
		}

		/// <summary>
		/// Relies on OnPreRender having disabled Next on the last item; an index past the end would
		/// make the SelectedIndex setter throw.
		/// </summary>
		private void Next_LinkButton_Click(object sender, System.EventArgs e)
		{
			Top_NumberList.SelectedIndex = Top_NumberList.SelectedIndex+1;
			Buttom_NumberList.SelectedIndex = Buttom_NumberList.SelectedIndex+1;
			BasicObject.SelectNum = Convert.ToInt32(Top_NumberList.SelectedValue);
			if(BasicObject is LogObject)
				SetLog();
			BasicObject.EnumTableMaker();
		}

		/// <summary>
		/// Relies on Back being disabled on the first item, so the index never goes below 0.
		/// </summary>
		private void Back_LinkButton_Click(object sender, System.EventArgs e)
		{
			Top_NumberList.SelectedIndex = Top_NumberList.SelectedIndex-1;
			Buttom_NumberList.SelectedIndex = Buttom_NumberList.SelectedIndex-1;
			BasicObject.SelectNum = Convert.ToInt32(Top_NumberList.SelectedValue);
			if(BasicObject is LogObject)
				SetLog();
			BasicObject.EnumTableMaker();
		}

		/// <summary>
		/// Rebuilds both page lists from current data and tries to keep the old index. For example,
		/// if index 4 was selected and only 3 items remain, a log list moves to item 2. Other lists
		/// keep whatever selection SetEnumDropDownList leaves.
		/// </summary>
		private void RenewButton_Click(Object sender, System.EventArgs e)
		{
			// Saved before Clear, because clearing the items loses the selection.
			int SelectNum = Top_NumberList.SelectedIndex;
			Top_NumberList.Items.Clear();
			Buttom_NumberList.Items.Clear();
			BasicObject.SetEnumDropDownList(Top_NumberList);
			BasicObject.SetEnumDropDownList(Buttom_NumberList);
			if(Top_NumberList.Items.Count <= SelectNum)
			{
				if(BasicObject is LogObject)
				{
					int num = Top_NumberList.Items.Count-1;
					Top_NumberList.SelectedIndex = num;
					Buttom_NumberList.SelectedIndex = num;
				}
			}
			else
			{
				Top_NumberList.SelectedIndex = SelectNum;
				Buttom_NumberList.SelectedIndex = SelectNum;
			}
			BasicObject.SelectNum = Convert.ToInt32(Top_NumberList.SelectedValue);
			if(BasicObject is LogObject)
				SetLog();
			BasicObject.EnumTableMaker();
		}
		
		#region cookie関係
		/// <summary>
		/// Returns an empty string when the cookie is absent.
		/// </summary>
		private string GetCookieValue(string CookieName)//Subnet
		{
			HttpCookie hp = Request.Cookies[CookieName];
			if(hp == null) return "";
			return hp.Value;
		}

		/// <summary>
		/// Reloads and localizes the log data, then titles the form with the localized log type
		/// name and the size of the first dimension of Enum_Data. With 120 rows, the title ends in
		/// " : 120)". Session_LogType must be set, or ToString throws.
		/// </summary>
		private void SetLog()
		{
			ResourceManager RM = new ResourceManager("GetSetlib.LogType", typeof(DetailObject).Assembly);
      BasicObject.Enum_Data = BasicObject.GetEnumObject();
			BasicObject.EnumLocalizer();
			FormTitleLabel.Text = FrontPageRM.GetString(strLogTitle);
      FormTitleLabel.Text += "(" + RM.GetString(Session[Session_LogType].ToString()) + " : " + BasicObject.Enum_Data.GetLength(0) + ")";
		}

		/// <summary>
		/// Returns the cookie's subkey values as ints in stored order; for example, subkeys 0, 3
		/// and 5 give {0, 3, 5}. Without the cookie it returns a default list for known names and
		/// null for any other name. A non-numeric subkey makes Convert.ToInt32 throw.
		/// </summary>
		private int[] GetCookieNumbers(string CookieName)
		{
			HttpCookie hp = Request.Cookies[CookieName];
			if(hp == null)
			{
        if(CookieName == strDeviceTitle)
				  return WebOption.NetworkObject.DefaultDeviceTitleList;
        else if(CookieName == strPortTitle)
          return WebOption.NetworkObject.DefaultPortTitleList;
        else if(CookieName == strNodeType)
          return WebOption.NetworkObject.DefaultDeviceTitleList;
        else if(CookieName == strAFTitle)
          return WebOption.ActionFilter.DefaultActionFilterTitle;
        else if(CookieName == strLogTitle)
          return WebOption.LogObject.LogTitle;
        else return null;
			}
			else
			{
				int[] Title = new int[hp.Values.Count];
				for(int i=0; i<Title.Length; i++)
				{
					Title[i] = Convert.ToInt32(hp.Values[i]);
				}
				return Title;
			}
		}

		/// <summary>
		/// Uses the cookie's URL-decoded subkey values when present. Otherwise it returns every
		/// SubnetName of the WMI Subnet class in WMINameSpace, in the order WMI
		/// returns them.
		/// </summary>
		private string[] GetSubnet()
		{
			HttpCookie hp = Request.Cookies[strSubnet];
			if(hp == null)
			{
				System.Collections.ArrayList SubnetList = new System.Collections.ArrayList();
				const string strQuery = "SELECT SubnetName FROM Subnet";
				WebOption.Connect Con = new WebOption.Connect(WMINameSpace, strQuery);
				ManagementObjectCollection mc = Con.searcher.Get();
				foreach(ManagementObject ret in mc)
				{
					SubnetList.Add(ret["SubnetName"].ToString());
					ret.Dispose();
				}
				mc.Dispose();
				Con.searcher.Dispose();
				string[] Subnet = new string[SubnetList.Count];
				for(int i=0; i<SubnetList.Count; i++)
				{
					Subnet[i] = SubnetList[i].ToString();
				}
				return Subnet;
			}
			else
			{
				string[] Subnet = new string[hp.Values.Count];
				for(int i=0; i<Subnet.Length; i++)
				{
					Subnet[i] = Server.UrlDecode(hp.Values[i]);
				}
				return Subnet;
			}
		}
		#endregion QueryString
		/// <summary>
		/// Turns a missing key into an empty string, so callers can compare against "" without null
		/// checks.
		/// </summary>
		private string GetQueryString(string QueryName)
		{
			string s = Request.QueryString[QueryName];
			if(s == null) s = "";
			return s;
		}
	}
}
