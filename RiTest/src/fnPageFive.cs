/*
 * Pages through three lists reached through an IRI (stop-off points, favorites and previous
 * destinations) one entry per round trip, and logs each entry to a list box. A button click raises
 * the request counter, sends a request starting at index 0 and returns at once. Each reply then
 * arrives in RIDataArrived, which logs the entry, advances the index and sends the same object
 * back for the next entry. Init must supply the IRI before any button is used. Only replies
 * carrying the latest request number keep a chain going.
 */
namespace RiTest
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using RiDNWrapper;

    /// <summary>
    /// Serves both as a page that receives its IRI through ITabPage-style Init and as the callback
    /// target that IRICallback replies are delivered to.
    /// </summary>
    public class fnPageFive : System.Windows.Forms.Form, ITabPage, IRICallback
	{
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox lstResult;
        /// <summary>
        /// Set only by Init; every request handler and the paging in RIDataArrived call through it.
        /// </summary>
        private IRI m_RI;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdGetPrev;
        private System.Windows.Forms.Button cmdGetFavorite;
        private System.Windows.Forms.Button cmdGetStation;
        private System.Windows.Forms.MainMenu mainMenu1;

        /// <summary>
        /// Shared by all three list requests, so starting any request makes replies to an earlier
        /// one stale. For example, clicking Station (ID 1) and then Favorite (ID 2) stops the
        /// station chain at its next reply, because that reply carries ID 1.
        /// </summary>
        private int m_ID = 0;

		public fnPageFive()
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
            this.cmdGetPrev = new System.Windows.Forms.Button();
            this.cmdGetFavorite = new System.Windows.Forms.Button();
            this.cmdGetStation = new System.Windows.Forms.Button();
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
            // cmdGetPrev
            // 
            this.cmdGetPrev.Location = new System.Drawing.Point(3, 61);
            this.cmdGetPrev.Size = new System.Drawing.Size(234, 25);
            this.cmdGetPrev.Text = "Get Points of Prev. Destination List";
            this.cmdGetPrev.Click += new System.EventHandler(this.cmdGetPrev_Click);
            // 
            // cmdGetFavorite
            // 
            this.cmdGetFavorite.Location = new System.Drawing.Point(3, 32);
            this.cmdGetFavorite.Size = new System.Drawing.Size(234, 25);
            this.cmdGetFavorite.Text = "Get Points of Favorite List";
            this.cmdGetFavorite.Click += new System.EventHandler(this.cmdGetFavorite_Click);
            // 
            // cmdGetStation
            // 
            this.cmdGetStation.Location = new System.Drawing.Point(3, 3);
            this.cmdGetStation.Size = new System.Drawing.Size(234, 25);
            this.cmdGetStation.Text = "Get Points of Station List";
            this.cmdGetStation.Click += new System.EventHandler(this.cmdGetStation_Click);
            // 
            // fnPageFive
            // 
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.cmdGetPrev);
            this.Controls.Add(this.cmdGetFavorite);
            this.Controls.Add(this.cmdGetStation);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstResult);
            this.Menu = this.mainMenu1;
            this.Text = "Get Points";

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

        private void cmdGetStation_Click(object sender, System.EventArgs e)
        {
            // Incremented before sending, so the first request of a fresh form uses ID 1.
            m_ID++;
            AddListEntry("Get StationList... " + m_ID.ToString());
            cRI_CGetStopOffPointList data = new cRI_CGetStopOffPointList();
            // Starts at the first entry; m_listcount is not set here and is read from the replies.
            data.m_index = 0;
            // A non-zero return only means the request could not be sent; the list data itself
            // comes back later through RIDataArrived.
            int ret = m_RI.GetStopOffPointList_WriteData(m_ID, data);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdGetFavorite_Click(object sender, System.EventArgs e)
        {
            m_ID++;
            AddListEntry("Get FavoriteList... " + m_ID.ToString());
            cRI_CGetFavoriteList data = new cRI_CGetFavoriteList();
            data.m_index = 0;
            int ret = m_RI.GetFavoriteList_WriteData(m_ID, data);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdGetPrev_Click(object sender, System.EventArgs e)
        {
            m_ID++;
            AddListEntry("Get PreviousDestinationList... " + m_ID.ToString());
            cRI_CGetPreviousDestinationList data = new cRI_CGetPreviousDestinationList();
            data.m_index = 0;
            int ret = m_RI.GetPreviousDestinationList_WriteData(m_ID, data);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        #region IRICallback Members

        /// <summary>
        /// Dispatches on the message type. All three list branches follow the same loop: on success
        /// with a matching ID, log one entry, advance m_index and request the next entry with the
        /// same object.
        /// </summary>
        public void RIDataArrived(int RIMessage, object data, int ReturnValue)
        {
            if (RIMessage == cWndMsgs.MESSAGE_GETSTOPOFFPOINTLIST)
            {
                // On success the reply object drives the next request; on failure the branch below
                // only logs, which ends that chain.
                if (ReturnValue == 0)
                {
                    // A reply of another type for this message is ignored silently.
                    if (data is cRI_CGetStopOffPointList)
                    {
                        cRI_CGetStopOffPointList list = (cRI_CGetStopOffPointList)data;
                        // Drops replies to superseded requests so that two chains never interleave
                        // in the log.
                        if (list.m_ID == m_ID)
                        {
                            // Ends the chain without logging once the index reaches the count.
                            // With m_listcount 3, entries 0, 1 and 2 are logged; the request sent
                            // with index 3 gets a reply that fails this test.
                            if (list.m_index < list.m_listcount)
                            {
                                AddListEntry("-----------", list.m_index.ToString());
                                AddListEntry("IID", list.m_StationID.ToString());
                                AddListEntry("Caption", list.m_Caption);
                                AddListEntry("Description", list.m_Description);
                                AddListEntry("Mercator X", list.m_mercator_x.ToString());
                                AddListEntry("Mercator Y", list.m_mercator_y.ToString());
                                // Advancing the returned object, rather than building a new one,
                                // carries the count and index forward into the next request.
                                list.m_index++;
                                int ret = m_RI.GetStopOffPointList_WriteData(m_ID, list);
                                if (ret != 0)
                                {
                                    AddListEntry("Error", cRI_Errors.Text(ret));
                                }
                            }                       
                        }
                    }
                }
                else
                {
                    // A failure reply that still carries an object is logged separately from one
                    // that carries no data.
                    if (data != null)
                    {
                        AddListEntry("...data was overwritten. errorcode", cRI_Errors.Text(ReturnValue));
                    }
                    else
                    {
                        AddListEntry("...Get StationList FAILED", cRI_Errors.Text(ReturnValue));
                    }
                }
            }
            else if (RIMessage == cWndMsgs.MESSAGE_GETFAVORITELIST)
            {
                // Same paging loop as the stop-off point branch, for the favorite list.
                if (ReturnValue == 0)
                {
                    if (data is cRI_CGetFavoriteList)
                    {
                        cRI_CGetFavoriteList list = (cRI_CGetFavoriteList) data;
                        if (list.m_ID == m_ID)
                        {
                            if (list.m_index < list.m_listcount)
                            {
                                AddListEntry("-----------", list.m_index.ToString());
                                AddListEntry("IID", list.m_StationID.ToString());
                                AddListEntry("Caption", list.m_Caption);
                                AddListEntry("Description", list.m_Description);
                                AddListEntry("Mercator X", list.m_mercator_x.ToString());
                                AddListEntry("Mercator Y", list.m_mercator_y.ToString());
                                list.m_index++;
                                int ret = m_RI.GetFavoriteList_WriteData(m_ID, list);
                                if (ret != 0)
                                {
                                    AddListEntry("Error", cRI_Errors.Text(ret));
                                }
                            }                       
                        }
                    }
                }
                else
                {
                    if (data != null)
                    {
                        AddListEntry("...data was overwritten. errorcode", cRI_Errors.Text(ReturnValue));
                    }
                    else
                    {
                        AddListEntry("...Get FavoriteList FAILED", cRI_Errors.Text(ReturnValue));
                    }
                }
            }
            else if (RIMessage == cWndMsgs.MESSAGE_GETDESTINATIONLIST)
            {
                // Same paging loop, for the previous destination list.
                if (ReturnValue == 0)
                {
                    if (data is cRI_CGetPreviousDestinationList)
                    {
                        cRI_CGetPreviousDestinationList list = (cRI_CGetPreviousDestinationList) data;
                        if (list.m_ID == m_ID)
                        {
                            if (list.m_index < list.m_listcount)
                            {
                                AddListEntry("-----------", list.m_index.ToString());
                                AddListEntry("IID", list.m_StationID.ToString());
                                AddListEntry("Caption", list.m_Caption);
                                AddListEntry("Description", list.m_Description);
                                AddListEntry("Mercator X", list.m_mercator_x.ToString());
                                AddListEntry("Mercator Y", list.m_mercator_y.ToString());
                                list.m_index++;
                                int ret = m_RI.GetPreviousDestinationList_WriteData(m_ID, list);
                                if (ret != 0)
                                {
                                    AddListEntry("Error", cRI_Errors.Text(ret));
                                }
                            }                       
                        }
                    }
                }
                else
                {
                    if (data != null)
                    {
                        AddListEntry("...data was overwritten. errorcode", cRI_Errors.Text(ReturnValue));
                    }
                    else
                    {
                        AddListEntry("...Get DestinationList FAILED", cRI_Errors.Text(ReturnValue));
                    }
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
