/*
 * Lets the user switch map refreshing on or off and start navigation over a BCR file, sending each
 * request through the IRI given to Init and logging progress in the protocol list. A button click
 * raises m_ID, builds the request object from its text box, writes it with the matching _WriteData
 * call and logs an error at once if that call returns nonzero. Replies come through RIDataArrived,
 * which picks a text from the message kind and ReturnValue and appends it to the same list;
 * replies are not matched back to the ID that was sent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RiDNWrapper;

namespace RiTest
{
	/// <summary>
	/// Refresh-map screen: switches map refreshing and starts navigation from a BCR file named in
	/// txtBCRFilename. Both requests share one ID counter.
	/// </summary>
	public class fnPageFourteen : System.Windows.Forms.Form, ITabPage, IRICallback
	{
		private Button cmdClear;
		private Label label2;
		private ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		/// <summary>
		/// Raised before each request, so the first request sent carries ID 1.
		/// </summary>
		private int m_ID = 0;
		private Button cmdClose;
		private Button cmdSend;
		private TextBox txtRefreshMap;
		private Label label1;
		private MainMenu mainMenu1;
		private Button cmdStartNavigationBCR;
		private TextBox txtBCRFilename;
		private Label label3;

		/// <summary>
		/// Callback for replies: data is ignored, and only RIMessage and ReturnValue choose the
		/// logged text, each entry ending with cRI_Errors.Text of the code. Messages of any other
		/// kind add nothing.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data, int ReturnValue)
		{
			if(RIMessage == cWndMsgs.MESSAGE_REFRESHMAP)
			{
				// For refresh map, 0 is logged as enabled and 12 as disabled; any other code is
				// logged as the feature being unavailable.
				if(ReturnValue == 0)
				{
					AddListEntry("RefreshMap is enabled. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else if(ReturnValue == 12)
				{
					AddListEntry("RefreshMap is disabled. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else
				{
					AddListEntry("Feature is not available. errorcode", cRI_Errors.Text(ReturnValue));
				}
			}
			else if(RIMessage == cWndMsgs.MESSAGE_STARTNAVIGATIONOVERBCR)
			{
				// Codes 21 to 23 are still logged as success, with the start, the target or both
				// retracted; any code not listed here falls through to the generic failure entry.
				if(ReturnValue == 0)
				{
					AddListEntry("Navigation succeeded. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else if(ReturnValue == 5)
				{
					AddListEntry("Navigation not succeeded, no BCR File found. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else if(ReturnValue == 18)
				{
					AddListEntry("Navigation not succeeded, no GPS Fix. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else if(ReturnValue == 19)
				{
					AddListEntry("Navigation not succeeded, no GPS available. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else if(ReturnValue == 13)
				{
					AddListEntry("Navigation not succeeded, Navigation is already running. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else if(ReturnValue == 21)
				{
					AddListEntry("Navigation succeeded, start was retracted. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else if(ReturnValue == 22)
				{
					AddListEntry("Navigation succeeded, target was retracted. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else if(ReturnValue == 23)
				{
					AddListEntry("Navigation succeeded, start and target was retracted. errorcode", cRI_Errors.Text(ReturnValue));
				}
				else
				{
					AddListEntry("Navigation not succeeded. errorcode", cRI_Errors.Text(ReturnValue));
				}
			}
		}
	
		/// <summary>
		/// Must run before either button is clicked, because both click handlers call through m_RI
		/// with no null check.
		/// </summary>
		public void Init(RiDNWrapper.IRI ri)
		{
			m_RI = ri;
		}

		/// <summary>
		/// Joins label and result as "label: result"; the one-argument overload below adds its text
		/// unchanged.
		/// </summary>
		private void AddListEntry(string sEntry, string sResult)
		{
			lstResult.Items.Add(sEntry + ": " + sResult);
		}
		private void AddListEntry(string sEntry)
		{
			lstResult.Items.Add(sEntry);
		}
	
		public fnPageFourteen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.cmdClear = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdSend = new System.Windows.Forms.Button();
			this.txtRefreshMap = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.cmdStartNavigationBCR = new System.Windows.Forms.Button();
			this.txtBCRFilename = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(105, 134);
			this.cmdClear.Size = new System.Drawing.Size(62, 23);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(-1, 148);
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.Text = "Protocol";
			// 
			// lstResult
			// 
			this.lstResult.Location = new System.Drawing.Point(3, 163);
			this.lstResult.Size = new System.Drawing.Size(234, 100);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(173, 134);
			this.cmdClose.Size = new System.Drawing.Size(61, 23);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdSend
			// 
			this.cmdSend.Location = new System.Drawing.Point(173, 30);
			this.cmdSend.Size = new System.Drawing.Size(64, 24);
			this.cmdSend.Text = "Senden";
			this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
			// 
			// txtRefreshMap
			// 
			this.txtRefreshMap.Location = new System.Drawing.Point(87, 3);
			this.txtRefreshMap.Size = new System.Drawing.Size(150, 21);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 3);
			this.label1.Size = new System.Drawing.Size(81, 21);
			this.label1.Text = "Refresh Map:";
			// 
			// cmdStartNavigationBCR
			// 
			this.cmdStartNavigationBCR.Location = new System.Drawing.Point(105, 87);
			this.cmdStartNavigationBCR.Size = new System.Drawing.Size(135, 25);
			this.cmdStartNavigationBCR.Text = "StartNavigation BCR";
			this.cmdStartNavigationBCR.Click += new System.EventHandler(this.cmdStartNavigationBCR_Click);
			// 
			// txtBCRFilename
			// 
			this.txtBCRFilename.Location = new System.Drawing.Point(90, 60);
			this.txtBCRFilename.Size = new System.Drawing.Size(150, 21);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(3, 60);
			this.label3.Size = new System.Drawing.Size(81, 32);
			this.label3.Text = "BCR Filename:";
			// 
			// fnPageFourteen
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdStartNavigationBCR);
			this.Controls.Add(this.txtBCRFilename);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdSend);
			this.Controls.Add(this.txtRefreshMap);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "Refresh Map";
		}

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			lstResult.Items.Clear();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdSend_Click(object sender, System.EventArgs e)
		{
			m_ID++;
			
			cRI_CRefreshMap RefreshMap = new cRI_CRefreshMap();
			
			// Accepts "true" or "yes" in any case, or exactly "1"; anything else, including empty
			// text or " 1", sends 0. The box is then rewritten to "true" or "false", so "YES"
			// becomes "true" and the log line below shows the value that was sent.
			if(txtRefreshMap.Text.ToLower() == "true" || txtRefreshMap.Text.ToLower() == "yes" || txtRefreshMap.Text == "1")
			{
				RefreshMap.m_refresh = 1;
				txtRefreshMap.Text = "true";
			}
			else
			{
				RefreshMap.m_refresh = 0;
				txtRefreshMap.Text = "false";
			}

			AddListEntry("Calling RefreshMap (" + txtRefreshMap.Text + ") ... " + m_ID.ToString());
			
			int iRet = m_RI.RefreshMap_WriteData(m_ID, RefreshMap);

			// Only a nonzero result of the write is logged here; a zero result adds nothing, and
			// any outcome for the request is logged by RIDataArrived.
			if(iRet != 0)
			{
				AddListEntry("Error", cRI_Errors.Text(iRet));
			}
		}

		private void cmdStartNavigationBCR_Click(object sender, System.EventArgs e)
		{
			m_ID++;
			
			// Logged before the write, so the ID shows in the list even when the write fails.
			AddListEntry("StartNavigation over BCR... " + m_ID.ToString());
			
			cRI_CStartNavigationOverBCR StartNaviBCR = new cRI_CStartNavigationOverBCR();
			// The filename is passed exactly as typed, with no trimming and no check for empty
			// text.
			StartNaviBCR.m_BCRFileName = txtBCRFilename.Text;

			int iRet = m_RI.StartNavigationOverBCR_WriteData(m_ID, StartNaviBCR);

			if(iRet != 0)
			{
				AddListEntry("Error", cRI_Errors.Text(iRet));
			}
		}
	}
}
