/*
 * Drives the profile and day/night requests from a small form and logs what happens in a list box.
 * Each button increments the page's request counter, sends one request through the IRI set by
 * Init, and logs a non-zero send status at once. The reply later reaches RIDataArrived, which
 * picks the branch by message number and logs the status text or the returned value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RiTest
{
	/// <summary>
	/// Test page for the profile and the day/night mode: each can be set and read back.
	/// </summary>
	public class fnPage18 : System.Windows.Forms.Form, ITabPage , RiDNWrapper.IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		/// <summary>
		/// Null until Init runs, and every request button dereferences it, so Init must come before
		/// the first click.
		/// </summary>
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdSetProfile;
		private System.Windows.Forms.Button cmdGetProfile;
		private System.Windows.Forms.TextBox txtProfile;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdSetDayNight;
		private System.Windows.Forms.Button cmdGetDayNight;
		private System.Windows.Forms.TextBox txtDayNight;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// Each branch handles one message. The set replies only log their status. The get replies
		/// stop at a non-zero status and otherwise log data only if it has the expected type, so a
		/// null or differently typed data object logs nothing.
		/// </summary>
		public void RIDataArrived(int RIMessage, object data,int ReturnValue)
		{
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_SETPROFILE )
			{
				// A zero status still goes through Text, which makes the line read "... errorcode:
				// OK".
				if ( ReturnValue == 0 )
					AddListEntry ("Profile is set. errorcode", RiDNWrapper.cRI_Errors.Text (ReturnValue));
				else
					AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( ReturnValue ));
			}
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_SETDAYNIGHT )
			{
				if ( ReturnValue == 0 )
					AddListEntry ("DayNight is set. errorcode", RiDNWrapper.cRI_Errors.Text (ReturnValue));
				else
					AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( ReturnValue ));
			}
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_GETPROFILE )
			{
				if ( ReturnValue != 0 )
				{
					AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( ReturnValue ));
					return;
				}
				if ( data is RiDNWrapper.cRI_CGetProfile )
				{
					RiDNWrapper.cRI_CGetProfile profile = (RiDNWrapper.cRI_CGetProfile)data;
					AddListEntry ("Profile for ID " + profile.m_ID.ToString (), profile.m_Profile);
				}
			}
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_GETDAYNIGHT )
			{
				if ( ReturnValue != 0 )
				{
					AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( ReturnValue ));
					return;
				}
				if ( data is RiDNWrapper.cRI_CGetDayNight )
				{
					RiDNWrapper.cRI_CGetDayNight dayNight = (RiDNWrapper.cRI_CGetDayNight)data;
					AddListEntry ("DayNight for ID " + dayNight.m_ID.ToString (), dayNight.m_DayNight.ToString ());
				}
			}
		}
		public void Init ( RiDNWrapper.IRI ri )
		{
			this.m_RI = ri;
		}

		private void AddListEntry ( string sEntry , string sResult )
		{
			lstResult.Items.Add ( sEntry + ": " + sResult );
		}

		/// <summary>
		/// Request counter shared by all four buttons. It is incremented before each send, so the
		/// first request is 1 and each later one is one higher, whichever button was pressed.
		/// </summary>
		private int m_ID = 0;

		public fnPage18()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.cmdClear = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.lstResult = new System.Windows.Forms.ListBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.cmdSetProfile = new System.Windows.Forms.Button();
			this.cmdGetProfile = new System.Windows.Forms.Button();
			this.txtProfile = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdSetDayNight = new System.Windows.Forms.Button();
			this.cmdGetDayNight = new System.Windows.Forms.Button();
			this.txtDayNight = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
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
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 3);
			this.label1.Size = new System.Drawing.Size(60, 21);
			this.label1.Text = "Profile:";
			// 
			// txtProfile
			// 
			this.txtProfile.Location = new System.Drawing.Point(62, 3);
			this.txtProfile.Size = new System.Drawing.Size(57, 21);
			// 
			// cmdSetProfile
			// 
			this.cmdSetProfile.Location = new System.Drawing.Point(124, 0);
			this.cmdSetProfile.Size = new System.Drawing.Size(54, 24);
			this.cmdSetProfile.Text = "Set";
			this.cmdSetProfile.Click += new System.EventHandler(this.cmdSetProfile_Click);
			// 
			// cmdGetProfile
			// 
			this.cmdGetProfile.Location = new System.Drawing.Point(183, 0);
			this.cmdGetProfile.Size = new System.Drawing.Size(54, 24);
			this.cmdGetProfile.Text = "Get";
			this.cmdGetProfile.Click += new System.EventHandler(this.cmdGetProfile_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 33);
			this.label3.Size = new System.Drawing.Size(60, 21);
			this.label3.Text = "DayNight:";
			// 
			// txtDayNight
			// 
			this.txtDayNight.Location = new System.Drawing.Point(62, 33);
			this.txtDayNight.Size = new System.Drawing.Size(57, 21);
			// 
			// cmdSetDayNight
			// 
			this.cmdSetDayNight.Location = new System.Drawing.Point(124, 30);
			this.cmdSetDayNight.Size = new System.Drawing.Size(54, 24);
			this.cmdSetDayNight.Text = "Set";
			this.cmdSetDayNight.Click += new System.EventHandler(this.cmdSetDayNight_Click);
			// 
			// cmdGetDayNight
			// 
			this.cmdGetDayNight.Location = new System.Drawing.Point(183, 30);
			this.cmdGetDayNight.Size = new System.Drawing.Size(54, 24);
			this.cmdGetDayNight.Text = "Get";
			this.cmdGetDayNight.Click += new System.EventHandler(this.cmdGetDayNight_Click);
			// 
			// fnPage18
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdGetDayNight);
			this.Controls.Add(this.cmdSetDayNight);
			this.Controls.Add(this.txtDayNight);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmdGetProfile);
			this.Controls.Add(this.cmdSetProfile);
			this.Controls.Add(this.txtProfile);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "Profile";
		}
		#endregion

		private void cmdClear_Click(object sender, System.EventArgs e)
		{
			this.lstResult.Items.Clear();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmdSetProfile_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID + 1;
			RiDNWrapper.cRI_CSetProfile cProfile = new RiDNWrapper.cRI_CSetProfile();
			cProfile.m_Profile = txtProfile.Text;
			AddListEntry ("Calling SetProfile (" + txtProfile.Text + ") ... " , m_ID.ToString ());
			// Only a non-zero status is logged here. Success shows up only when RIDataArrived
			// receives the MESSAGE_SETPROFILE reply.
			int errNo = m_RI.SetProfile_WriteData ( m_ID, cProfile);
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}

		private void cmdGetProfile_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID + 1;
			AddListEntry ("Calling GetProfile ... " , m_ID.ToString ());
			// Sends an empty cRI_CGetProfile, and the profile comes back in m_Profile of the reply
			// object.
			int errNo = m_RI.GetProfile_WriteData ( m_ID, new RiDNWrapper.cRI_CGetProfile());
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}

		private void cmdSetDayNight_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID + 1;
			RiDNWrapper.cRI_CSetDayNight cDayNight = new RiDNWrapper.cRI_CSetDayNight();
			cDayNight.m_DayNight = Helpers.ToInt32 ( txtDayNight );
			AddListEntry ("Calling SetDayNight (" + txtDayNight.Text + ") ... " , m_ID.ToString ());
			int errNo = m_RI.SetDayNight_WriteData ( m_ID, cDayNight);
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}

		private void cmdGetDayNight_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID + 1;
			AddListEntry ("Calling GetDayNight ... " , m_ID.ToString ());
			int errNo = m_RI.GetDayNight_WriteData ( m_ID, new RiDNWrapper.cRI_CGetDayNight());
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}
	}
}
