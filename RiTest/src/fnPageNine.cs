/*
 * Sends an inverse geocoding request built from the two position boxes through the IRI set by
 * Init, and shows the address that comes back. Init has to run before the button is used, since
 * cmdGeoCode_Click calls m_RI directly. Each request carries a fresh m_ID. RIDataArrived receives
 * the reply later and logs it to the protocol list. It fills the read-only address box only when
 * the reply's ID matches the newest request.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RiDNWrapper;

namespace RiTest 
{
    /// <summary>
    /// Summary description for fnPageNine.
    /// </summary>
    public class fnPageNine : Form, ITabPage, IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdGeoCode;
		private System.Windows.Forms.TextBox txtPosY;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtPosX;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Request counter shared by sending and reply handling; it starts at 0, so the first
		/// request is sent with ID 1.
		/// </summary>
		private int m_ID = 0;
		public fnPageNine()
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
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdGeoCode = new System.Windows.Forms.Button();
			this.txtPosY = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPosX = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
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
			// txtAddress
			// 
			this.txtAddress.Enabled = false;
			this.txtAddress.Location = new System.Drawing.Point(42, 30);
			this.txtAddress.Size = new System.Drawing.Size(195, 21);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 30);
			this.label1.Size = new System.Drawing.Size(36, 18);
			this.label1.Text = "Addr:";
			// 
			// cmdGeoCode
			// 
			this.cmdGeoCode.Location = new System.Drawing.Point(61, 56);
			this.cmdGeoCode.Size = new System.Drawing.Size(130, 23);
			this.cmdGeoCode.Text = "Inverse Geo Coding";
			this.cmdGeoCode.Click += new System.EventHandler(this.cmdGeoCode_Click);
			// 
			// txtPosY
			// 
			this.txtPosY.Location = new System.Drawing.Point(157, 3);
			this.txtPosY.Size = new System.Drawing.Size(80, 21);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(119, 6);
			this.label5.Size = new System.Drawing.Size(46, 13);
			this.label5.Text = "Pos Y:";
			// 
			// txtPosX
			// 
			this.txtPosX.Location = new System.Drawing.Point(41, 3);
			this.txtPosX.Size = new System.Drawing.Size(72, 21);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(1, 6);
			this.label4.Size = new System.Drawing.Size(47, 13);
			this.label4.Text = "Pos X:";
			// 
			// fnPageNine
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdGeoCode);
			this.Controls.Add(this.txtPosY);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtPosX);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = mainMenu1;
			this.Text = "Inverse Geocoding";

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

		private void cmdGeoCode_Click(object sender, System.EventArgs e)
		{
			int nRetVal;
			cRI_CInverseGeoCoding data;

			m_ID++;
			AddListEntry("Inverse Geo Coding... "+ m_ID.ToString());

			//fill data
			data = new cRI_CInverseGeoCoding();
			data.m_mercator_x = Helpers.ToInt32(txtPosX);
			data.m_mercator_y = Helpers.ToInt32(txtPosY);

			//...clear the result
			txtAddress.Text = "";

			//...send the cRI_CInverseGeoCoding
			nRetVal = m_RI.InverseGeoCoding_WriteData(m_ID, data);
			// A nonzero result means the write call itself reported an error; its text is logged
			// and the address box stays empty.
			if (nRetVal != 0)
			{
				AddListEntry("Error", cRI_Errors.Text(nRetVal));
			}
		}

		public void RIDataArrived(int RIMessage, Object data, int ReturnValue)
		{
			// Replies with any other message value are ignored by this page.
			if (RIMessage == cWndMsgs.MESSAGE_INVERSEGEOCODING)
			{
				if (ReturnValue != (int)RiErrors.RI_ERR_SUCCEED)
				{
					AddListEntry("...Inverse Geo Coding failed", cRI_Errors.Text(ReturnValue));
				}
				else if (data is cRI_CInverseGeoCoding)
				{
					cRI_CInverseGeoCoding csData = (cRI_CInverseGeoCoding)data;
					AddListEntry("...Inverse Geo Coding suc for ID", csData.m_ID.ToString());
					// Stale replies are logged but not shown: after requests 1 and 2, a late reply
					// for ID 1 adds its ID to the list but leaves the address box alone.
					if (csData.m_ID == m_ID)
					{
						AddListEntry("Address", csData.m_address);
						txtAddress.Text = csData.m_address;
					}
				}
			}
		}

		public void Init(IRI ri)
		{
			m_RI = ri;
		}

		private void AddListEntry(string sEntry, string sResult)
		{
			//create list entry
			lstResult.Items.Add(sEntry+ ": " +sResult);
		}

		private void AddListEntry(string sEntry)
		{
			lstResult.Items.Add(sEntry);
		}

    }
}
