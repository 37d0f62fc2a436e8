/*
 * Windows Forms test page that sends NaviControls and RiDump requests and a re-routing query
 * through the RiDNWrapper.IRI handle passed to Init, then logs results in lstResult. Each button
 * handler increments the shared m_ID counter, builds a request from its text box, calls m_RI and
 * logs a nonzero immediate return code. Replies come in through RIDataArrived, which picks a
 * message text by message constant and return value. Init must run before any send button is used,
 * because every send handler calls through m_RI.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RiTest
{
	/// <summary>
	/// Summary description for fnPage15.
	/// </summary>
	public class fnPage15 : System.Windows.Forms.Form, ITabPage , RiDNWrapper.IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdSend;
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Button cmdRiDump;
		private System.Windows.Forms.TextBox txtDump;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cmdReRouting;

		/// <summary>
		/// Each message constant is tested in its own if, so a message that matches none of them is
		/// ignored. Return values 0 and 12 get their own wording, and cRI_Errors.Text is appended
		/// after a colon.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data,int ReturnValue)
		{
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_NAVICONTROLS )
			{
				if ( ReturnValue == 0 )
				{
					AddListEntry ("Transfer to Control. errorcode", RiDNWrapper.cRI_Errors.Text (ReturnValue));
				}
				else if ( ReturnValue == 12 )
				{
					AddListEntry (
						"Navigator is not in Navigation Mode. errorcode",
						RiDNWrapper.cRI_Errors.Text (ReturnValue)
						);

				}
				else
				{
					AddListEntry (
						"Feature is not available. errorcode",
						RiDNWrapper.cRI_Errors.Text (ReturnValue)
						);

				}
			}
			// For RiDump only 0 and 12 are logged; any other return value adds nothing to the
			// list.
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_RIDUMP )
			{
				if ( ReturnValue == 0 )
				{
					AddListEntry ("RiDump activated. errorcode", RiDNWrapper.cRI_Errors.Text (ReturnValue));
				}
				else if ( ReturnValue == 12 )
				{
					AddListEntry (
						"RiDump deactivated. errorcode",
						RiDNWrapper.cRI_Errors.Text (ReturnValue)
						);

				}
			}
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_REROUTINGOCCURRED )
			{
				// A nonzero result returns early, so the payload is never read on failure.
				if ( ReturnValue != 0 )
				{
					AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( ReturnValue ));
					return;
				}
				// The type test is also false for null data, and then nothing is logged.
				if ( data is RiDNWrapper.cRI_CReRoutingOccurred )
				{
					RiDNWrapper.cRI_CReRoutingOccurred reROccurred = (RiDNWrapper.cRI_CReRoutingOccurred)data;
					AddListEntry ("Number of ReRoutings: ", reROccurred.m_NumberOfReRoutings.ToString());
				}
			}

		}
		public void Init ( RiDNWrapper.IRI ri )
		{
			this.m_RI = ri;
		}

		private void AddListEntry ( string sEntry , string sResult )
		{
			// Joins the two parts with ": ", so ("Error", text) becomes "Error: text".
			lstResult.Items.Add ( sEntry + ": " + sResult );
		}

		private void AddListEntry ( string sEntry )
		{
			lstResult.Items.Add ( sEntry );
		}




		/// <summary>
		/// Request counter shared by all three buttons; it is incremented before each call, so the
		/// first request carries 1.
		/// </summary>
		private int m_ID = 0;

		public fnPage15()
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
			this.txtValue = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.cmdRiDump = new System.Windows.Forms.Button();
			this.txtDump = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdReRouting = new System.Windows.Forms.Button();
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
			this.cmdSend.Location = new System.Drawing.Point(164, 0);
			this.cmdSend.Size = new System.Drawing.Size(64, 24);
			this.cmdSend.Text = "Senden";
			this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
			// 
			// txtValue
			// 
			this.txtValue.Location = new System.Drawing.Point(87, 3);
			this.txtValue.Size = new System.Drawing.Size(57, 21);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 3);
			this.label1.Size = new System.Drawing.Size(81, 21);
			this.label1.Text = "Value:";
			// 
			// cmdRiDump
			// 
			this.cmdRiDump.Location = new System.Drawing.Point(164, 30);
			this.cmdRiDump.Size = new System.Drawing.Size(64, 24);
			this.cmdRiDump.Text = "Senden";
			this.cmdRiDump.Click += new System.EventHandler(this.cmdRiDump_Click);
			// 
			// txtDump
			// 
			this.txtDump.Location = new System.Drawing.Point(87, 33);
			this.txtDump.Size = new System.Drawing.Size(57, 21);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 33);
			this.label3.Size = new System.Drawing.Size(81, 21);
			this.label3.Text = "RiDump:";
			// 
			// cmdReRouting
			// 
			this.cmdReRouting.Location = new System.Drawing.Point(3, 57);
			this.cmdReRouting.Size = new System.Drawing.Size(185, 24);
			this.cmdReRouting.Text = "Get ReRouting Occurred";
			this.cmdReRouting.Click += new System.EventHandler(this.cmdReRouting_Click);
			// 
			// fnPage15
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdReRouting);
			this.Controls.Add(this.cmdRiDump);
			this.Controls.Add(this.txtDump);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdSend);
			this.Controls.Add(this.txtValue);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "NaviControls";
		}
		#endregion

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			this.lstResult.Items.Clear();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmdSend_Click(object sender, System.EventArgs e)
		{

			m_ID = m_ID + 1;
			RiDNWrapper.cRI_CNaviControls cNaviControls = new RiDNWrapper.cRI_CNaviControls();
			cNaviControls.m_Value = Helpers.ToInt32 ( txtValue );
			AddListEntry ("Calling NaviControls (" + txtValue.Text + ") ... " + m_ID.ToString () );
			// Only the immediate return code is checked here; replies tagged MESSAGE_NAVICONTROLS
			// are logged separately by RIDataArrived.
			int errNo = m_RI.NaviControls_WriteData ( m_ID, cNaviControls);
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}

		private void cmdRiDump_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID + 1;
			RiDNWrapper.cRI_CRiDump cRiDump = new RiDNWrapper.cRI_CRiDump();
			// Accepts "true" or "yes" in any letter case, or exactly "1"; any other text,
			// including empty text or " 1", sends 0. The box is rewritten to the normalized word,
			// so "YES" becomes "true", and the log line shows that word.
			if ( txtDump.Text.ToLower() == "true" || txtDump.Text.ToLower()=="yes" || txtDump.Text=="1" )
			{
				cRiDump.m_dump = 1;
				txtDump.Text = "true";
			}
			else
			{
				cRiDump.m_dump = 0;
				txtDump.Text = "false";
			}
			AddListEntry ("Calling RiDump (" + txtDump.Text + ") ... " + m_ID.ToString () );
			int errNo = m_RI.RiDump_WriteData ( m_ID, cRiDump);
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}

		private void cmdReRouting_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID + 1;
			AddListEntry ("Calling GetReRoutingOccurred ... " );
			// This posts a bare message carrying only the ID, with no payload, and its return
			// value is not inspected. The re-routing count appears only when RIDataArrived
			// receives this message with a cRI_CReRoutingOccurred.
			m_RI.PostMessage ( RiDNWrapper.cWndMsgs.MESSAGE_REROUTINGOCCURRED, m_ID );
		}
	}
}
