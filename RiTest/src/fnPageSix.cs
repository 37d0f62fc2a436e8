/*
 * Deletes stored points by the unique IID typed into txtIID, from the station list, the favorite
 * list or the previous destination list, or deletes all points at once, through the IRI set by
 * Init. The three single-point buttons each build their own request object holding the IID and
 * write it under a new m_ID. The delete-all button posts a bare message with the ID and no data.
 * RIDataArrived picks a branch by message kind and logs the outcome. Replies here are not matched
 * against m_ID, so every reply is logged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RiDNWrapper;

namespace RiTest 
{
    /// <summary>
    /// Summary description for fnPageSix.
    /// </summary>
    public class fnPageSix : Form, ITabPage, IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button btnDelAllPoints;
		private System.Windows.Forms.Button cmdDelPrev;
		private System.Windows.Forms.Button cmdDelFavorite;
		private System.Windows.Forms.Button cmdDelStation;
		private System.Windows.Forms.TextBox txtIID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// One counter for all four buttons, so IDs stay distinct across operation kinds: a station
		/// delete followed by a favorite delete sends 1 and then 2.
		/// </summary>
		private int m_ID = 0;

		public fnPageSix()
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
			this.btnDelAllPoints = new System.Windows.Forms.Button();
			this.cmdDelPrev = new System.Windows.Forms.Button();
			this.cmdDelFavorite = new System.Windows.Forms.Button();
			this.cmdDelStation = new System.Windows.Forms.Button();
			this.txtIID = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(108, 120);
			this.cmdClear.Size = new System.Drawing.Size(62, 23);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 133);
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.Text = "Protocol";
			// 
			// lstResult
			// 
			this.lstResult.Location = new System.Drawing.Point(3, 149);
			this.lstResult.Size = new System.Drawing.Size(234, 114);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(176, 120);
			this.cmdClose.Size = new System.Drawing.Size(61, 23);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// btnDelAllPoints
			// 
			this.btnDelAllPoints.Location = new System.Drawing.Point(157, 31);
			this.btnDelAllPoints.Size = new System.Drawing.Size(80, 25);
			this.btnDelAllPoints.Text = "Del all Pts";
			this.btnDelAllPoints.Click += new System.EventHandler(this.btnDelAllPoints_Click);
			// 
			// cmdDelPrev
			// 
			this.cmdDelPrev.Location = new System.Drawing.Point(3, 88);
			this.cmdDelPrev.Size = new System.Drawing.Size(234, 25);
			this.cmdDelPrev.Text = "Delete Point from Privious Dest List";
			this.cmdDelPrev.Click += new System.EventHandler(this.cmdDelPrev_Click);
			// 
			// cmdDelFavorite
			// 
			this.cmdDelFavorite.Location = new System.Drawing.Point(3, 60);
			this.cmdDelFavorite.Size = new System.Drawing.Size(234, 25);
			this.cmdDelFavorite.Text = "Delete Point from Favorite List";
			this.cmdDelFavorite.Click += new System.EventHandler(this.cmdDelFavorite_Click);
			// 
			// cmdDelStation
			// 
			this.cmdDelStation.Location = new System.Drawing.Point(3, 31);
			this.cmdDelStation.Size = new System.Drawing.Size(148, 25);
			this.cmdDelStation.Text = "Del Pt from Station";
			this.cmdDelStation.Click += new System.EventHandler(this.cmdDelStation_Click);
			// 
			// txtIID
			// 
			this.txtIID.Location = new System.Drawing.Point(93, 4);
			this.txtIID.Size = new System.Drawing.Size(144, 21);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(7, 4);
			this.label1.Size = new System.Drawing.Size(72, 21);
			this.label1.Text = "Unique IID:";
			// 
			// fnPageSix
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.txtIID);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnDelAllPoints);
			this.Controls.Add(this.cmdDelPrev);
			this.Controls.Add(this.cmdDelFavorite);
			this.Controls.Add(this.cmdDelStation);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = mainMenu1;
			this.Text = "Delete Points";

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

		/// <summary>
		/// The three single-point handlers share this shape and differ only in request type and
		/// write method; all read the same IID box.
		/// </summary>
		private void cmdDelStation_Click(object sender, System.EventArgs e)
		{
			int nRetVal;
			cRI_CClearStopOffPoint data;

			m_ID++;
			AddListEntry("Delete StationList Point... "+ m_ID.ToString());

			data = new cRI_CClearStopOffPoint();
			
			data.m_StationID = Helpers.ToInt32(txtIID);

			//...send the cRI_CClearStopOffPoint
			nRetVal = m_RI.ClearStopOffPoint_WriteData(m_ID, data);
			// Only the write call's return code is checked; the deletion's own result comes back
			// through RIDataArrived.
			if (nRetVal != 0)
			{
				AddListEntry("Error", cRI_Errors.Text(nRetVal));
			}
		}
		private void cmdDelFavorite_Click(object sender, System.EventArgs e)
		{
			int nRetVal;
			cRI_CClearStopOffPointFromFavoriteList data;

			m_ID++;
			AddListEntry("Delete Favorite Point... "+ m_ID.ToString());

			data = new cRI_CClearStopOffPointFromFavoriteList();
			
			data.m_StationID = Helpers.ToInt32(txtIID);

			//...send the cRI_CClearStopOffPointFromFavoriteList
			nRetVal = m_RI.ClearStopOffPointFromFavoriteList_WriteData(m_ID, data);
			if (nRetVal != 0)
			{
				AddListEntry("Error", cRI_Errors.Text(nRetVal));
			}
		}

		private void cmdDelPrev_Click(object sender, System.EventArgs e)
		{
			int nRetVal;
			cRI_CClearStopOffPointFromPreviousDestinationList data;

			m_ID++;
			AddListEntry("Delete Destination Point... "+ m_ID.ToString());

			data = new cRI_CClearStopOffPointFromPreviousDestinationList();
			
			data.m_StationID = Helpers.ToInt32(txtIID);

			//...send the cRI_CClearStopOffPointFromPreviousDestinationList
			nRetVal = m_RI.ClearStopOffPointFromPreviousDestinationList_WriteData(m_ID, data);
			if (nRetVal != 0)
			{
				AddListEntry("Error", cRI_Errors.Text(nRetVal));
			}
		}

		/// <summary>
		/// Sends no request object; the ID travels alone in PostMessage, and the reply is handled
		/// under MESSAGE_DELETEALLSTOPOFFPOINTS.
		/// </summary>
		private void btnDelAllPoints_Click(object sender, System.EventArgs e)
		{
			int nRetVal;

			m_ID++;
			// Uses the two-argument form, so the line reads "Delete All Points...: 3" for ID 3.
			AddListEntry("Delete All Points...", m_ID.ToString());

			nRetVal = m_RI.PostMessage(cWndMsgs.MESSAGE_DELETEALLSTOPOFFPOINTS, m_ID);
			if (nRetVal != 0)
			{
				AddListEntry("Error", cRI_Errors.Text(nRetVal));
			}
		}

		public void RIDataArrived(int RIMessage, Object data, int ReturnValue)
		{
			if (RIMessage == cWndMsgs.MESSAGE_DELETEALLSTOPOFFPOINTS)
			{
				// Success is tested against the literal 0, and the error text for the return value
				// is logged on success as well as on failure.
				if (ReturnValue == 0)
				{
					AddListEntry("...Delete all points succeeded", cRI_Errors.Text(ReturnValue));
				}
				else
				{
					AddListEntry("...Delete all points failed", cRI_Errors.Text(ReturnValue));
				}
			}
			else if (RIMessage == cWndMsgs.MESSAGE_DELSTOPOFFPOINTFROMLIST)
			{
				if (ReturnValue != (int)RiErrors.RI_ERR_SUCCEED)
				{
					AddListEntry("Stop Off Point not removed", cRI_Errors.Text(ReturnValue));
				}
				else if (data is cRI_CClearStopOffPoint)
				{
					cRI_CClearStopOffPoint csData = (cRI_CClearStopOffPoint)data;
					// The IID shown comes from the reply, not from txtIID, whose text may have
					// changed since the request.
					AddListEntry("...Delete StopOffPoint succeeded (IID)", csData.m_StationID.ToString());
				}
			}
			else if (RIMessage == cWndMsgs.MESSAGE_DELFROMFAVORITELIST)
			{
				if (ReturnValue != (int)RiErrors.RI_ERR_SUCCEED)
				{
					AddListEntry("Favorite Point not removed", cRI_Errors.Text(ReturnValue));
				}
				else if (data is cRI_CClearStopOffPointFromFavoriteList)
				{
					cRI_CClearStopOffPointFromFavoriteList csData = (cRI_CClearStopOffPointFromFavoriteList)data;
					AddListEntry("...Delete Fav. Point succeeded (IID)", csData.m_StationID.ToString());
				}
			}
			else if (RIMessage == cWndMsgs.MESSAGE_DELFROMDESTINATIONLIST)
			{
				if (ReturnValue != (int)RiErrors.RI_ERR_SUCCEED)
				{
					AddListEntry("Dest Point not removed", cRI_Errors.Text(ReturnValue));
				}
				else if (data is cRI_CClearStopOffPointFromPreviousDestinationList)
				{
					cRI_CClearStopOffPointFromPreviousDestinationList csData = (cRI_CClearStopOffPointFromPreviousDestinationList)data;
					AddListEntry("...Delete Dest. Pt succeeded (IID)", csData.m_StationID.ToString());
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
