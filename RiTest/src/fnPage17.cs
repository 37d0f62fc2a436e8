/*
 * Test page that sends a VisibleMapRect request built from six text boxes through the IRI handle
 * given to Init, and logs the outcome in lstResult. cmdSend_Click increments m_ID and turns the
 * panning and flag boxes into 1 or 0. It copies the four map edges as unparsed text, calls
 * VisibleMapRect_WriteData and logs a nonzero immediate return code. Replies tagged
 * MESSAGE_VISIBLEMAPRECT arrive through RIDataArrived, which logs a fixed text per return value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RiTest
{
	/// <summary>
	/// Summary description for fnPage17.
	/// </summary>
	public class fnPage17 : System.Windows.Forms.Form, ITabPage , RiDNWrapper.IRICallback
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
		private System.Windows.Forms.TextBox txtBottom;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtLeft;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtRight;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtTop;
		private System.Windows.Forms.Label label7;


		/// <summary>
		/// Only MESSAGE_VISIBLEMAPRECT is handled. It maps 0, 12 and every other code to its own
		/// fixed wording plus the cRI_Errors.Text result.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data,int ReturnValue)
		{
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_VISIBLEMAPRECT )
			{
				if ( ReturnValue == 0 )
				{
					AddListEntry ("set map rect. errorcode", RiDNWrapper.cRI_Errors.Text (ReturnValue));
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
		/// Request counter that starts at 0; each send increments it first, so the first request
		/// carries 1.
		/// </summary>
		private int m_ID = 0;

		public fnPage17()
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
			this.txtBottom = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtLeft = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtRight = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtTop = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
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
			this.label2.Location = new System.Drawing.Point(3, 165);
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.Text = "Protocol";
			this.label2.ParentChanged += new System.EventHandler(this.label2_ParentChanged);
			// 
			// lstResult
			// 
			this.lstResult.Location = new System.Drawing.Point(3, 191);
			this.lstResult.Size = new System.Drawing.Size(234, 72);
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
			this.txtFlag.Location = new System.Drawing.Point(121, 31);
			this.txtFlag.Size = new System.Drawing.Size(24, 21);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 31);
			this.label3.Size = new System.Drawing.Size(115, 21);
			this.label3.Text = "Mercator/Geodec.:";
			// 
			// txtBottom
			// 
			this.txtBottom.Location = new System.Drawing.Point(121, 58);
			this.txtBottom.Size = new System.Drawing.Size(24, 21);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 58);
			this.label4.Size = new System.Drawing.Size(115, 21);
			this.label4.Text = "Map Bottom:";
			// 
			// txtLeft
			// 
			this.txtLeft.Location = new System.Drawing.Point(121, 85);
			this.txtLeft.Size = new System.Drawing.Size(24, 21);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 85);
			this.label5.Size = new System.Drawing.Size(115, 21);
			this.label5.Text = "MapLeft:";
			// 
			// txtRight
			// 
			this.txtRight.Location = new System.Drawing.Point(121, 112);
			this.txtRight.Size = new System.Drawing.Size(24, 21);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(0, 112);
			this.label6.Size = new System.Drawing.Size(115, 21);
			this.label6.Text = "MapRight:";
			// 
			// txtTop
			// 
			this.txtTop.Location = new System.Drawing.Point(121, 141);
			this.txtTop.Size = new System.Drawing.Size(24, 21);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(0, 141);
			this.label7.Size = new System.Drawing.Size(115, 21);
			this.label7.Text = "MapTop:";
			// 
			// fnPage17
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.txtTop);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtRight);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtLeft);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtBottom);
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
			this.Text = "VisibleMapRect";
			this.Load += new System.EventHandler(this.fnPage17_Load);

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
			RiDNWrapper.cRI_CVisibleMapRect cMapRect = new RiDNWrapper.cRI_CVisibleMapRect();
			// "true" or "yes" in any letter case, or exactly "1", gives 1; anything else,
			// including empty text, gives 0. The box is rewritten as "true" or "false", so "Yes"
			// shows as "true" afterwards.
			if ( txtPanning.Text.ToLower() == "true" || txtPanning.Text.ToLower()=="yes" || txtPanning.Text=="1" )
			{
				cMapRect.m_panning = 1;
				txtPanning.Text = "true";
			}
			else
			{
				cMapRect.m_panning = 0;
				txtPanning.Text = "false";
			}

			if ( txtFlag.Text.ToLower() == "true" || txtFlag.Text.ToLower()=="yes" || txtFlag.Text=="1" )
			{
				cMapRect.m_flag = 1;
				txtFlag.Text = "true";
			}
			else
			{
				cMapRect.m_flag = 0;
				txtFlag.Text = "false";
			}
			// The four edges are copied verbatim with no parsing or range check, so an empty box
			// sends an empty string.
			cMapRect.m_map_bottom = txtBottom.Text;
			cMapRect.m_map_left = txtLeft.Text;
			cMapRect.m_map_right = txtRight.Text;
			cMapRect.m_map_top = txtTop.Text;

			// Only the normalized panning value and the ID appear in the log, for example "Calling
			// VisibleMapRect (false) ... 2".
			AddListEntry ( "Calling VisibleMapRect (" + txtPanning.Text + ") ... " + m_ID.ToString () );
			// Fails with a null reference if Init has not supplied m_RI. A nonzero immediate
			// return code is logged below, while the asynchronous reply is logged by
			// RIDataArrived.
			int errNo = m_RI.VisibleMapRect_WriteData ( m_ID, cMapRect);
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}

		private void label2_ParentChanged(object sender, System.EventArgs e)
		{
		}

		private void fnPage17_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
