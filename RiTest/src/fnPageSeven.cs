/*
 * Sends a link-to-map request for the mercator coordinates typed into MercX and MercY through the
 * IRI set by Init, and shows the linked position the reply returns. cmdLinkToMap_Click increments
 * m_ID, clears the two disabled result boxes, and writes the request under that ID. RIDataArrived
 * later handles the reply for this message kind. Failures are logged with their error text. A
 * success fills the result boxes only for the newest request.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RiDNWrapper;

namespace RiTest 
{
    /// <summary>
    /// Summary description for fnPageSeven.
    /// </summary>
    public class fnPageSeven : Form, ITabPage, IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtPosX;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtMercatorY;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPosY;
		private System.Windows.Forms.Button cmdLinkToMap;
		private System.Windows.Forms.TextBox txtMercatorX;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Last request ID sent; replies carrying an older ID are logged but not displayed.
		/// </summary>
		private int m_ID = 0;
		public fnPageSeven()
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
			this.label5 = new System.Windows.Forms.Label();
			this.txtPosX = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtMercatorY = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPosY = new System.Windows.Forms.TextBox();
			this.cmdLinkToMap = new System.Windows.Forms.Button();
			this.txtMercatorX = new System.Windows.Forms.TextBox();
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
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(122, 30);
			this.label5.Size = new System.Drawing.Size(46, 18);
			this.label5.Text = "Pos Y:";
			// 
			// txtPosX
			// 
			this.txtPosX.Enabled = false;
			this.txtPosX.Location = new System.Drawing.Point(43, 27);
			this.txtPosX.Size = new System.Drawing.Size(75, 21);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(1, 30);
			this.label4.Size = new System.Drawing.Size(48, 18);
			this.label4.Text = "Pos X:";
			// 
			// txtMercatorY
			// 
			this.txtMercatorY.Location = new System.Drawing.Point(163, 3);
			this.txtMercatorY.Size = new System.Drawing.Size(74, 21);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(122, 6);
			this.label3.Size = new System.Drawing.Size(46, 18);
			this.label3.Text = "MercY:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(1, 6);
			this.label1.Size = new System.Drawing.Size(48, 18);
			this.label1.Text = "MercX:";
			// 
			// txtPosY
			// 
			this.txtPosY.Enabled = false;
			this.txtPosY.Location = new System.Drawing.Point(163, 27);
			this.txtPosY.Size = new System.Drawing.Size(74, 21);
			// 
			// cmdLinkToMap
			// 
			this.cmdLinkToMap.Location = new System.Drawing.Point(80, 54);
			this.cmdLinkToMap.Size = new System.Drawing.Size(88, 23);
			this.cmdLinkToMap.Text = "Link to Map";
			this.cmdLinkToMap.Click += new System.EventHandler(this.cmdLinkToMap_Click);
			// 
			// txtMercatorX
			// 
			this.txtMercatorX.Location = new System.Drawing.Point(43, 3);
			this.txtMercatorX.Size = new System.Drawing.Size(75, 21);
			// 
			// fnPageSeven
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdLinkToMap);
			this.Controls.Add(this.txtPosY);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtPosX);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtMercatorY);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtMercatorX);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = mainMenu1;
			this.Text = "Link to map";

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

		private void cmdLinkToMap_Click(object sender, System.EventArgs e)
		{
			int nRetVal;
			cRI_CLinkMercator2Map data;

			m_ID++;
			AddListEntry("Link mercator to map... "+ m_ID.ToString());

			data = new cRI_CLinkMercator2Map();
			//fill link data
			data.m_mercator_x = Helpers.ToInt32(txtMercatorX);
			data.m_mercator_y = Helpers.ToInt32(txtMercatorY);

			//...clear the result
			txtPosX.Text = "";
			// Emptied before sending so a failed request leaves no earlier position in view.
			txtPosY.Text = "";

			//...send the cRI_CLinkMercator2Map
			nRetVal = m_RI.LinkMercator2Map_WriteData(m_ID, data);
			// Only the write call's own return code is checked here; the linked position is read
			// in RIDataArrived.
			if (nRetVal != 0)
			{
				AddListEntry("Error", cRI_Errors.Text(nRetVal));
			}
		}

		public void RIDataArrived(int RIMessage, Object data, int ReturnValue)
		{
			if (RIMessage == cWndMsgs.MESSAGE_LINKMERCATOR2MAP)
			{
				if (ReturnValue != (int)RiErrors.RI_ERR_SUCCEED)
				{
					// Every failure logs this generic line first; the branches below add one more
					// line only for RI_LINKERROR_OVERWRITTEN or RI_LINKERROR_NOT_LINKABLE, so any
					// other code gets just this one.
					AddListEntry("...Link to map failed", cRI_Errors.Text(ReturnValue));
					// Each link error code gets its own line; an overwritten reply that carries
					// data names its code.
					if (data != null && ReturnValue == (int)RiErrors.RI_LINKERROR_OVERWRITTEN)
					{
						AddListEntry(" - data was overwritten.", cRI_Errors.Text(ReturnValue));
					}
					else if (ReturnValue == (int)RiErrors.RI_LINKERROR_OVERWRITTEN)
					{
						// Reached only when the overwritten code comes with null data, so this
						// line carries no error text.
						AddListEntry(" - data was overwritten. errorcode");
					}
					else if (ReturnValue == (int)RiErrors.RI_LINKERROR_NOT_LINKABLE)
					{
						AddListEntry(" - not linkable errorcode");
					}
				}
				else if (data is cRI_CLinkMercator2Map)
				{
					cRI_CLinkMercator2Map csData = (cRI_CLinkMercator2Map)data;
					AddListEntry("...Link to map suc. for ID", csData.m_ID.ToString());
					// After sends 4 and 5, a reply for 4 logs its ID but does not touch the
					// position boxes.
					if (csData.m_ID == m_ID)
					{
						AddListEntry("PositionX", csData.m_linked_mercator_x.ToString());
						AddListEntry("PositionY", csData.m_linked_mercator_y.ToString());
						txtPosX.Text = csData.m_linked_mercator_x.ToString();
						txtPosY.Text = csData.m_linked_mercator_y.ToString();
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
