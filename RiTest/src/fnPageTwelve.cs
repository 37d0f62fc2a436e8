/*
 * Sends the NMEA text typed in txtNMEA to the IRI connection as GPS log input and lists the
 * outcome in lstResult. Send takes a new request ID, writes a cRI_CGPSLog and logs a non-OK write
 * code at once. The later MESSAGE_GPSLOG reply is reported from its return code alone, without
 * reading any payload.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RiDNWrapper;

namespace RiTest
{
	public class fnPageTwelve : System.Windows.Forms.Form, ITabPage, RiDNWrapper.IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdSend;
		private System.Windows.Forms.TextBox txtNMEA;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Incremented before each Send so the first request uses ID 1; unlike the other pages,
		/// replies are not matched against it.
		/// </summary>
		private int m_ID = 0;
 

		public void RIDataArrived(int RIMessage, object data, int ReturnValue)
		{
			// Three outcomes are listed: RI_OK, RI_E_GPSLOGINPUTSTOPPED, and every other code,
			// which is reported as not supported.
			if (RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_GPSLOG)
			{
				if (ReturnValue == cRI_Errors.RI_OK)
				{
					AddListEntry("...NMEA transfer succeeded. code", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
				else if (ReturnValue == RiDNWrapper.cRI_Errors.RI_E_GPSLOGINPUTSTOPPED)
				{
					AddListEntry("...GPS transfer is stopped. code", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
				else
				{
					AddListEntry("...function not supported. code", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
			}
		}

		public void Init(IRI ri)
		{
			// Until this runs m_RI is null, and Send would throw NullReferenceException.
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

		public fnPageTwelve()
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
			this.cmdSend = new System.Windows.Forms.Button();
			this.txtNMEA = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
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
			// cmdSend
			// 
			this.cmdSend.Location = new System.Drawing.Point(176, 64);
			this.cmdSend.Size = new System.Drawing.Size(61, 23);
			this.cmdSend.Text = "Send";
			this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
			// 
			// txtNMEA
			// 
			this.txtNMEA.Location = new System.Drawing.Point(5, 26);
			this.txtNMEA.Multiline = true;
			this.txtNMEA.Size = new System.Drawing.Size(232, 34);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 9);
			this.label1.Size = new System.Drawing.Size(41, 13);
			this.label1.Text = "NMEA:";
			// 
			// fnPageTwelve
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdSend);
			this.Controls.Add(this.txtNMEA);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "GPLLog";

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

		private void cmdSend_Click(object sender, System.EventArgs e)
		{
			m_ID ++;
			AddListEntry("Calling Start GPS Log... " + m_ID.ToString());

			RiDNWrapper.cRI_CGPSLog rs = new cRI_CGPSLog();


			// The multiline box is sent as a single string, line breaks included; an empty box
			// sends an empty string.
			rs.m_Nmea = txtNMEA.Text;
	
			int rc = m_RI.GPSLog_WriteData(m_ID, rs);
			if (rc != cRI_Errors.RI_OK)
			{
				AddListEntry("Error", RiDNWrapper.cRI_Errors.Text(rc));
			}

		}
	}
}
