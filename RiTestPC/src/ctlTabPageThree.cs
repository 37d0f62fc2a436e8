/*
 * Sends application commands (back to main menu, end application, start navigation, start
 * simulation, current state) and route planning requests through the IRI stored by Init, and logs
 * each request and reply in lstResult. Every button handler increments m_ID, logs it and sends the
 * request; a nonzero return from the send is logged as an error at once. RIDataArrived receives
 * the replies and turns each return code into a log line for its message type. Route planning and
 * current state replies are shown in detail only when their ID equals the latest m_ID. Each route
 * planning reply triggers the request for the next station from inside the callback.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RiDNWrapper;
using RiTest;

namespace RiTestPC
{
    public partial class ctlTabPageThree : UserControl, ITabPage, IRICallback
    {
        /// <summary>
        /// Set by Init; the button handlers and the route planning loop call through it, so Init
        /// must run before any click.
        /// </summary>
        private IRI m_RI;
        /// <summary>
        /// Latest request ID. Every button except Clear increments it, so any such click makes
        /// replies to earlier route planning or current state requests stop matching, and that also
        /// ends a running station loop.
        /// </summary>
        private int m_ID = 0;

        public ctlTabPageThree()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears only the log; a station loop in progress keeps sending requests and logging
        /// replies.
        /// </summary>
        private void cmdClear_Click(object sender, EventArgs e)
        {
            lstResult.Items.Clear();
        }

        /// <summary>
        /// The four command buttons differ only in their message constant and log text; each sends
        /// just the constant and the new ID.
        /// </summary>
        private void cmdBackToMainMenu_Click(object sender, EventArgs e)
        {
            m_ID += 1;
            AddListEntry("Calling BackToMainMenu...", m_ID.ToString());
            int ret = m_RI.PostMessage(cWndMsgs.MESSAGE_ROLLBACKTOMAINMENU, m_ID);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdEndApplication_Click(object sender, EventArgs e)
        {
            m_ID += 1;
            AddListEntry("Calling EndApplication...", m_ID.ToString());
            int ret = m_RI.PostMessage(cWndMsgs.MESSAGE_ENDAPPLICATION, m_ID);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }
       
        private void cmdStartNavigation_Click(object sender, EventArgs e)
        {
            m_ID += 1;
            AddListEntry("Calling Start Naviation...", m_ID.ToString());
            int ret = m_RI.PostMessage(cWndMsgs.MESSAGE_STARTNAVIGATION, m_ID);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdStartSimulation_Click(object sender, EventArgs e)
        {
            m_ID += 1;
            AddListEntry("Calling Start Simulation...", m_ID.ToString());
            int ret = m_RI.PostMessage(cWndMsgs.MESSAGE_STARTSIMULATION, m_ID);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        /// <summary>
        /// Starts the station loop: index 1 with flag 0 asks for the first station together with
        /// the route totals.
        /// </summary>
        private void cmdRoutePlanning_Click(object sender, EventArgs e)
        {
            m_ID += 1;
            cRI_CRoutePlanning p = new cRI_CRoutePlanning();
            p.m_index = 1; // only request the first station
            p.m_flag = 0;
            AddListEntry("RoutePlanning... ID " + m_ID.ToString());
            // Only the first request is sent here; RIDataArrived sends each following one under
            // the same ID.
            int ret = m_RI.RoutePlanning_WriteData(m_ID, p);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        private void cmdCurrentState_Click(object sender, EventArgs e)
        {
            m_ID += 1;
            AddListEntry("Calling Current State...", m_ID.ToString());
            int ret = m_RI.PostMessage(cWndMsgs.MESSAGE_CURRENTSTATE, m_ID);
            if (ret != 0)
            {
                AddListEntry("Error", cRI_Errors.Text(ret));
            }
        }

        #region IRICallback Members

        /// <summary>
        /// Each message constant has its own branch, and constants with no branch are ignored.
        /// </summary>
        public void RIDataArrived(int RIMessage, object data, int ReturnValue)
        {
            // RouteguidanceModule Messages
            if (RIMessage == cWndMsgs.MESSAGE_ROLLBACKTOMAINMENU)
            {
                if (ReturnValue != 0)
                {
                    AddListEntry("Error", cRI_Errors.Text(ReturnValue));
                    return;
                }
                else
                {
                    AddListEntry("...rollback to main menu");
                    return;
                }
            }          
            if (RIMessage == cWndMsgs.MESSAGE_ENDAPPLICATION)
            {
                if (ReturnValue != 0)
                {
                    AddListEntry("Error", cRI_Errors.Text(ReturnValue));
                    return;
                }
                else
                {
                    AddListEntry("...End application");
                    return;
                }
            }
            // Zero and the three retracted codes are reported as success; NO_GPX_POINTS and every
            // other code are reported as failure. Each matched case returns, so the final else
            // catches any code not tested above it.
            if (RIMessage == cWndMsgs.MESSAGE_STARTSIMULATION)
            {
                if (ReturnValue == 0)
                {
                    AddListEntry("Simulation succeeded. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_SIMULATION_NO_GPX_POINTS)
                {
                    AddListEntry("Simulation not succeeded, invalid points. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_COULD_NOT_SIMULATION_RETRACTED_START)
                {
                    AddListEntry("Simulation succeeded, start was retracted. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_COULD_NOT_SIMULATION_RETRACTED_TARGET)
                {
                    AddListEntry("Simulation succeeded, target was retracted. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_COULD_NOT_SIMULATION_RETRACTED_START_TARGET)
                {
                    AddListEntry("Simulation succeeded, start and target was retracted. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                else
                {
                    AddListEntry("Simulation not succeeded. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
            }
            // Zero, the three retracted codes and RI_ERROR_TRACK_MODUS are logged as success, the
            // last one as tracking mode succeeding. User abort, no GPS fix, navigation already
            // running and any other code are logged as failures.
            if (RIMessage == cWndMsgs.MESSAGE_STARTNAVIGATION)
            {
                if (ReturnValue == 0)
                {
                    AddListEntry("Navigation succeeded. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ABORT_NAVIGATION)
                {
                    AddListEntry("Navigation not succeeded, User abort Navigation. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_TRACK_MODUS)
                {
                    AddListEntry("Tracking Modus succeeded. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_NO_GPS_FIX)
                {
                    AddListEntry("Navigation not succeeded, no GPS Fix. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_NAVIGATION_ALREADY_RUNNING)
                {
                    AddListEntry("Navigation not succeeded, Navigation is already running. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_COULD_NOT_NAVIGATION_RETRACTED_START)
                {
                    AddListEntry("Navigation succeeded, start was retracted. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_COULD_NOT_NAVIGATION_RETRACTED_TARGET)
                {
                    AddListEntry("Navigation succeeded, target was retracted. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (ReturnValue == (int)cRI_Errors.ec.RI_ERROR_COULD_NOT_NAVIGATION_RETRACTED_START_TARGET)
                {
                    AddListEntry("Navigation succeeded, start and target was retracted. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                else
                {
                    AddListEntry("Navigation not succeeded. errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
            }
            // Route planning replies drive a loop. Each accepted reply for station n sends a
            // request for station n+1 until station m_ListCount has been logged.
            if (RIMessage == cWndMsgs.MESSAGE_ROUTEPLANNING)
            {
                // A failed reply ends the station loop; stations already logged stay in the list.
                if (ReturnValue != 0)
                {
                    AddListEntry("Routplanning not succeeded errorcode", cRI_Errors.Text(ReturnValue));
                    return;
                }
                // A payload of any other type is ignored, and the loop then ends with no log
                // entry.
                if (data is cRI_CRoutePlanning)
                {
                    cRI_CRoutePlanning p = (cRI_CRoutePlanning)data;
                    AddListEntry("...RoutePlanning for ID", p.m_ID.ToString());
                    // A reply whose ID is older than m_ID is logged by ID only; its station data
                    // is dropped and no further request is sent.
                    if (p.m_ID == m_ID)
                    {
                        // Only the first reply carries flag 0, because every follow-up request
                        // sets flag 1, so the totals are logged once per run.
                        if (p.m_flag == 0)
                        {
                            AddListEntry("Number of Manoeuvres", p.m_ListCount.ToString());
                            AddListEntry("Total Road", p.m_TotalTime.ToString());
                            AddListEntry("Total Distance", p.m_TotalDistance.ToString());
                            AddListEntry("Retracted", p.m_Retracted.ToString());
                        }
                        // With m_ListCount 3, stations 1, 2 and 3 are logged and requested, and the
                        // reply for station 3 stops the loop. With m_ListCount 0, only the totals
                        // are logged.
                        if (p.m_index <= p.m_ListCount)
                        {
                            AddListEntry("Station", p.m_index.ToString());
                            AddListEntry("Manoeuvre Text", p.m_ManeuverText);
                            AddListEntry("Road", p.m_Road.ToString());
                            AddListEntry("Direction", p.m_Direction.ToString());
                            AddListEntry("Coordinates", "x=" + p.m_mercator_x.ToString() + ", y=" + p.m_mercator_y.ToString());
                            AddListEntry("Road", p.m_Road.ToString());
                            // After the last station is logged the loop stops without sending
                            // another request.
                            if (p.m_index == p.m_ListCount)
                                return;

                            // Request next station
                            p.m_index += 1;
                            p.m_flag = 1; // no total sums
                            AddListEntry("Query Next Station...");
                            // The received object is reused as the next request and keeps its ID,
                            // so its reply still matches m_ID. If this send fails, the loop stops
                            // here.
                            int ret = m_RI.RoutePlanning_WriteData(p.m_ID, p);
                            if (ret != 0)
                            {
                                AddListEntry("Error Get Next Station", cRI_Errors.Text(ret));
                                return;
                            }
                        }
                    }
                }
            }
            else if (RIMessage == cWndMsgs.MESSAGE_CURRENTSTATE)
            {
                if (ReturnValue != 0)
                {
                    AddListEntry("Error", cRI_Errors.Text(ReturnValue));
                    return;
                }
                if (data is cRI_CActualApplicationState)
                {
                    cRI_CActualApplicationState p = (cRI_CActualApplicationState)data;
                    AddListEntry("...Current State for ID", p.m_ID.ToString());
                    // The description is logged only for the most recent request; a reply to an
                    // older click shows just its ID.
                    if (p.m_ID == m_ID)
                    {
                        AddListEntry("Description", p.m_Description);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the interface used for every send, including the follow-up station requests made
        /// from RIDataArrived.
        /// </summary>
        public void Init(IRI ri)
        {
            this.m_RI = ri;
        }

        #endregion

        /// <summary>
        /// Logs as "entry: result"; the single-argument overload below adds its text unchanged.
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
