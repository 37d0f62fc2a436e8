/*
 * Sends requests that delete a point from the station, favorite or previous-destination list,
 * using the number in txtIID as the point's ID, or that delete all points, and logs each request
 * and its reply in lstResult. Each button handler increments m_ID, logs the request and sends it
 * through the IRI stored by Init. A nonzero return from the send is logged as an error at once.
 * Replies arrive later through RIDataArrived, which picks a branch by message constant and logs
 * either success or the error text for the return code. Init must run before any button is
 * clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RiDNWrapper;
using RiTest;

namespace RiTestPC
{
    public partial class ctlTabPageSix : UserControl, ITabPage, IRICallback
    {
        /// <summary>
        /// Set only by Init; every button handler calls through it, so a click before Init throws a
        /// NullReferenceException.
        /// </summary>
        private IRI m_RI;
        /// <summary>
        /// Request counter: each handler increments it before sending, so the first request carries
        /// 1, the next 2, and so on. Replies on this page are never compared against it.
        /// </summary>
        private int m_ID = 0;
     
        public ctlTabPageSix()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears only the log; requests already sent still log their replies when they arrive.
        /// </summary>
        private void cmdClear_Click(object sender, EventArgs e)
        {
            lstResult.Items.Clear();
        }

        private void cmdDelStation_Click(object sender, EventArgs e)
        {
            m_ID += 1; // verify unique ID
            AddListEntry("Delete StationList Point... " + m_ID.ToString());

            // The ID taken from txtIID is the only payload field this handler sets.
            cRI_CClearStopOffPoint p = new cRI_CClearStopOffPoint();
            p.m_StationID = txtIID.ToInt32();

            // A nonzero code means the request was not sent; the outcome of an accepted request
            // arrives later through RIDataArrived.
            int ret = m_RI.ClearStopOffPoint_WriteData(m_ID, p);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdDelFavorite_Click(object sender, EventArgs e)
        {
            m_ID += 1; // verify unique ID
            AddListEntry("Delete Favorite Point... " + m_ID.ToString());

            cRI_CClearStopOffPointFromFavoriteList p = new cRI_CClearStopOffPointFromFavoriteList();
            p.m_StationID = txtIID.ToInt32();

            int ret = m_RI.ClearStopOffPointFromFavoriteList_WriteData(m_ID, p);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdDelPrev_Click(object sender, EventArgs e)
        {
            m_ID += 1; // verify unique ID
            AddListEntry("Delete Destination Point... " + m_ID.ToString());

            cRI_CClearStopOffPointFromPreviousDestinationList p = new cRI_CClearStopOffPointFromPreviousDestinationList();
            p.m_StationID = txtIID.ToInt32();

            int ret = m_RI.ClearStopOffPointFromPreviousDestinationList_WriteData(m_ID, p);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void btnDelAllPoints_Click(object sender, EventArgs e)
        {
            m_ID += 1; // verify unique ID
            AddListEntry("Delete All Points...", m_ID.ToString());

            // Unlike the three single-point deletions, this request carries no payload, only the
            // message constant and the request ID.
            int ret = m_RI.PostMessage(cWndMsgs.MESSAGE_DELETEALLSTOPOFFPOINTS, m_ID);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        #region IRICallback Members

        /// <summary>
        /// Dispatches on the message constant and ignores constants that have no branch. For the
        /// three single-point messages, a nonzero ReturnValue is logged with its error text. On
        /// success, the station ID is logged only when the payload has the matching request type,
        /// so any other payload leaves no entry.
        /// </summary>
        public void RIDataArrived(int RIMessage, object data, int ReturnValue)
        {
            // RouteguidanceModule Messages
            if (RIMessage == cWndMsgs.MESSAGE_DELETEALLSTOPOFFPOINTS)
            {
                // Either outcome is logged with the text for its code.
                if (ReturnValue == 0)
                    AddListEntry("...Delete all points succeeded", cRI_Errors.Text(ReturnValue));
                else
                    AddListEntry("...Delete all points failed", cRI_Errors.Text(ReturnValue));

                return;
            }
            else if (RIMessage == cWndMsgs.MESSAGE_DELSTOPOFFPOINTFROMLIST)
            {
                if (ReturnValue != 0)
                {
                    AddListEntry("Stop Off Point was not removed", cRI_Errors.Text(ReturnValue));
                    return;
                }

                if (data is cRI_CClearStopOffPoint)
                {
                    cRI_CClearStopOffPoint p = (cRI_CClearStopOffPoint)data;
                    AddListEntry("...Delete Stop Off Point succeeded (IID)", p.m_StationID.ToString());
                }
                return;
            }
            else if (RIMessage == cWndMsgs.MESSAGE_DELFROMFAVORITELIST)
            {
                if (ReturnValue != 0)
                {
                    AddListEntry("Favorite Point was not removed", cRI_Errors.Text(ReturnValue));
                    return;
                }

                if (data is cRI_CClearStopOffPointFromFavoriteList)
                {
                    cRI_CClearStopOffPointFromFavoriteList p = (cRI_CClearStopOffPointFromFavoriteList)data;
                    AddListEntry("...Delete Favorite Point succeeded (IID)", p.m_StationID.ToString());
                }
                return;
            }
            else if (RIMessage == cWndMsgs.MESSAGE_DELFROMDESTINATIONLIST)
            {
                if (ReturnValue != 0)
                {
                    AddListEntry("Dest Point was not removed", cRI_Errors.Text(ReturnValue));
                    return;
                }

                if (data is cRI_CClearStopOffPointFromPreviousDestinationList)
                {
                    cRI_CClearStopOffPointFromPreviousDestinationList p = (cRI_CClearStopOffPointFromPreviousDestinationList)data;
                    AddListEntry("...Delete Dest. Point succeeded (IID)", p.m_StationID.ToString());
                }
                return;
            }

        }

        /// <summary>
        /// Stores the interface that every button handler sends through; call it before the page is
        /// used.
        /// </summary>
        public void Init(IRI ri)
        {
            this.m_RI = ri;
        }

        #endregion

        /// <summary>
        /// Logs as "entry: result"; for example, ("Error", text) becomes "Error: text".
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
