/*
 * Asks the IRI connection to show a message built from a caption, a text and a button setting, and
 * lists requests and replies in lstResult. Send takes a new ID, fills a cRI_CShowMessage and
 * writes it, logging a non-OK write code at once. The reply arrives in RIDataArrived, which prints
 * the feedback only for the latest ID. Init fills default field values and stores the connection,
 * so it must run before Send.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using RiDNWrapper;

namespace RiTest
{
	public class fnPageOne : System.Windows.Forms.Form, ITabPage, RiDNWrapper.IRICallback
	{
		private System.Windows.Forms.TextBox txtButtons;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Button cmdSend;
		private System.Windows.Forms.TextBox txtMsgCaption;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Incremented before each Send, so the first request uses ID 1; replies are compared
		/// against it to find the latest one.
		/// </summary>
		private int m_ID = 0;


		/// <summary>
		/// Only MESSAGE_SHOWMESSAGE is handled. A non-OK code is logged as an error, and an OK
		/// reply whose payload is not a cRI_CShowMessage adds nothing to the list.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data, int ReturnValue)
		{
			if (RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_SHOWMESSAGE)
			{
				if (ReturnValue != cRI_Errors.RI_OK)
				{
					AddListEntry("Error", RiDNWrapper.cRI_Errors.Text(ReturnValue));
				}
				else 
				{
					if (data is RiDNWrapper.cRI_CShowMessage) 
					{
						RiDNWrapper.cRI_CShowMessage rp = (RiDNWrapper.cRI_CShowMessage) data;
						AddListEntry("Result for ID", rp.m_ID.ToString());
						// Feedback from an older request is listed by ID only, for example a reply
						// for ID 2 after Send has raised m_ID to 3.
						if (rp.m_ID == m_ID) 
						{
							AddListEntry("Feedback", rp.m_Feedback.ToString()) ;
						}
					}
				}
			}
		}

		public void Init(IRI ri)
		{
			txtButtons.Text = "1";
			txtMessage.Text = "message";
			txtMsgCaption.Text = "msg caption";
			// Until this assignment m_RI is null, and Send would throw NullReferenceException.
			m_RI = ri;
		}

		private void AddListEntry(string sEntry, string sResult)
		{
			lstResult.Items.Add(sEntry + ": " + sResult);
		}

		public fnPageOne()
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
			this.txtButtons = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmdClear = new System.Windows.Forms.Button();
			this.cmdSend = new System.Windows.Forms.Button();
			this.txtMsgCaption = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// txtButtons
			// 
			this.txtButtons.Location = new System.Drawing.Point(87, 55);
			this.txtButtons.Size = new System.Drawing.Size(25, 21);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(2, 58);
			this.label4.Size = new System.Drawing.Size(85, 18);
			this.label4.Text = "Buttons(1,2,3):";
			// 
			// txtMessage
			// 
			this.txtMessage.Location = new System.Drawing.Point(87, 28);
			this.txtMessage.Size = new System.Drawing.Size(153, 21);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(2, 32);
			this.label3.Size = new System.Drawing.Size(68, 18);
			this.label3.Text = "Message:";
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(103, 92);
			this.cmdClear.Size = new System.Drawing.Size(61, 23);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// cmdSend
			// 
			this.cmdSend.Location = new System.Drawing.Point(175, 58);
			this.cmdSend.Size = new System.Drawing.Size(62, 23);
			this.cmdSend.Text = "Send";
			this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
			// 
			// txtMsgCaption
			// 
			this.txtMsgCaption.Location = new System.Drawing.Point(87, 3);
			this.txtMsgCaption.Size = new System.Drawing.Size(153, 21);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(1, 6);
			this.label1.Size = new System.Drawing.Size(77, 18);
			this.label1.Text = "Msg Caption:";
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
			this.cmdClose.Location = new System.Drawing.Point(176, 92);
			this.cmdClose.Size = new System.Drawing.Size(61, 23);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// fnPageOne
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.txtButtons);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtMessage);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.cmdSend);
			this.Controls.Add(this.txtMsgCaption);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "fnMsg";

		}
		#endregion

		private void txtButtons_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			lstResult.Items.Clear();
		}

		private void cmdSend_Click(object sender, System.EventArgs e)
		{
			m_ID ++;
			AddListEntry("Sending ID " + m_ID.ToString(), txtMessage.Text);
			RiDNWrapper.cRI_CShowMessage rs = new cRI_CShowMessage();

			rs.m_MessageCaption = txtMsgCaption.Text;
			rs.m_Message = txtMessage.Text;
			// Empty or non-numeric text is sent as 0, and the box is reset to "0". The 1–3 range
			// in the label is not checked here.
			rs.m_MessageButton = (uint)txtButtons.ToInt32();
			// Feedback starts at 0 in the request; the value shown later is read from the payload
			// returned in RIDataArrived.
			rs.m_Feedback = 0;

			int rc = m_RI.ShowMessage_WriteData(m_ID, rs);
			if (rc != cRI_Errors.RI_OK)
			{
				AddListEntry("Error", RiDNWrapper.cRI_Errors.Text(rc));
			}

		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
