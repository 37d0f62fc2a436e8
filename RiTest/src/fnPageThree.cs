/*
 * A test form that sends commands and queries through an IRI instance and logs both the outgoing
 * calls and the replies in a list box. Each button click increments the shared counter m_ID, posts
 * a message tagged with it, and logs any nonzero immediate result as an error. Replies come back
 * through RIDataArrived, which branches on the message constant; for replies that carry data, it
 * prints the details only when the reply's ID matches the latest m_ID. Route planning runs as a
 * chain: after the first reply, a further RoutePlanning_WriteData call is made for each station
 * until the last one is reached. Init must supply the IRI before any button is used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RiDNWrapper;

namespace RiTest
{
	/// <summary>
	/// Serves as an ITabPage, which receives its IRI through Init, and as an IRICallback, which
	/// receives replies through RIDataArrived.
	/// </summary>
	public class fnPageThree : System.Windows.Forms.Form, ITabPage, IRICallback
	{
		#region Member
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Button cmdMainMenu;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		/// <summary>
		/// Command interface set by Init and null until then, so every request handler depends on
		/// Init having run first.
		/// </summary>
		private IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdEndApplication;
		private System.Windows.Forms.Button cmdStartNavigation;
		private System.Windows.Forms.Button cmdStartSimulation;
		private System.Windows.Forms.Button cmdCurrentState;
		private System.Windows.Forms.Button cmdRoutePlanning;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Request counter shared by all buttons; each click increments it before sending, so only
		/// the most recent request's reply matches it and older replies are logged by ID alone.
		/// </summary>
		private int m_ID = 0;
		#endregion // Member

		/// <summary>
		/// Dispatches a reply by its message constant. In the rollback, end and current-state
		/// branches, a nonzero ReturnValue logs the error text and stops. The simulation and
		/// navigation branches instead give each known code its own wording and fall back to a
		/// generic failure line for any other code.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data, int ReturnValue)
		{
			if(RIMessage == cWndMsgs.MESSAGE_ROLLBACKTOMAINMENU)
			{
				if(ReturnValue != 0)
				{
					AddListEntry("Error", cRI_Errors.Text(ReturnValue));
					return;
				}

				AddListEntry("...rollback to main menu");
			}
			else if(RIMessage == cWndMsgs.MESSAGE_ENDAPPLICATION)
			{
				if(ReturnValue != 0)
				{
					AddListEntry("Error", cRI_Errors.Text(ReturnValue));
					return;
				}

				AddListEntry("...End application");
			}
			else if(RIMessage == cWndMsgs.MESSAGE_STARTSIMULATION)
			{
				// Codes 0, 21, 22 and 23 are worded as success and 20 as failure, and every line
				// still appends the cRI_Errors text for the code; for example, a code of 21 logs
				// the retracted-start success wording followed by that code's text.
				if(ReturnValue == 0)
					AddListEntry("Simulation succeeded. errorcode", cRI_Errors.Text(ReturnValue));

				else if(ReturnValue == 20)
					AddListEntry("Simulation not succeeded, invalid points. errorcode", cRI_Errors.Text(ReturnValue));

				else if(ReturnValue == 21)
					AddListEntry("Simulation succeeded, start was retracted. errorcode", cRI_Errors.Text(ReturnValue));
				
				else if(ReturnValue == 22)
					AddListEntry("Simulation succeeded, target was retracted. errorcode", cRI_Errors.Text(ReturnValue));

				else if(ReturnValue == 23)
					AddListEntry("Simulation succeeded, start and target was retracted. errorcode", cRI_Errors.Text(ReturnValue));
				
				else
					AddListEntry("Simulation not succeeded. errorcode", cRI_Errors.Text(ReturnValue));
			}
			else if(RIMessage == cWndMsgs.MESSAGE_STARTNAVIGATION)
			{
				// Navigation names codes 11, 17 and 18 in addition to those used for simulation;
				// each test compares against one distinct value, so the order of the checks does
				// not change which line is logged.
				if(ReturnValue == 0)
					AddListEntry("Navigation succeeded. errorcode", cRI_Errors.Text(ReturnValue));
				
				else if(ReturnValue == 20)
					AddListEntry("Navigation not succeeded, User abort Navigation. errorcode", cRI_Errors.Text(ReturnValue));

				else if(ReturnValue == 11) 
					AddListEntry("Tracking Modus succeeded. errorcode", cRI_Errors.Text(ReturnValue));

				else if(ReturnValue == 18) 
					AddListEntry("Navigation not succeeded, no GPS Fix. errorcode", cRI_Errors.Text(ReturnValue));

				else if(ReturnValue == 17) 
					AddListEntry("Navigation not succeeded, Navigation is already running. errorcode", cRI_Errors.Text(ReturnValue));

				else if(ReturnValue == 21) 
					AddListEntry("Navigation succeeded, start was retracted. errorcode", cRI_Errors.Text(ReturnValue));

				else if(ReturnValue == 22) 
					AddListEntry("Navigation succeeded, target was retracted. errorcode", cRI_Errors.Text(ReturnValue));

				else if(ReturnValue == 23) 
					AddListEntry("Navigation succeeded, start and target was retracted. errorcode", cRI_Errors.Text(ReturnValue));

				else
					AddListEntry("Navigation not succeeded. errorcode", cRI_Errors.Text(ReturnValue));
			}
			else if(RIMessage == cWndMsgs.MESSAGE_ROUTEPLANNING)
			{
				// A failed planning reply ends the chain here, so no further station is requested
				// for that ID.
				if(ReturnValue != 0)
				{
					AddListEntry("Routplanning not succeeded errorcode", cRI_Errors.Text(ReturnValue));
					return;
				}

				// After the success check, a payload of any other type is ignored without a log
				// line.
				if(data is cRI_CRoutePlanning)
				{
					cRI_CRoutePlanning RoutePlanning = (cRI_CRoutePlanning)data;
					AddListEntry("...RoutePlanning for ID", RoutePlanning.m_ID.ToString());
					// A reply for an ID older than the latest click is logged only by its ID, and
					// its station chain stops because nothing is re-sent for it.
					if(RoutePlanning.m_ID == m_ID)
					{
						// m_flag is 0 only on the first reply of a chain, as set by
						// cmdRoutePlanning_Click, so the route totals print once and later station
						// replies skip them.
						if(RoutePlanning.m_flag == 0)
						{
							AddListEntry("Number of Manoeuvres", RoutePlanning.m_ListCount.ToString());
							AddListEntry("Total Road", RoutePlanning.m_TotalTime.ToString());
							AddListEntry("Total Distance", RoutePlanning.m_TotalDistance.ToString());
							AddListEntry("Retracted", RoutePlanning.m_Retracted.ToString());
						}

						// Stations are 1-based and the request is re-sent once per station. With
						// m_ListCount = 3, replies arrive for stations 1, 2 and 3. After the third
						// one the chain stops.
						if(RoutePlanning.m_index <= RoutePlanning.m_ListCount)
						{
							AddListEntry("Station", RoutePlanning.m_index.ToString());
							AddListEntry("Manoeuvre Text", RoutePlanning.m_ManeuverText);
							AddListEntry("Road", RoutePlanning.m_Road.ToString());
							AddListEntry("Direction", RoutePlanning.m_Direction.ToString());
							AddListEntry("Coordinates", "x=" + RoutePlanning.m_mercator_x.ToString() + ", y=" + RoutePlanning.m_mercator_y.ToString());
							AddListEntry("Road", RoutePlanning.m_Road.ToString());
							// The last station ends the chain without sending another request.
							if(RoutePlanning.m_index == RoutePlanning.m_ListCount)
								return;

							// The same object is sent back with the next index and flag 1, so the
							// following reply skips the totals and reports that station.
							RoutePlanning.m_index = RoutePlanning.m_index + 1;
							RoutePlanning.m_flag = 1;
							AddListEntry("Query Next Station...");
							// The request goes out under RoutePlanning.m_ID, which equals m_ID at
							// this point because of the match check above.
							int nextResult = m_RI.RoutePlanning_WriteData(RoutePlanning.m_ID, RoutePlanning);
							if(nextResult != 0)
							{
								AddListEntry("Error Get Next Station", cRI_Errors.Text(nextResult));
								return;
							}
						}
					}
				}
			}
			else if(RIMessage == cWndMsgs.MESSAGE_CURRENTSTATE)
			{
				if(ReturnValue != 0)
				{
					AddListEntry("Error", cRI_Errors.Text(ReturnValue));
					return;
				}

				// Details are printed only when the reply's ID equals the latest request ID;
				// otherwise only the ID line appears.
				if(data is cRI_CActualApplicationState)
				{
					cRI_CActualApplicationState AppState = (cRI_CActualApplicationState)data;
					AddListEntry("...Current State for ID", AppState.m_ID.ToString());
					if(AppState.m_ID == m_ID)
					{
						AddListEntry("Description", AppState.m_Description);
					}
				}
			}
		}

		public void Init(IRI ri)
		{
			m_RI = ri;
		}

		/// <summary>
		/// Appends one log line formatted as entry, colon, result.
		/// </summary>
		private void AddListEntry(string sEntry, string sResult)
		{
			lstResult.Items.Add(sEntry + ": " + sResult);
		}
		private void AddListEntry(string sEntry)
		{
			lstResult.Items.Add(sEntry);
		}
		public fnPageThree()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.cmdClear = new System.Windows.Forms.Button();
			this.cmdMainMenu = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdEndApplication = new System.Windows.Forms.Button();
			this.cmdStartNavigation = new System.Windows.Forms.Button();
			this.cmdStartSimulation = new System.Windows.Forms.Button();
			this.cmdCurrentState = new System.Windows.Forms.Button();
			this.cmdRoutePlanning = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(108, 91);
			this.cmdClear.Size = new System.Drawing.Size(62, 23);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// cmdMainMenu
			// 
			this.cmdMainMenu.Location = new System.Drawing.Point(3, 3);
			this.cmdMainMenu.Size = new System.Drawing.Size(120, 23);
			this.cmdMainMenu.Text = "Go to MainMenu";
			this.cmdMainMenu.Click += new System.EventHandler(this.cmdMainMenu_Click);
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
			// cmdEndApplication
			// 
			this.cmdEndApplication.Location = new System.Drawing.Point(129, 3);
			this.cmdEndApplication.Size = new System.Drawing.Size(108, 23);
			this.cmdEndApplication.Text = "End Application";
			this.cmdEndApplication.Click += new System.EventHandler(this.cmdEndApplication_Click);
			// 
			// cmdStartNavigation
			// 
			this.cmdStartNavigation.Location = new System.Drawing.Point(3, 32);
			this.cmdStartNavigation.Size = new System.Drawing.Size(120, 23);
			this.cmdStartNavigation.Text = "Start Navigation";
			this.cmdStartNavigation.Click += new System.EventHandler(this.cmdStartNavigation_Click);
			// 
			// cmdStartSimulation
			// 
			this.cmdStartSimulation.Location = new System.Drawing.Point(129, 32);
			this.cmdStartSimulation.Size = new System.Drawing.Size(108, 23);
			this.cmdStartSimulation.Text = "Start Simulation";
			this.cmdStartSimulation.Click += new System.EventHandler(this.cmdStartSimulation_Click);
			// 
			// cmdCurrentState
			// 
			this.cmdCurrentState.Location = new System.Drawing.Point(129, 61);
			this.cmdCurrentState.Size = new System.Drawing.Size(108, 23);
			this.cmdCurrentState.Text = "Current State";
			this.cmdCurrentState.Click += new System.EventHandler(this.cmdCurrentState_Click);
			// 
			// cmdRoutePlanning
			// 
			this.cmdRoutePlanning.Location = new System.Drawing.Point(3, 61);
			this.cmdRoutePlanning.Size = new System.Drawing.Size(120, 23);
			this.cmdRoutePlanning.Text = "Route Planning";
			this.cmdRoutePlanning.Click += new System.EventHandler(this.cmdRoutePlanning_Click);
			// 
			// fnPageThree
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdCurrentState);
			this.Controls.Add(this.cmdRoutePlanning);
			this.Controls.Add(this.cmdStartSimulation);
			this.Controls.Add(this.cmdStartNavigation);
			this.Controls.Add(this.cmdEndApplication);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.cmdMainMenu);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "ProgramFlow 2";

		}
		#endregion

		/// <summary>
		/// Clears only the log; m_ID keeps counting, so later requests continue from the previous
		/// ID.
		/// </summary>
		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			lstResult.Items.Clear();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();		
		}

		/// <summary>
		/// Follows the same pattern as the other post handlers: increment, log the new ID, post,
		/// and log a nonzero immediate result. The outcome of the command arrives later in
		/// RIDataArrived.
		/// </summary>
		private void cmdMainMenu_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling BackToMainMenu...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_ROLLBACKTOMAINMENU, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}

		private void cmdEndApplication_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling EndApplication...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_ENDAPPLICATION, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}

		private void cmdStartNavigation_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling Start Naviation...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_STARTNAVIGATION, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}

		/// <summary>
		/// Starts a planning chain at station 1 with flag 0, so the first reply includes the route
		/// totals and then requests station 2 if there is more than one.
		/// </summary>
		private void cmdRoutePlanning_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;

			cRI_CRoutePlanning RoutePlanning = new cRI_CRoutePlanning();
			RoutePlanning.m_index = 1;
			RoutePlanning.m_flag = 0;
			AddListEntry("RoutePlanning... ID " + m_ID.ToString());

			int i = m_RI.RoutePlanning_WriteData(m_ID, RoutePlanning);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}

		private void cmdStartSimulation_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling Start Simulation...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_STARTSIMULATION, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}

		private void cmdCurrentState_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID+1;
			AddListEntry("Calling Current State...", m_ID.ToString());

			int i = m_RI.PostMessage(cWndMsgs.MESSAGE_CURRENTSTATE, m_ID);
			if(i != 0)
				AddListEntry("Error", cRI_Errors.Text(i));
		}
	}
}
