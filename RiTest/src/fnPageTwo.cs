/*
 * A test form that posts blocking, data-update, GPS and system-info requests through an IRI
 * instance and logs the calls and replies in a list box. Each click increments the shared m_ID
 * counter and posts the message tagged with it; a nonzero immediate result is logged as an error.
 * Replies arrive through RIDataArrived, which branches on the message constant, logs errors, and
 * prints payload fields only when the reply's ID equals the latest m_ID. A successful data-update
 * reply posts a new data-update request by itself. Init must run before any click so that m_RI is
 * set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RiDNWrapper;

namespace RiTest
{
	/// <summary>
	/// Serves as an ITabPage, which receives the IRI through Init, and as an IRICallback, which
	/// receives replies through RIDataArrived.
	/// </summary>
	public class fnPageTwo : System.Windows.Forms.Form, ITabPage, IRICallback
	{
		#region Member
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Button cmdBlock;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private IRI m_RI;
		private System.Windows.Forms.Button cmdAllow;
		private System.Windows.Forms.Button cmdGPSInfo;
		private System.Windows.Forms.Button cmdSysInfo;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button cmdDataUpdate;
		/// <summary>
		/// Request counter shared by all buttons and by the data-update resend; a reply whose ID no
		/// longer equals it is logged by its ID only.
		/// </summary>
		private int m_ID = 0;
		#endregion // Member

		/// <summary>
		/// Dispatches each reply by message constant. For every branch, a nonzero ReturnValue logs
		/// the cRI_Errors text and returns before any payload is read.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data, int ReturnValue)
		{
			if(RIMessage == cWndMsgs.MESSAGE_BLOCKUSERINTERACTION)
			{
				if(ReturnValue != 0)
				{
					AddListEntry("Error", cRI_Errors.Text(ReturnValue));
					return;
				}

				AddListEntry("User interaction is blocked");
			}
			else if(RIMessage == cWndMsgs.MESSAGE_ALLOWUSERINTERACTION)
			{
				if(ReturnValue != 0)
				{
					AddListEntry("Error", cRI_Errors.Text(ReturnValue));
					return;
				}
				AddListEntry("User interaction is allowed");
			}
			else if(RIMessage == cWndMsgs.MESSAGE_DATAUPDATE)
			{
				if(ReturnValue != 0)
				{
					AddListEntry("Error", cRI_Errors.Text(ReturnValue));
					return;
				}

				// Each successful reply increments m_ID and posts another data-update request, so
				// the cycle continues until a reply comes back with a nonzero code, which the
				// check above logs before returning.
				if(ReturnValue != 17)
				{
					// resend request
					m_ID = m_ID + 1;
					m_RI.PostMessage(cWndMsgs.MESSAGE_DATAUPDATE, m_ID);

				} else {
					AddListEntry("could not update data");
				}
			}
			else if(RIMessage == cWndMsgs.MESSAGE_GPSINFO)
			{
				if(ReturnValue != 0)
				{
					AddListEntry("Error", cRI_Errors.Text(ReturnValue));
					return;
				}

				if(data is cRI_CGPSInfo)
				{
					cRI_CGPSInfo GPS = (cRI_CGPSInfo)data;
					AddListEntry("...GPSInfo for ID", GPS.m_ID.ToString());
					// A reply for an older ID shows only its ID line. For example, clicking
					// GPSInfo twice gives IDs 1 and 2; when the reply for ID 1 arrives, m_ID is
					// already 2, so its fields are skipped.
					if(GPS.m_ID == m_ID)
					{
						AddListEntry("m_Altitude", GPS.m_Altitude.ToString());
						AddListEntry("m_course", GPS.m_course.ToString());
						AddListEntry("m_date", GPS.m_date);
						AddListEntry("m_time", GPS.m_time);
						AddListEntry("m_geodec_x", GPS.m_geodec_x.ToString());
						AddListEntry("m_geodec_y", GPS.m_geodec_y.ToString());
						AddListEntry("m_lastdata", GPS.m_lastdata.ToString());
						AddListEntry("m_lat", GPS.m_lat.ToString());
						AddListEntry("m_lon", GPS.m_lon.ToString());
						AddListEntry("m_mercator_x", GPS.m_mercator_x.ToString());
						AddListEntry("m_mercator_y", GPS.m_mercator_y.ToString());
						AddListEntry("m_velocity", GPS.m_velocity.ToString());

						// flag 1 adds the street, target, distance and speed-limit fields to the
						// position fields printed above.
						if(GPS.flag==1)
						{
							AddListEntry("m_street", GPS.m_street);
							AddListEntry("m_target", GPS.m_target);
							AddListEntry("m_timetotarget", GPS.m_timetotarget.ToString());
							AddListEntry("m_disttotarget", GPS.m_disttotarget.ToString());

							AddListEntry("n_geodec_x", GPS.n_geodec_x.ToString());
							AddListEntry("n_geodec_y", GPS.n_geodec_y.ToString());
							AddListEntry("n_mercator", GPS.n_mercator.ToString());
							AddListEntry("SpeedLimit", GPS.m_SpeedLimit.ToString());
							// Only the value 1 counts as reached; any other value logs the
							// not-reached line.
							if(GPS.m_lastdestinationReached == 1)
								AddListEntry("Last Destination is reached");
							else
								AddListEntry("Last Destination is not reached");

						}
					}
				}

			}
			else if(RIMessage == cWndMsgs.MESSAGE_SYSTEMINFO)
			{
				if(ReturnValue != 0)
				{
					AddListEntry("Error", cRI_Errors.Text(ReturnValue));
					return;
				}

				if(data is cRI_CSystemInfo)
				{
					cRI_CSystemInfo Sys = (cRI_CSystemInfo)data;
					AddListEntry("Result for SystemInfo ID", Sys.m_ID.ToString());
					// The same ID match as for GPS info applies here: a stale reply logs only its
					// ID line.
					if(Sys.m_ID == m_ID)
					{
						AddListEntry("m_AvailableLanguages", Sys.m_AvailableLanguages);
						AddListEntry("m_Build", Sys.m_Build);
						AddListEntry("m_CurrentLanguage", Sys.m_CurrentLanguage);
						AddListEntry("m_CurrentMapDate", Sys.m_CurrentMapDate);
						AddListEntry("m_CurrentMapName", Sys.m_CurrentMapName);
						AddListEntry("m_CurrentMapVersion", Sys.m_CurrentMapVersion);
						AddListEntry("m_Version", Sys.m_Version);
						AddListEntry("m_MapCount", Sys.m_MapCount.ToString());
						// Indices run from 0 to m_MapCount minus 1, so with m_MapCount 0 only the
						// count line is logged.
						for(int i=0; i< Sys.m_MapCount; i++)
						{
							AddListEntry("AvailableMap " + i.ToString(), Sys.AvailableMap(i));
						}
					}
				}
			}
		}

		public void Init(IRI ri)
		{
			m_RI = ri;
		}

		/// <summary>
		/// Appends one log line formatted as entry, colon, result.
		/// </summary>
		private void AddListEntry(string sEntry, string sResult)
		{
			lstResult.Items.Add(sEntry + ": " + sResult);
		}
		private void AddListEntry(string sEntry)
		{
			lstResult.Items.Add(sEntry);
		}
		public fnPageTwo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.cmdClear = new System.Windows.Forms.Button();
			this.cmdBlock = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.cmdAllow = new System.Windows.Forms.Button();
			this.cmdGPSInfo = new System.Windows.Forms.Button();
			this.cmdSysInfo = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.cmdDataUpdate = new System.Windows.Forms.Button();
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(102, 92);
			this.cmdClear.Size = new System.Drawing.Size(68, 23);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// cmdBlock
			// 
			this.cmdBlock.Location = new System.Drawing.Point(3, 12);
			this.cmdBlock.Size = new System.Drawing.Size(78, 23);
			this.cmdBlock.Text = "Block";
			this.cmdBlock.Click += new System.EventHandler(this.cmdBlock_Click);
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
			// cmdAllow
			// 
			this.cmdAllow.Location = new System.Drawing.Point(3, 41);
			this.cmdAllow.Size = new System.Drawing.Size(78, 23);
			this.cmdAllow.Text = "Allow";
			this.cmdAllow.Click += new System.EventHandler(this.cmdAllow_Click);
			// 
			// cmdGPSInfo
			// 
			this.cmdGPSInfo.Location = new System.Drawing.Point(87, 12);
			this.cmdGPSInfo.Size = new System.Drawing.Size(78, 23);
			this.cmdGPSInfo.Text = "GPSInfo";
			this.cmdGPSInfo.Click += new System.EventHandler(this.cmdGPSInfo_Click);
			// 
			// cmdSysInfo
			// 
			this.cmdSysInfo.Location = new System.Drawing.Point(87, 41);
			this.cmdSysInfo.Size = new System.Drawing.Size(78, 23);
			this.cmdSysInfo.Text = "SysInfo";
			this.cmdSysInfo.Click += new System.EventHandler(this.cmdSysInfo_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(176, 92);
			this.cmdClose.Size = new System.Drawing.Size(61, 23);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdDataUpdate
			// 
			this.cmdDataUpdate.Location = new System.Drawing.Point(3, 70);
			this.cmdDataUpdate.Size = new System.Drawing.Size(78, 23);
			this.cmdDataUpdate.Text = "Data Update";
			this.cmdDataUpdate.Click += new System.EventHandler(this.cmdDataUpdate_Click);
			// 
			// fnPageTwo
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdDataUpdate);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdSysInfo);
			this.Controls.Add(this.cmdGPSInfo);
			this.Controls.Add(this.cmdAllow);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.cmdBlock);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "ProgramFlow 1";			

		}
		#endregion

		private void txtButtons_TextChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Clears only the log; m_ID keeps counting across clears.
		/// </summary>
		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			lstResult.Items.Clear();
		}

		/// <summary>
		/// Follows the same pattern as the other request handlers: increment, log the new ID, post,
		/// and log a nonzero immediate result. The outcome arrives later in RIDataArrived.
		/// </summary>
		private void cmdBlock_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling BlockUserInterface...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_BLOCKUSERINTERACTION, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}

		private void cmdAllow_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling AllowUserInterface...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_ALLOWUSERINTERACTION, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}

		private void cmdGPSInfo_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling GPS info...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_GPSINFO, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}

		private void cmdSysInfo_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling System info...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_SYSTEMINFO, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();		
		}

		/// <summary>
		/// Starts the data-update cycle; after this, each successful reply posts the next request
		/// from RIDataArrived with a fresh ID.
		/// </summary>
		private void cmdDataUpdate_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling Data Update...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_DATAUPDATE, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}
	}
}
