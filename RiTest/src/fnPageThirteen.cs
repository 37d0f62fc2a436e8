/*
 * Collects navigation application options from a column of text boxes and sends them as one change
 * request through the IRI given to Init, logging progress in the protocol list. cmdChange_Click
 * raises m_ID, turns each yes/no box into 1 or 0 and each numeric box into an int through
 * Helpers.ToInt32, fixes the scale and compass settings, and writes the request with
 * ChangeApplicationOptions_WriteData. A nonzero return from that write is logged at once; any
 * reply arrives in RIDataArrived, which handles only the change-options message.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RiDNWrapper;

namespace RiTest
{
	public class fnPageThirteen : System.Windows.Forms.Form, ITabPage, IRICallback
	{
		private Button cmdClear;
		private Label label2;
		private ListBox lstResult;
		private RiDNWrapper.IRI m_RI;
		/// <summary>
		/// Request counter for this page, raised before each send so the first request carries ID
		/// 1.
		/// </summary>
		private int m_ID = 0;
		private Button cmdClose;
		private TextBox txtVolume;
		private Label label6;
		private TextBox txtInfoRightSide;
		private Label label5;
		private TextBox txtInfoLeftSide;
		private Label label4;
		private TextBox txtMapFacingNorth;
		private Label lblMapFacingNorth;
		private TextBox txtStreetName;
		private Label label1;
		private TextBox txtOptimisation;
		private Label label7;
		private TextBox txtVehicle;
		private Label label8;
		private TextBox txtItineraryFaceNorth;
		private Label label9;
		private TextBox txtAvoidUTurns;
		private Label label10;
		private TextBox txtDepOnSpeed;
		private Label label11;
		private Button cmdChange;
		private MainMenu mainMenu1;
		private TextBox txtFerries;
		private Label label3;
		private TextBox txtMotorway;
		private Label label12;

		/// <summary>
		/// Only the change-options message is handled: ReturnValue 0 logs success, any other value
		/// logs failure, both followed by cRI_Errors.Text of the code; data is ignored and other
		/// messages add no entry.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data, int ReturnValue)
		{
			if(RIMessage == cWndMsgs.MESSAGE_CHANGEOPTIONS)
			{
				if(ReturnValue == 0)
				{
					AddListEntry("...Change app options succ. code", cRI_Errors.Text(ReturnValue));
				}
				else
				{
					AddListEntry("...Change app options not succ. code", cRI_Errors.Text(ReturnValue));
				}
			}
		}
	
		/// <summary>
		/// Must run before Change is clicked, because cmdChange_Click calls through m_RI with no
		/// null check.
		/// </summary>
		public void Init(RiDNWrapper.IRI ri)
		{
			m_RI = ri;
		}

		/// <summary>
		/// Joins label and result as "label: result"; the one-argument overload below adds its text
		/// unchanged.
		/// </summary>
		private void AddListEntry(string sEntry, string sResult)
		{
			lstResult.Items.Add(sEntry + ": " + sResult);
		}
		private void AddListEntry(string sEntry)
		{
			lstResult.Items.Add(sEntry);
		}
	
		public fnPageThirteen()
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

		private void InitializeComponent()
		{
			this.cmdClear = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.txtVolume = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtInfoRightSide = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtInfoLeftSide = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtMapFacingNorth = new System.Windows.Forms.TextBox();
			this.lblMapFacingNorth = new System.Windows.Forms.Label();
			this.txtStreetName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtOptimisation = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtVehicle = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtItineraryFaceNorth = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtAvoidUTurns = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtDepOnSpeed = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.cmdChange = new System.Windows.Forms.Button();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.txtFerries = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtMotorway = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			// 
			// cmdClear
			// 
			this.cmdClear.Location = new System.Drawing.Point(172, 64);
			this.cmdClear.Size = new System.Drawing.Size(65, 21);
			this.cmdClear.Text = "Clear";
			this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(3, 203);
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.Text = "Protocol:";
			// 
			// lstResult
			// 
			this.lstResult.Location = new System.Drawing.Point(3, 219);
			this.lstResult.Size = new System.Drawing.Size(234, 44);
			// 
			// cmdClose
			// 
			this.cmdClose.Location = new System.Drawing.Point(172, 33);
			this.cmdClose.Size = new System.Drawing.Size(65, 21);
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// txtVolume
			// 
			this.txtVolume.Location = new System.Drawing.Point(98, 82);
			this.txtVolume.Size = new System.Drawing.Size(21, 21);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(4, 84);
			this.label6.Size = new System.Drawing.Size(72, 19);
			this.label6.Text = "Volume:";
			// 
			// txtInfoRightSide
			// 
			this.txtInfoRightSide.Location = new System.Drawing.Point(98, 61);
			this.txtInfoRightSide.Size = new System.Drawing.Size(21, 21);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(4, 63);
			this.label5.Size = new System.Drawing.Size(91, 19);
			this.label5.Text = "Info Right Side:";
			// 
			// txtInfoLeftSide
			// 
			this.txtInfoLeftSide.Location = new System.Drawing.Point(98, 40);
			this.txtInfoLeftSide.Size = new System.Drawing.Size(21, 21);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(4, 42);
			this.label4.Size = new System.Drawing.Size(88, 13);
			this.label4.Text = "Info Left Side:";
			// 
			// txtMapFacingNorth
			// 
			this.txtMapFacingNorth.Location = new System.Drawing.Point(98, 19);
			this.txtMapFacingNorth.Size = new System.Drawing.Size(21, 21);
			// 
			// lblMapFacingNorth
			// 
			this.lblMapFacingNorth.Location = new System.Drawing.Point(4, 21);
			this.lblMapFacingNorth.Size = new System.Drawing.Size(89, 13);
			this.lblMapFacingNorth.Text = "Map facing No:";
			// 
			// txtStreetName
			// 
			this.txtStreetName.Location = new System.Drawing.Point(98, -2);
			this.txtStreetName.Size = new System.Drawing.Size(21, 21);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 0);
			this.label1.Size = new System.Drawing.Size(88, 19);
			this.label1.Text = "StreetName:";
			// 
			// txtOptimisation
			// 
			this.txtOptimisation.Location = new System.Drawing.Point(98, 187);
			this.txtOptimisation.Size = new System.Drawing.Size(21, 21);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(4, 187);
			this.label7.Size = new System.Drawing.Size(88, 16);
			this.label7.Text = "Optimisation:";
			// 
			// txtVehicle
			// 
			this.txtVehicle.Location = new System.Drawing.Point(98, 166);
			this.txtVehicle.Size = new System.Drawing.Size(21, 21);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(4, 169);
			this.label8.Size = new System.Drawing.Size(61, 13);
			this.label8.Text = "Vehicle:";
			// 
			// txtItineraryFaceNorth
			// 
			this.txtItineraryFaceNorth.Location = new System.Drawing.Point(98, 145);
			this.txtItineraryFaceNorth.Size = new System.Drawing.Size(21, 21);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(4, 148);
			this.label9.Size = new System.Drawing.Size(89, 21);
			this.label9.Text = "Itiner Fac. No:";
			// 
			// txtAvoidUTurns
			// 
			this.txtAvoidUTurns.Location = new System.Drawing.Point(98, 124);
			this.txtAvoidUTurns.Size = new System.Drawing.Size(21, 21);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(4, 127);
			this.label10.Size = new System.Drawing.Size(88, 18);
			this.label10.Text = "AvoidU Turns:";
			// 
			// txtDepOnSpeed
			// 
			this.txtDepOnSpeed.Location = new System.Drawing.Point(98, 103);
			this.txtDepOnSpeed.Size = new System.Drawing.Size(21, 21);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(4, 105);
			this.label11.Size = new System.Drawing.Size(91, 19);
			this.label11.Text = "Dep On Speed:";
			// 
			// cmdChange
			// 
			this.cmdChange.Location = new System.Drawing.Point(172, 3);
			this.cmdChange.Size = new System.Drawing.Size(65, 24);
			this.cmdChange.Text = "Change";
			this.cmdChange.Click += new System.EventHandler(this.cmdChange_Click);
			// 
			// txtFerries
			// 
			this.txtFerries.Location = new System.Drawing.Point(207, 124);
			this.txtFerries.Size = new System.Drawing.Size(21, 21);
			this.txtFerries.TextChanged += new System.EventHandler(this.txtFerries_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(122, 124);
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.Text = "Ferries:";
			// 
			// txtMotorway
			// 
			this.txtMotorway.Location = new System.Drawing.Point(207, 103);
			this.txtMotorway.Size = new System.Drawing.Size(21, 21);
			this.txtMotorway.TextChanged += new System.EventHandler(this.txtMotorway_TextChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(122, 106);
			this.label12.Size = new System.Drawing.Size(67, 13);
			this.label12.Text = "Motorway:";
			// 
			// fnPageThirteen
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.txtFerries);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtMotorway);
			this.Controls.Add(this.label12);
			this.Controls.Add(this.cmdChange);
			this.Controls.Add(this.txtOptimisation);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtVehicle);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txtItineraryFaceNorth);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txtAvoidUTurns);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.txtDepOnSpeed);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.txtVolume);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtInfoRightSide);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtInfoLeftSide);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtMapFacingNorth);
			this.Controls.Add(this.lblMapFacingNorth);
			this.Controls.Add(this.txtStreetName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "Options";
		}

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			lstResult.Items.Clear();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdChange_Click(object sender, System.EventArgs e)
		{
			// Raising the counter first makes the log line below show the same ID that is passed
			// to the write call.
			m_ID++;
			
			AddListEntry("Calling Start GPS Log... " + m_ID.ToString());
			
			cRI_CChangeApplicationOptions apOptions = new cRI_CChangeApplicationOptions();
			// Each yes/no box uses the same test: "true" or "yes" in any case, or exactly "1",
			// gives 1; anything else, such as empty text, "2" or "on", gives 0. The box text is
			// left as typed, so it may differ from the value sent.
			if(txtAvoidUTurns.Text.ToLower() == "true" || txtAvoidUTurns.Text.ToLower() == "yes" || txtAvoidUTurns.Text == "1")
			{
				apOptions.m_AvoidUTurns = 1;
			}
			else
			{
				apOptions.m_AvoidUTurns = 0;
			}
			if(txtDepOnSpeed.Text.ToLower() == "true" || txtDepOnSpeed.Text.ToLower() == "yes" || txtDepOnSpeed.Text == "1")
			{
				apOptions.m_DependentOnSpeed = 1;
			}
			else
			{
				apOptions.m_DependentOnSpeed = 0;
			}
			// The info side, optimisation, vehicle and volume boxes go through Helpers.ToInt32
			// instead of the yes/no test, and no range is checked on this page.
			apOptions.m_InfoLeftSide = Helpers.ToInt32(txtInfoLeftSide);
			apOptions.m_InfoRightSide = Helpers.ToInt32(txtInfoRightSide);
			if(txtMapFacingNorth.Text.ToLower() == "true" || txtMapFacingNorth.Text.ToLower() == "yes" || txtMapFacingNorth.Text == "1")
			{
				apOptions.m_MapFacingNorth = 1;
			}
			else
			{
				apOptions.m_MapFacingNorth = 0;
			}
			if(txtItineraryFaceNorth.Text.ToLower() == "true" || txtItineraryFaceNorth.Text.ToLower() == "yes" || txtItineraryFaceNorth.Text == "1")
			{
				// The box labelled for the itinerary facing north sets m_MapInItinerary.
				apOptions.m_MapInItinerary = 1;
			}
			else
			{
				apOptions.m_MapInItinerary = 0;
			}
			apOptions.m_Optimisation = Helpers.ToInt32(txtOptimisation);
			apOptions.m_Vehicle = Helpers.ToInt32(txtVehicle);
			if(txtMotorway.Text.ToLower() == "true" || txtMotorway.Text.ToLower() == "yes" || txtMotorway.Text == "1")
			{
				apOptions.m_Motorway = 1;
			}
			else
			{
				apOptions.m_Motorway = 0;
			}
			if(txtFerries.Text.ToLower() == "true" || txtFerries.Text.ToLower() == "yes" || txtFerries.Text == "1")
			{
				apOptions.m_Ferries = 1;
			}
			else
			{
				apOptions.m_Ferries = 0;
			}
			apOptions.m_Volume = Helpers.ToInt32(txtVolume);
			if(txtStreetName.Text.ToLower() == "true" || txtStreetName.Text.ToLower() == "yes" || txtStreetName.Text == "1")
			{
				apOptions.m_ShowStreetNames = 1;
			}
			else
			{
				apOptions.m_ShowStreetNames = 0;
			}
			// Scale and compass have no boxes: every request sends scale 0 and compass 1, whatever
			// the other fields hold.
			apOptions.m_ShowScale = 0;
			apOptions.m_ShowCompass = 1;
			
			int iRet = m_RI.ChangeApplicationOptions_WriteData(m_ID, apOptions);

			// Only a failed write is logged here; the result of the request itself is reported
			// through RIDataArrived.
			if(iRet != 0)
			{
				AddListEntry("Error", cRI_Errors.Text(iRet));
			}
		}

		private void txtMotorway_TextChanged(object sender, EventArgs e)
		{
		
		}

		private void txtFerries_TextChanged(object sender, EventArgs e)
		{
		
		}
	}
}
