/*
 * The test program's main form sends address searches tagged with a rising ID and logs their
 * results, and its Function menu opens one test page per entry. Each menu handler builds a new
 * page, hands it the form's single wrapper through Init, shows it and stores it in m_frm. Replies
 * come back through RIDataArrived. The form logs search results itself and then passes every reply
 * on to whichever page m_frm holds at that moment.
 */
namespace RiTest
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Main test form and the single callback sink registered with the wrapper; it logs address
	/// search results and forwards every message to the page opened most recently.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form, RiDNWrapper.IRICallback
	{
		/// <summary>
		/// Called by the wrapper for every reply, not only address searches, so anything other than
		/// MESSAGE_SEARCHADDRESS must be passed through untouched.
		/// </summary>
		public void RIDataArrived(int RIMessage,object data, int ReturnValue)
		{
			if (RIMessage==RiDNWrapper.cWndMsgs.MESSAGE_SEARCHADDRESS)
			{
				// A nonzero ReturnValue is an error code; data is not inspected in that case.
				if (ReturnValue!=0) 
				{
					AddListEntry("Error",RiDNWrapper.cRI_Errors.Text(ReturnValue));
					// Code 19 gets an extra line on top of the generic error text.
					if(ReturnValue == 19)
					{
						AddListEntry("street could not found",RiDNWrapper.cRI_Errors.Text(ReturnValue));
					}
				}
				else if (data is RiDNWrapper.cRI_CSearchAddress) 
				{
					// The is-test above guards this cast. A zero-code reply that carries any other
					// data type logs nothing in this form and only goes on to the page.
					RiDNWrapper.cRI_CSearchAddress cS=(RiDNWrapper.cRI_CSearchAddress)data;
					// The reply ID is logged even when it does not match, so replies to older
					// searches stay visible.
					AddListEntry("Result for ID",cS.m_ID.ToString());
					// Only the reply to the newest search is expanded; an older reply arriving
					// late logs just its ID.
					if (cS.m_ID==m_ID) 
					{
						// For example, after two searches m_ID is 2. A late reply with ID 1 logs
						// only "Result for ID: 1", while the reply with ID 2 also gets these three
						// lines.
						AddListEntry("Address",cS.m_result_address);
						// The coordinates are logged as the numbers in the reply, with no
						// conversion.
						AddListEntry("x-Pos",cS.m_mercator_x.ToString());
						AddListEntry("y-Pos",cS.m_mercator_y.ToString());
					}
				}
			}
			// Only the last opened page receives callbacks; earlier pages that are still shown
			// stop getting data once another page is opened.
			if(m_frm != null) m_frm.RIDataArrived(RIMessage,data,ReturnValue);
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Button cmdSearch;
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.ListBox lstResult;
		/// <summary>
		/// This is the one wrapper for the whole program, and every page receives it through Init.
		/// Pages send their requests through it, but replies come back to this form, because only
		/// this form is passed to m_RI.Init.
		/// </summary>
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuClose;
		private System.Windows.Forms.MenuItem mnuFunction;
		/// <summary>
		/// Each entry from mnuMsg to mnuBuddyTracking has a click handler below that opens one
		/// page. The order in which InitializeComponent adds them is the order shown in the menu.
		/// </summary>
		private System.Windows.Forms.MenuItem mnuMsg;
		private System.Windows.Forms.MenuItem mnuPage2;
		private System.Windows.Forms.MenuItem mnuPage3;
		private System.Windows.Forms.MenuItem mnuAddPoints;
		private System.Windows.Forms.MenuItem mnuGetPoints;
		private System.Windows.Forms.MenuItem mnuDeletePoints;
		private System.Windows.Forms.MenuItem mnuLinkToMap;
		private System.Windows.Forms.MenuItem mnuInversGeoCoding;
		private System.Windows.Forms.MenuItem mnuSwitchMap;
		private System.Windows.Forms.MenuItem mnuGPSRecord;
		private System.Windows.Forms.MenuItem mnuGPSLog;
		private System.Windows.Forms.MenuItem mnuOptions;
    private System.Windows.Forms.MenuItem mnuRefreshMap;
		private System.Windows.Forms.MenuItem mnuNaviControls;
    private System.Windows.Forms.MenuItem mnuSetMapCenter;
    private System.Windows.Forms.MenuItem mnuVisibleMapRect;
    private System.Windows.Forms.MenuItem mnuProfile;
    private System.Windows.Forms.MenuItem mnuBuddyTracking;
    /// <summary>
    /// Replaced on every menu click, never cleared, so it can point to a page the user has already
    /// closed.
    /// </summary>
    private RiTest.ITabPage m_frm;
		/// <summary>
		/// Request ID for address searches, raised before each request so the first search uses 1.
		/// </summary>
		private int m_ID=0;

		public frmMain()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Lays out the address box, the buttons and the protocol list, and builds the File and
		/// Function menus. The Load handler wired at the end is the step that creates the wrapper.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.cmdSearch = new System.Windows.Forms.Button();
			this.cmdClear = new System.Windows.Forms.Button();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuClose = new System.Windows.Forms.MenuItem();
			this.mnuFunction = new System.Windows.Forms.MenuItem();
			this.mnuMsg = new System.Windows.Forms.MenuItem();
			this.mnuPage2 = new System.Windows.Forms.MenuItem();
			this.mnuPage3 = new System.Windows.Forms.MenuItem();
			this.mnuAddPoints = new System.Windows.Forms.MenuItem();
			this.mnuGetPoints = new System.Windows.Forms.MenuItem();
			this.mnuDeletePoints = new System.Windows.Forms.MenuItem();
			this.mnuLinkToMap = new System.Windows.Forms.MenuItem();
			this.mnuInversGeoCoding = new System.Windows.Forms.MenuItem();
			this.mnuSwitchMap = new System.Windows.Forms.MenuItem();
			this.mnuGPSRecord = new System.Windows.Forms.MenuItem();
			this.mnuGPSLog = new System.Windows.Forms.MenuItem();
			this.mnuOptions = new System.Windows.Forms.MenuItem();
      this.mnuRefreshMap = new System.Windows.Forms.MenuItem();
			this.mnuNaviControls = new System.Windows.Forms.MenuItem();
      this.mnuSetMapCenter = new System.Windows.Forms.MenuItem();
      this.mnuVisibleMapRect = new System.Windows.Forms.MenuItem();
      this.mnuProfile = new System.Windows.Forms.MenuItem();
      this.mnuBuddyTracking = new System.Windows.Forms.MenuItem();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 16);
			this.label1.Size = new System.Drawing.Size(58, 18);
			this.label1.Text = "Address:";
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(0, 37);
			this.txtAddress.Multiline = true;
			this.txtAddress.Size = new System.Drawing.Size(237, 23);
			this.txtAddress.Text = "D, 12345, Musterstadt, Beispielweg, 1";
			// 
			// cmdSearch
			// 
			this.cmdSearch.Location = new System.Drawing.Point(170, 66);
			this.cmdSearch.Size = new System.Drawing.Size(67, 21);
			this.cmdSearch.Text = "Search";
			this.cmdSearch.Click += new System.EventHandler(this.cmdSearch_Click);
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(102, 67);
			this.cmdClear.Size = new System.Drawing.Size(62, 19);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// lstResult
			// 
			this.lstResult.Location = new System.Drawing.Point(0, 98);
			this.lstResult.Size = new System.Drawing.Size(236, 156);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.mnuFile);
			this.mainMenu1.MenuItems.Add(this.mnuFunction);
			// 
			// mnuFile
			// 
			this.mnuFile.MenuItems.Add(this.mnuClose);
			this.mnuFile.Text = "File";
			// 
			// mnuClose
			// 
			this.mnuClose.Text = "&Close";
			this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
			// 
			// mnuFunction
			// 
			this.mnuFunction.MenuItems.Add(this.mnuMsg);
			this.mnuFunction.MenuItems.Add(this.mnuPage2);
			this.mnuFunction.MenuItems.Add(this.mnuPage3);
			this.mnuFunction.MenuItems.Add(this.mnuAddPoints);
			this.mnuFunction.MenuItems.Add(this.mnuGetPoints);
			this.mnuFunction.MenuItems.Add(this.mnuDeletePoints);
			this.mnuFunction.MenuItems.Add(this.mnuLinkToMap);
			this.mnuFunction.MenuItems.Add(this.mnuInversGeoCoding);
			this.mnuFunction.MenuItems.Add(this.mnuSwitchMap);
			this.mnuFunction.MenuItems.Add(this.mnuGPSRecord);
			this.mnuFunction.MenuItems.Add(this.mnuGPSLog);
			this.mnuFunction.MenuItems.Add(this.mnuOptions);
			this.mnuFunction.MenuItems.Add(this.mnuRefreshMap);
			this.mnuFunction.MenuItems.Add(this.mnuNaviControls);
			this.mnuFunction.MenuItems.Add(this.mnuSetMapCenter);
			this.mnuFunction.MenuItems.Add(this.mnuVisibleMapRect);
			this.mnuFunction.MenuItems.Add(this.mnuProfile);
			this.mnuFunction.MenuItems.Add(this.mnuBuddyTracking);
			this.mnuFunction.Text = "Function";
			this.mnuFunction.Click += new System.EventHandler(this.mnuFunction_Click);
			// 
			// mnuMsg
			// 
			this.mnuMsg.Text = "Msg";
			this.mnuMsg.Click += new System.EventHandler(this.mnuMsg_Click);
			// 
			// mnuPage2
			// 
			this.mnuPage2.Text = "ProgramFlow 1";
			this.mnuPage2.Click += new System.EventHandler(this.mnuPage2_Click);
			// 
			// mnuPage3
			// 
			this.mnuPage3.Text = "ProgramFlow 2";
			this.mnuPage3.Click += new System.EventHandler(this.mnuPage3_Click);
			// 
			// mnuAddPoints
			// 
			this.mnuAddPoints.Text = "Add Points";
			this.mnuAddPoints.Click += new System.EventHandler(this.mnuAddPoints_Click);
			// 
			// mnuGetPoints
			// 
			this.mnuGetPoints.Text = "Get Points";
			this.mnuGetPoints.Click += new System.EventHandler(this.mnuGetPoints_Click);
			// 
			// mnuDeletePoints
			// 
			this.mnuDeletePoints.Text = "Delete Points";
			this.mnuDeletePoints.Click += new System.EventHandler(this.mnuDeletePoints_Click);
			// 
			// mnuLinkToMap
			// 
			this.mnuLinkToMap.Text = "Link to map";
			this.mnuLinkToMap.Click += new System.EventHandler(this.mnuLinkToMap_Click);
			// 
			// mnuInversGeoCoding
			// 
			this.mnuInversGeoCoding.Text = "Inverse GeoCoding";
			this.mnuInversGeoCoding.Click += new System.EventHandler(this.mnuInversGeoCoding_Click);
			// 
			// mnuSwitchMap
			// 
			this.mnuSwitchMap.Text = "Switch Map";
			this.mnuSwitchMap.Click += new System.EventHandler(this.mnuSwitchMap_Click);
			// 
			// mnuGPSRecord
			// 
			this.mnuGPSRecord.Text = "GPS Record";
			this.mnuGPSRecord.Click += new System.EventHandler(this.mnuGPSRecord_Click);
			// 
			// mnuGPSLog
			// 
			this.mnuGPSLog.Text = "GPS Log";
			this.mnuGPSLog.Click += new System.EventHandler(this.mnuGPSLog_Click);
			// 
			// mnuOptions
			// 
			this.mnuOptions.Text = "Options";
			this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
			// 
			// mnuRefreshMap
			// 
      this.mnuRefreshMap.Text = "Refresh Map";
      this.mnuRefreshMap.Click += new System.EventHandler(this.mnuRefreshMap_Click);
			// 
			// mnuNaviControls
			// 
      this.mnuNaviControls.Text = "NaviControls";
      this.mnuNaviControls.Click += new System.EventHandler(this.mnuNaviControls_Click);
			// 
			// mnuSetMapCenter
			// 
      this.mnuSetMapCenter.Text = "SetMapCenter";
      this.mnuSetMapCenter.Click += new System.EventHandler(this.mnuSetMapCenter_Click);
			// 
			// mnuVisibleMapRect
			// 
      this.mnuVisibleMapRect.Text = "VisibleMapRect";
      this.mnuVisibleMapRect.Click += new System.EventHandler(this.mnuVisibleMapRect_Click);
			// 
			// mnuProfile
			// 
      this.mnuProfile.Text = "Profile";
      this.mnuProfile.Click += new System.EventHandler(this.mnuProfile_Click);
			// 
			// mnuBuddyTracking
			// 
      this.mnuBuddyTracking.Text = "BuddyTracking";
      this.mnuBuddyTracking.Click += new System.EventHandler(this.mnuBuddyTracking_Click);
			// 
			// frmMain
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.lstResult);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.cmdSearch);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.label1);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Text = "RI-Test";
			this.Load += new System.EventHandler(this.frmMain_Load);
		}
		#endregion

		/// <summary>
		/// Starts the message loop with this form, and the program runs until the form is closed.
		/// </summary>
		static void Main() 
		{
			Application.Run(new frmMain());
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// The wrapper is created on Load, not in the constructor, so any use of m_RI before
			// the form loads finds it null.
			m_RI = new RiDNWrapper.cRI();
			// Registers this form as the callback target before any query is sent.
			m_RI.Init(this);
			// The version is appended to the title as a plain integer.
			int DLL_Version = m_RI.GetDLLVersion();
			this.Text = this.Text + " DLL: " + DLL_Version;
			// GetTNS is called once, at load. The title is not updated if the navigator starts or
			// stops later.
			int ret = m_RI.GetTNS();
			// A GetTNS result of 0 is shown as the navigator not running.
			if (ret == 0) 
			{
				this.Text = this.Text + " Navigator is not running";
			}
		}

		/// <summary>
		/// Writes one "entry: result" line to the protocol list. Every log line in this form goes
		/// through here.
		/// </summary>
		private void AddListEntry(string sEntry,string sResult)
		{
			lstResult.Items.Add(sEntry + ": " + sResult);
		}

		private void cmdSearch_Click(object sender, System.EventArgs e)
		{
			// Incremented before sending so RIDataArrived can match the reply to this exact
			// request.
			m_ID = m_ID + 1;
			// The request line is logged before sending, so it appears even when the send fails
			// and an Error line follows it.
			AddListEntry("Searching ID " + m_ID,txtAddress.Text);
			RiDNWrapper.cRI_CSearchAddress cSearch = new RiDNWrapper.cRI_CSearchAddress();
			// The text is passed exactly as typed, including any line breaks the multiline box
			// allows. No parsing happens here.
			cSearch.m_address = txtAddress.Text;
			// A nonzero return means the request failed immediately and no callback should be
			// expected for this ID.
			int ret = m_RI.SearchAddress_WriteData(m_ID,cSearch);
			if (ret != 0) 
			{
				AddListEntry("Error",RiDNWrapper.cRI_Errors.Text(ret));
			}
		}

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			// Only the list is emptied. m_ID keeps counting, so search IDs stay distinct after a
			// clear.
			lstResult.Items.Clear();
		}

		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			// Closing this form ends Application.Run in Main.
			this.Close();
		}

		private void mnuMsg_Click(object sender, System.EventArgs e)
		{
			// Every page is initialised with the shared wrapper and then becomes the only
			// forwarding target for callbacks.
			m_frm = new fnPageOne();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuPage2_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageTwo();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuPage3_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageThree();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuAddPoints_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageFour();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuGetPoints_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageFive();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuDeletePoints_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageSix();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuLinkToMap_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageSeven();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuInversGeoCoding_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageNine();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuSwitchMap_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageTen();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuGPSRecord_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageEleven();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuGPSLog_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageTwelve();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuOptions_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPageThirteen();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuRefreshMap_Click(object sender, System.EventArgs e)
		{
			// Like every page, fnPageFourteen gets callbacks only while it is m_frm. Opening any
			// other page afterwards stops its refresh-map and navigation results from being
			// logged.
			m_frm = new fnPageFourteen();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuNaviControls_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPage15();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuSetMapCenter_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPage16();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

		private void mnuVisibleMapRect_Click(object sender, System.EventArgs e)
		{
			m_frm = new fnPage17();
			m_frm.Init(m_RI);
			((System.Windows.Forms.Form)m_frm).Show();
		}

    private void mnuProfile_Click(object sender, System.EventArgs e)
    {
      m_frm = new fnPage18();
      m_frm.Init(m_RI);
      ((System.Windows.Forms.Form)m_frm).Show();
    }

    private void mnuBuddyTracking_Click(object sender, System.EventArgs e)
    {
      m_frm = new fnPage19();
      m_frm.Init(m_RI);
      ((System.Windows.Forms.Form)m_frm).Show();
    }

		/// <summary>
		/// Does nothing. Opening the Function menu itself sends no request and leaves m_frm
		/// unchanged.
		/// </summary>
		private void mnuFunction_Click(object sender, System.EventArgs e)
		{
		}

	}
}
