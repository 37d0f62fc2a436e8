/*
 * Test page that sends a SetMapCenter request built from four text boxes through the IRI handle
 * given to Init, and logs the outcome in lstResult. cmdSend_Click increments m_ID, normalizes the
 * panning and flag boxes to true or false, and copies the X and Y text unchanged. It then calls
 * SetMapCenter_WriteData and logs a nonzero immediate return code. RIDataArrived logs replies
 * tagged MESSAGE_SETMAPCENTER.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RiTest
{
	/// <summary>
	/// Summary description for fnPage16.
	/// </summary>
	public class fnPage16 : System.Windows.Forms.Form, ITabPage , RiDNWrapper.IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdSend;
		private System.Windows.Forms.TextBox txtPanning;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TextBox txtFlag;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtPosx;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtPosy;
		private System.Windows.Forms.Label label5;


		/// <summary>
		/// Only MESSAGE_SETMAPCENTER is handled. Return value 0, 12 and every other code each get
		/// their own fixed text, followed by the cRI_Errors.Text result.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data,int ReturnValue)
		{
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_SETMAPCENTER )
			{
				if ( ReturnValue == 0 )
				{
					AddListEntry ("set map center. errorcode", RiDNWrapper.cRI_Errors.Text (ReturnValue));
				}
				else if ( ReturnValue == 12 )
				{
					AddListEntry (
						"Autopanning is deactivated. errorcode",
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

		}
		public void Init ( RiDNWrapper.IRI ri )
		{
			this.m_RI = ri;
		}

		private void AddListEntry ( string sEntry , string sResult )
		{
			lstResult.Items.Add ( sEntry + ": " + sResult );
		}

		private void AddListEntry ( string sEntry )
		{
			lstResult.Items.Add ( sEntry );
		}




		/// <summary>
		/// Per-page request counter that starts at 0, so the first send uses ID 1.
		/// </summary>
		private int m_ID = 0;

		public fnPage16()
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
			this.txtPanning = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.txtFlag = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtPosx = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtPosy = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(173, 33);
			this.cmdClear.Size = new System.Drawing.Size(62, 23);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 112);
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.Text = "Protocol";
			this.label2.ParentChanged += new System.EventHandler(this.label2_ParentChanged);
			// 
			// lstResult
			// 
			this.lstResult.Location = new System.Drawing.Point(3, 135);
			this.lstResult.Size = new System.Drawing.Size(234, 128);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(173, 62);
			this.cmdClose.Size = new System.Drawing.Size(61, 23);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdSend
			// 
			this.cmdSend.Location = new System.Drawing.Point(173, 3);
			this.cmdSend.Size = new System.Drawing.Size(64, 24);
			this.cmdSend.Text = "Senden";
			this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
			// 
			// txtPanning
			// 
			this.txtPanning.Location = new System.Drawing.Point(121, 3);
			this.txtPanning.Size = new System.Drawing.Size(24, 21);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 3);
			this.label1.Size = new System.Drawing.Size(81, 21);
			this.label1.Text = "Panning:";
			// 
			// txtFlag
			// 
			this.txtFlag.Location = new System.Drawing.Point(121, 33);
			this.txtFlag.Size = new System.Drawing.Size(24, 21);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 33);
			this.label3.Size = new System.Drawing.Size(115, 21);
			this.label3.Text = "Mercator/Geodec.:";
			// 
			// txtPosx
			// 
			this.txtPosx.Location = new System.Drawing.Point(121, 64);
			this.txtPosx.Size = new System.Drawing.Size(24, 21);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 64);
			this.label4.Size = new System.Drawing.Size(115, 21);
			this.label4.Text = "X Koordinate:";
			// 
			// txtPosy
			// 
			this.txtPosy.Location = new System.Drawing.Point(121, 91);
			this.txtPosy.Size = new System.Drawing.Size(24, 21);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 91);
			this.label5.Size = new System.Drawing.Size(115, 21);
			this.label5.Text = "Y Koordinate:";
			// 
			// fnPage16
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.txtPosy);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtPosx);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtFlag);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdSend);
			this.Controls.Add(this.txtPanning);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "SetMapCenter";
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
			RiDNWrapper.cRI_CSetMapCenter cMapCenter = new RiDNWrapper.cRI_CSetMapCenter();
			// "true" or "yes" in any letter case, or exactly "1", sets 1. Any other text, even an
			// empty box, sets 0. The box is then rewritten to "true" or "false", so the user sees
			// how the input was read.
			if ( txtPanning.Text.ToLower() == "true" || txtPanning.Text.ToLower()=="yes" || txtPanning.Text=="1" )
			{
				cMapCenter.m_panning = 1;
				txtPanning.Text = "true";
			}
			else
			{
				cMapCenter.m_panning = 0;
				txtPanning.Text = "false";
			}

			if ( txtFlag.Text.ToLower() == "true" || txtFlag.Text.ToLower()=="yes" || txtFlag.Text=="1" )
			{
				cMapCenter.m_flag = 1;
				txtFlag.Text = "true";
			}
			else
			{
				cMapCenter.m_flag = 0;
				txtFlag.Text = "false";
			}
			// Coordinates are sent as the raw box text with no parsing, so an empty box sends an
			// empty string.
			cMapCenter.m_PosX = txtPosx.Text;
			cMapCenter.m_PosY = txtPosy.Text;

			// The log line shows only the normalized panning value and the ID, for example
			// "Calling SetMapCenter (true) ... 3".
			AddListEntry ("Calling SetMapCenter (" + txtPanning.Text + ") ... " + m_ID.ToString () );
			// m_RI must already have been set by Init; until then it is null and this call throws.
			int errNo = m_RI.SetMapCenter_WriteData ( m_ID, cMapCenter);
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}

		private void label2_ParentChanged(object sender, System.EventArgs e)
		{
		}
	}
}
