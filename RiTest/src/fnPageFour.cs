/*
 * Sends points to an IRI: the current position, or a point typed in as Mercator X and Y with
 * caption and description, added as a plain stop-off point, a favorite or a previous destination.
 * Each click raises a request counter, sends its request and logs only a send error. The outcome
 * arrives later through RIDataArrived, which logs success or failure per message type. Init must
 * supply the IRI first.
 */
namespace RiTest
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using RiDNWrapper;

    /// <summary>
    /// The form acts as the callback target, so replies for its requests come back into
    /// RIDataArrived on this same instance.
    /// </summary>
    public class fnPageFour : System.Windows.Forms.Form, ITabPage, IRICallback
	{
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstResult;
        /// <summary>
        /// Assigned only in Init; every button handler calls through it.
        /// </summary>
        private IRI m_RI;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdAddPreDest;
        private System.Windows.Forms.Button cmdAddFavorite;
        private System.Windows.Forms.Button cmdAddPoint;
        private System.Windows.Forms.Button cmdCurentPos;
        private System.Windows.Forms.TextBox txtCaption;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMercatorY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMercatorX;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MainMenu mainMenu1;

        /// <summary>
        /// Raised before each request and passed with it. RIDataArrived here does not compare it,
        /// so every reply gets logged.
        /// </summary>
        private int m_ID = 0;

		public fnPageFour()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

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
            this.cmdAddPreDest = new System.Windows.Forms.Button();
            this.cmdAddFavorite = new System.Windows.Forms.Button();
            this.cmdAddPoint = new System.Windows.Forms.Button();
            this.cmdCurentPos = new System.Windows.Forms.Button();
            this.txtCaption = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMercatorY = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMercatorX = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            // 
            // cmdClear
            // 
            this.cmdClear.Location = new System.Drawing.Point(108, 106);
            this.cmdClear.Size = new System.Drawing.Size(62, 23);
            this.cmdClear.Text = "Clear";
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 116);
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
            this.cmdClose.Location = new System.Drawing.Point(176, 106);
            this.cmdClose.Size = new System.Drawing.Size(61, 23);
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdAddPreDest
            // 
            this.cmdAddPreDest.Location = new System.Drawing.Point(158, 75);
            this.cmdAddPreDest.Size = new System.Drawing.Size(79, 21);
            this.cmdAddPreDest.Text = "Add Pred.";
            this.cmdAddPreDest.Click += new System.EventHandler(this.cmdAddPreDest_Click);
            // 
            // cmdAddFavorite
            // 
            this.cmdAddFavorite.Location = new System.Drawing.Point(158, 51);
            this.cmdAddFavorite.Size = new System.Drawing.Size(79, 21);
            this.cmdAddFavorite.Text = "Add Fav.";
            this.cmdAddFavorite.Click += new System.EventHandler(this.cmdAddFavorite_Click);
            // 
            // cmdAddPoint
            // 
            this.cmdAddPoint.Location = new System.Drawing.Point(158, 27);
            this.cmdAddPoint.Size = new System.Drawing.Size(79, 21);
            this.cmdAddPoint.Text = "Add Point";
            this.cmdAddPoint.Click += new System.EventHandler(this.cmdAddPoint_Click);
            // 
            // cmdCurentPos
            // 
            this.cmdCurentPos.Location = new System.Drawing.Point(158, 3);
            this.cmdCurentPos.Size = new System.Drawing.Size(79, 21);
            this.cmdCurentPos.Text = "Curr. Pos";
            this.cmdCurentPos.Click += new System.EventHandler(this.cmdCurentPos_Click);
            // 
            // txtCaption
            // 
            this.txtCaption.Location = new System.Drawing.Point(80, 75);
            this.txtCaption.Size = new System.Drawing.Size(72, 21);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(2, 78);
            this.label5.Size = new System.Drawing.Size(72, 18);
            this.label5.Text = "Caption:";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(80, 51);
            this.txtDescription.Size = new System.Drawing.Size(72, 21);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(1, 54);
            this.label4.Size = new System.Drawing.Size(73, 18);
            this.label4.Text = "Description:";
            // 
            // txtMercatorY
            // 
            this.txtMercatorY.Location = new System.Drawing.Point(80, 27);
            this.txtMercatorY.Size = new System.Drawing.Size(72, 21);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(1, 30);
            this.label3.Size = new System.Drawing.Size(73, 18);
            this.label3.Text = "Mercator y:";
            // 
            // txtMercatorX
            // 
            this.txtMercatorX.Location = new System.Drawing.Point(80, 3);
            this.txtMercatorX.Size = new System.Drawing.Size(72, 21);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(1, 6);
            this.label1.Size = new System.Drawing.Size(73, 18);
            this.label1.Text = "Mercator x:";
            // 
            // fnPageFour
            // 
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.cmdAddPreDest);
            this.Controls.Add(this.cmdAddFavorite);
            this.Controls.Add(this.cmdAddPoint);
            this.Controls.Add(this.cmdCurentPos);
            this.Controls.Add(this.txtCaption);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMercatorY);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMercatorX);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstResult);
            this.Menu = this.mainMenu1;
            this.Text = "Add Points";

        }
		#endregion

        private void cmdClear_Click(object sender, System.EventArgs e)
        {
            lstResult.Items.Clear();
        }

        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void cmdCurentPos_Click(object sender, System.EventArgs e)
        {
            m_ID++;
            AddListEntry("Current Position...", m_ID.ToString());
            // Sends only the message code and ID without a data object; the position comes from
            // the receiving side, not from the text boxes.
            int ret = m_RI.PostMessage(cWndMsgs.MESSAGE_ADDSTOPPOFFPOINT_CURRENTPOSITION, m_ID);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdAddPoint_Click(object sender, System.EventArgs e)
        {
            m_ID++;
            AddListEntry("AddPoint... " + m_ID.ToString());
            cRI_CAddStopOffPoint data = new cRI_CAddStopOffPoint();
            // All three add handlers read the same four fields, so one set of inputs can be sent
            // to any target list. Conversion of the text is left to Helpers.ToInt32.
            data.m_mercator_x = Helpers.ToInt32(txtMercatorX);
            data.m_mercator_y = Helpers.ToInt32(txtMercatorY);
            data.m_Caption = txtCaption.Text;
            data.m_Description = txtDescription.Text;
            // A non-zero return means the send failed; the result of the add arrives later in
            // RIDataArrived.
            int ret = m_RI.AddStopOffPoint_WriteData(m_ID, data);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdAddFavorite_Click(object sender, System.EventArgs e)
        {
            m_ID++;
            AddListEntry("AddFavorite... " + m_ID.ToString());
            cRI_CAddStopOffPoint2FavoriteList data = new cRI_CAddStopOffPoint2FavoriteList();
            data.m_mercator_x = Helpers.ToInt32(txtMercatorX);
            data.m_mercator_y = Helpers.ToInt32(txtMercatorY);
            data.m_Caption = txtCaption.Text;
            data.m_Description = txtDescription.Text;
            int ret = m_RI.AddStopOffPoint2FavoriteList_WriteData(m_ID, data);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdAddPreDest_Click(object sender, System.EventArgs e)
        {
            m_ID++;
            AddListEntry("AddPreDestination... " + m_ID.ToString());
            cRI_CAddStopOffPoint2PreviousDestinationList data = new cRI_CAddStopOffPoint2PreviousDestinationList();
            data.m_mercator_x = Helpers.ToInt32(txtMercatorX);
            data.m_mercator_y = Helpers.ToInt32(txtMercatorY);
            data.m_Caption = txtCaption.Text;
            data.m_Description = txtDescription.Text;
            int ret = m_RI.AddStopOffPoint2PreviousDestinationList_WriteData(m_ID, data);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        #region IRICallback Members

        /// <summary>
        /// Maps each add message to a success or failure line. The success branch also logs the
        /// error text for return value 0, and message types not listed here are ignored.
        /// </summary>
        public void RIDataArrived(int RIMessage, object data, int ReturnValue)
        {
            if (RIMessage == cWndMsgs.MESSAGE_ADDSTOPPOFFPOINT_CURRENTPOSITION)
            {
                if (ReturnValue == 0)
                {
                    AddListEntry("...Current Position Succeeded", cRI_Errors.Text(ReturnValue));
                }
                else
                {
                    AddListEntry("...Current Position Failed", cRI_Errors.Text(ReturnValue));
                }
            }
            else if (RIMessage == cWndMsgs.MESSAGE_ADDSTOPPOFFPOINT)
            {
                if (ReturnValue == 0)
                {
                    AddListEntry("...Add Stop Of Point Succeeded", cRI_Errors.Text(ReturnValue));
                }
                else
                {
                    AddListEntry("...Add Stop Of Point Failed", cRI_Errors.Text(ReturnValue));
                }
            }
            else if (RIMessage == cWndMsgs.MESSAGE_ADDSTOPOFFPOINTFAVORITE)
            {
                if (ReturnValue == 0)
                {
                    AddListEntry("...Add StOfPt To Fav. Succeeded", cRI_Errors.Text(ReturnValue));
                }
                else
                {
                    AddListEntry("...Add StOfPt To Fav. Failed", cRI_Errors.Text(ReturnValue));
                }
            }
            else if (RIMessage == cWndMsgs.MESSAGE_ADDSTOPOFFPOINT2PDL)
            {
                if (ReturnValue == 0)
                {
                    AddListEntry("...Add StOfPt To Prev. Succeeded", cRI_Errors.Text(ReturnValue));
                }
                else
                {
                    AddListEntry("...Add StOfPt To Prev. Failed", cRI_Errors.Text(ReturnValue));
                }
            }
        }

        /// <summary>
        /// Must run before any button is clicked, since every handler dereferences m_RI.
        /// </summary>
        public void Init(IRI ri)
        {
            m_RI = ri;
        }
        #endregion

        /// <summary>
        /// Writes entries as "label: value", one list item per entry.
        /// </summary>
        private void AddListEntry(string sEntry, string sResult)
        {
            lstResult.Items.Add(sEntry + ": " + sResult);
        }

        private void AddListEntry(string sEntry)
        {
            lstResult.Items.Add(sEntry);
        }
	}
}
