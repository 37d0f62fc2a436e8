/*
 * Asks the IRI connection to switch to the map named in txtMap and lists the result in lstResult.
 * Switch Map increments the request ID and writes a cRI_CSwitchMap with only the map name set. The
 * reply comes back through RIDataArrived. For the latest request it prints the requested and
 * current map names, version and date, and every available map.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RiDNWrapper;

namespace RiTest
{
	public class fnPageTen : System.Windows.Forms.Form, ITabPage, RiDNWrapper.IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.TextBox txtMap;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdSwitchMap;
		private System.Windows.Forms.MainMenu mainMenu1;

		private int m_ID = 0;
 

		public void RIDataArrived(int RIMessage, object data, int ReturnValue)
		{
			if (RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_SWITCHMAP)
			{
				// Any code other than RI_OK is logged as a failed switch, and no payload fields
				// are read.
				if (ReturnValue != cRI_Errors.RI_OK)
				{
					AddListEntry("...Switch Map failed", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
				else 
				{
					if (data is RiDNWrapper.cRI_CSwitchMap) 
					{
						RiDNWrapper.cRI_CSwitchMap rp = (RiDNWrapper.cRI_CSwitchMap) data;
						AddListEntry("...Switch Map suc for ID", rp.m_ID.ToString());
						// Details are printed only for the newest request; a reply for an earlier
						// ID lists just its ID.
						if (rp.m_ID == m_ID) 
						{
							AddListEntry("MapName", rp.m_MapName) ;
							AddListEntry("CurrentMapName", rp.m_CurrentMapName) ;
							AddListEntry("CurrentMapVersion", rp.m_CurrentMapVersion);
							AddListEntry("CurrentMapDate", rp.m_CurrentMapDate);
							AddListEntry("MapCount", rp.m_MapCount.ToString());
							// Reads maps by zero-based index but labels them from 1, so MapCount 3
							// gives "AvailableMap 1" to "AvailableMap 3" from indexes 0 to 2, and
							// MapCount 0 lists none.
							for(int i = 0; i < rp.m_MapCount; i ++)
							{
								AddListEntry("AvailableMap " + (i+1).ToString(), rp.AvailableMap(i));
							}
						}
					}
				}
			}
		}

		public void Init(IRI ri)
		{
			// m_RI stays null until this runs, so Switch Map must not be clicked before Init.
			m_RI = ri;
		}

		private void AddListEntry(string sEntry, string sResult)
		{
			lstResult.Items.Add(sEntry + ": " + sResult);
		}

		private void AddListEntry(string sEntry)
		{
			lstResult.Items.Add(sEntry);
		}

		public fnPageTen()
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdClear = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.txtMap = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdSwitchMap = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(108, 91);
			this.cmdClear.Size = new System.Drawing.Size(62, 23);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 105);
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.Text = "Protocol";
			// 
			// lstResult
			// 
			this.lstResult.Location = new System.Drawing.Point(3, 121);
			this.lstResult.Size = new System.Drawing.Size(234, 142);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(176, 91);
			this.cmdClose.Size = new System.Drawing.Size(61, 23);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// txtMap
			// 
			this.txtMap.Location = new System.Drawing.Point(41, 12);
			this.txtMap.Size = new System.Drawing.Size(196, 21);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 12);
			this.label1.Size = new System.Drawing.Size(31, 13);
			this.label1.Text = "Map:";
			// 
			// cmdSwitchMap
			// 
			this.cmdSwitchMap.Location = new System.Drawing.Point(65, 39);
			this.cmdSwitchMap.Size = new System.Drawing.Size(130, 25);
			this.cmdSwitchMap.Text = "Switch Map";
			this.cmdSwitchMap.Click += new System.EventHandler(this.cmdSwitchMap_Click);
			// 
			// fnPageTen
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.txtMap);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdSwitchMap);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "Switch Map";

		}
		#endregion

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			lstResult.Items.Clear();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdSwitchMap_Click(object sender, System.EventArgs e)
		{
			m_ID ++;
			AddListEntry("Switch Map... " + m_ID.ToString());
			RiDNWrapper.cRI_CSwitchMap rs = new cRI_CSwitchMap();

			// The name is passed exactly as typed; an empty box sends an empty string.
			rs.m_MapName = txtMap.Text;
	
			// A non-OK rc means the request was not written, and only that is logged here; the
			// switch result arrives later in RIDataArrived.
			int rc = m_RI.SwitchMap_WriteData(m_ID, rs);
			if (rc != cRI_Errors.RI_OK)
			{
				AddListEntry("Error", RiDNWrapper.cRI_Errors.Text(rc));
			}

		}

	}
}
