/*
 * Starts and stops GPS position recording through an IRI connection and logs each request and
 * reply in lstResult. Start Rec. reads the filename, max file size, interval and output format
 * from the text boxes and sends them with a new request ID. Stop Rec. posts a stop message with
 * its own new ID. Replies come back through RIDataArrived, which turns the return code or the stop
 * payload into list lines. Init must supply the connection before either button is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RiDNWrapper;

namespace RiTest
{
	public class fnPageEleven : System.Windows.Forms.Form, ITabPage, RiDNWrapper.IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.TextBox txtFormat;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtInterval;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtFileSize;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdStop;
		private System.Windows.Forms.Button cmdStart;
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// Start and Stop share this request counter. Each click increments it before use, so the
		/// first request carries ID 1, and it always holds the ID of this page's most recent
		/// request.
		/// </summary>
		private int m_ID = 0;
 

		/// <summary>
		/// Receives, through IRICallback, the message kind, its payload and a return code; messages
		/// other than start and stop recording are ignored. Start replies are judged only by
		/// ReturnValue, and codes not named here fall to the generic "not suc." line.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data, int ReturnValue)
		{
			if (RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_STARTGPSRECORD)
			{
				if (ReturnValue == cRI_Errors.RI_OK)
				{
					AddListEntry("...Start rec of GPS pos suc. code", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
				else if (ReturnValue == RiDNWrapper.cRI_Errors.RI_E_STARTGPSRECALREADYRUNNING)
				{
					AddListEntry("...Start rec of GPS pos alr. running. code", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
				else if (ReturnValue == RiDNWrapper.cRI_Errors.RI_E_STARTGPSRECERROROPENINGFILE)
				{
					AddListEntry("...Error opening GPS rec file. code", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
				else if (ReturnValue == RiDNWrapper.cRI_Errors.RI_E_STARTGPSRECFILEREACHEDMAXSIZE)
				{
					AddListEntry("...GPS rec file reached max size. code", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
				else
				{
					AddListEntry("...Start rec of GPS pos not suc. code", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
			}
			else if (RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_STOPGPSRECORD)
			{
				// A stop reply with RI_E_NOGPSRECORDSENDING is reported as such; every other code,
				// errors included, is routed below by the type of the payload.
				if (ReturnValue == RiDNWrapper.cRI_Errors.RI_E_NOGPSRECORDSENDING)
				{
					AddListEntry("...GPS rec was not running. errorcode", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
				else 
				{
					if (data is RiDNWrapper.cRI_CStopGPSRecord) 
					{
						RiDNWrapper.cRI_CStopGPSRecord rp = (RiDNWrapper.cRI_CStopGPSRecord) data;
						AddListEntry("...Stop GPS rec suc for ID", rp.m_ID.ToString());
						// Size and entry count are shown only when the reply belongs to the latest
						// request. For example, Start (ID 3) then Stop (ID 4) shows them for a
						// stop reply with ID 4, but another click before that reply arrives raises
						// m_ID to 5 and hides them.
						if (rp.m_ID == m_ID) 
						{
							AddListEntry("File Size", rp.m_FileSize.ToString()) ;
							AddListEntry("Number Entries", rp.m_NumberEntries.ToString()) ;
						}
					}
					else 
					{
						// probably an error
						if (data == null)
						{
							AddListEntry("...Error Stop GPS", RiDNWrapper.cRI_Errors.Text(ReturnValue));
						}
						else 
						{
							AddListEntry("Expected cRI_CStopGPSRecord, not", data.GetType().FullName);
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the connection that both buttons use; until this runs m_RI is null and a click
		/// throws NullReferenceException.
		/// </summary>
		public void Init(IRI ri)
		{
			m_RI = ri;
		}

		private void AddListEntry(string sEntry, string sResult)
		{
			// Produces lines such as "File Size: 1024".
			lstResult.Items.Add(sEntry + ": " + sResult);
		}

		private void AddListEntry(string sEntry)
		{
			lstResult.Items.Add(sEntry);
		}

		public fnPageEleven()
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
			this.txtFormat = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtInterval = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtFileSize = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdStop = new System.Windows.Forms.Button();
			this.cmdStart = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(108, 107);
			this.cmdClear.Size = new System.Drawing.Size(62, 23);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 121);
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.Text = "Protocol";
			// 
			// lstResult
			// 
			this.lstResult.Location = new System.Drawing.Point(3, 135);
			this.lstResult.Size = new System.Drawing.Size(234, 128);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(176, 107);
			this.cmdClose.Size = new System.Drawing.Size(61, 23);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// txtFormat
			// 
			this.txtFormat.Location = new System.Drawing.Point(89, 72);
			this.txtFormat.Size = new System.Drawing.Size(58, 21);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(5, 75);
			this.label5.Size = new System.Drawing.Size(78, 18);
			this.label5.Text = "Outp Format:";
			// 
			// txtInterval
			// 
			this.txtInterval.Location = new System.Drawing.Point(89, 49);
			this.txtInterval.Size = new System.Drawing.Size(58, 21);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(5, 52);
			this.label4.Size = new System.Drawing.Size(58, 18);
			this.label4.Text = "Interval:";
			// 
			// txtFileSize
			// 
			this.txtFileSize.Location = new System.Drawing.Point(89, 26);
			this.txtFileSize.Size = new System.Drawing.Size(58, 21);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 29);
			this.label3.Size = new System.Drawing.Size(77, 18);
			this.label3.Text = "Max Filesize:";
			// 
			// txtFilename
			// 
			this.txtFilename.Location = new System.Drawing.Point(89, 3);
			this.txtFilename.Size = new System.Drawing.Size(103, 21);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 6);
			this.label1.Size = new System.Drawing.Size(67, 18);
			this.label1.Text = "Filename:";
			// 
			// cmdStop
			// 
			this.cmdStop.Location = new System.Drawing.Point(162, 69);
			this.cmdStop.Size = new System.Drawing.Size(75, 24);
			this.cmdStop.Text = "Stop Rec.";
			this.cmdStop.Click += new System.EventHandler(this.cmdStop_Click);
			// 
			// cmdStart
			// 
			this.cmdStart.Location = new System.Drawing.Point(162, 39);
			this.cmdStart.Size = new System.Drawing.Size(75, 24);
			this.cmdStart.Text = "Start Rec.";
			this.cmdStart.Click += new System.EventHandler(this.cmdStart_Click);
			// 
			// fnPageEleven
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdStop);
			this.Controls.Add(this.cmdStart);
			this.Controls.Add(this.txtFormat);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtInterval);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtFileSize);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtFilename);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "GPS Record";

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

		private void cmdStart_Click(object sender, System.EventArgs e)
		{
			m_ID ++;
			AddListEntry("Calling Start GPSRecord... " + m_ID.ToString());

			RiDNWrapper.cRI_CStartGPSRecord rs = new cRI_CStartGPSRecord();


			rs.m_FileName = txtFilename.Text;
			rs.m_Interval = Helpers.ToInt32(txtInterval);
			rs.m_MaxFileSize = Helpers.ToInt32(txtFileSize);
			rs.m_OutputFormat = Helpers.ToInt32(txtFormat);
	
			// A non-OK rc is logged at once; the outcome of an accepted request arrives later in
			// RIDataArrived under the same ID.
			int rc = m_RI.StartGPSRecord_WriteData(m_ID, rs);
			if (rc != cRI_Errors.RI_OK)
			{
				AddListEntry("Error", RiDNWrapper.cRI_Errors.Text(rc));
			}

		}

		private void cmdStop_Click(object sender, System.EventArgs e)
		{
			m_ID ++;
			AddListEntry("Calling Stop GPSRecord...", m_ID.ToString());
			// The stop request carries only the new ID, posted as MESSAGE_STOPGPSRECORD with no
			// parameter object.
			int rc = m_RI.PostMessage(RiDNWrapper.cWndMsgs.MESSAGE_STOPGPSRECORD, m_ID);
			if (rc != cRI_Errors.RI_OK)
			{
				AddListEntry("Error", RiDNWrapper.cRI_Errors.Text(rc));
			}

		}
	}
}
