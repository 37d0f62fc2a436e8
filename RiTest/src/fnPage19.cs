/*
 * Drives buddy tracking from a small form: Create asks for a new buddy, Set Pos sends a position
 * for the buddy ID in the text box, and Delete removes it. Each button increments the shared
 * request counter, sends one request through the IRI set by Init, and logs a non-zero send status
 * at once. RIDataArrived logs each reply by message number, and a successful create reply writes
 * the new buddy ID into txtBuddyID so the other two buttons use it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RiTest
{
	/// <summary>
	/// Test page for buddy tracking: create a buddy, set its position, delete it again.
	/// </summary>
	public class fnPage19 : System.Windows.Forms.Form, ITabPage , RiDNWrapper.IRICallback
	{
		private System.Windows.Forms.Button cmdClear;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox lstResult;
		/// <summary>
		/// Null until Init, and all three request buttons call through it.
		/// </summary>
		private RiDNWrapper.IRI m_RI;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdCreate;
		private System.Windows.Forms.Button cmdSetPosition;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.TextBox txtBuddyID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPosx;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtPosy;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.MainMenu mainMenu1;

		public void RIDataArrived(int RIMessage, object data,int ReturnValue)
		{
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_CREATEBUDDYTRACKING )
			{
				if ( ReturnValue != 0 )
				{
					AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( ReturnValue ));
					return;
				}
				// Only data of this type is logged and copied to the text box, so a zero status
				// with null or other data shows nothing. cRI_CSetBuddyPosition and
				// cRI_CDeleteBuddyTracking derive from this class, so objects of those types would
				// pass the test too.
				if ( data is RiDNWrapper.cRI_CCreateBuddyTracking )
				{
					RiDNWrapper.cRI_CCreateBuddyTracking buddy = (RiDNWrapper.cRI_CCreateBuddyTracking)data;
					AddListEntry ("Buddy created for ID " + buddy.m_ID.ToString (), buddy.m_BuddyID.ToString ());
					// The new buddy is the one that the other two buttons work on.
					txtBuddyID.Text = buddy.m_BuddyID.ToString ();
				}
			}
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_SETBUDDYPOSITION )
			{
				if ( ReturnValue == 0 )
					AddListEntry ("Buddy position is set. errorcode", RiDNWrapper.cRI_Errors.Text (ReturnValue));
				else
					AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( ReturnValue ));
			}
			if ( RIMessage == RiDNWrapper.cWndMsgs.MESSAGE_DELETEBUDDYTRACKING )
			{
				if ( ReturnValue == 0 )
					AddListEntry ("Buddy tracking is deleted. errorcode", RiDNWrapper.cRI_Errors.Text (ReturnValue));
				else
					AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( ReturnValue ));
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
		/// Shared by the three buttons and incremented before each send, so the first request is 1.
		/// </summary>
		private int m_ID = 0;

		public fnPage19()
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
			this.cmdCreate = new System.Windows.Forms.Button();
			this.cmdSetPosition = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.txtBuddyID = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPosx = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtPosy = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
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
			this.label1.Size = new System.Drawing.Size(81, 21);
			this.label1.Text = "Buddy ID:";
			// 
			// txtBuddyID
			// 
			this.txtBuddyID.Location = new System.Drawing.Point(87, 3);
			this.txtBuddyID.Size = new System.Drawing.Size(57, 21);
			// 
			// cmdCreate
			// 
			this.cmdCreate.Location = new System.Drawing.Point(164, 0);
			this.cmdCreate.Size = new System.Drawing.Size(64, 24);
			this.cmdCreate.Text = "Create";
			this.cmdCreate.Click += new System.EventHandler(this.cmdCreate_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 30);
			this.label4.Size = new System.Drawing.Size(81, 21);
			this.label4.Text = "X Koordinate:";
			// 
			// txtPosx
			// 
			this.txtPosx.Location = new System.Drawing.Point(87, 30);
			this.txtPosx.Size = new System.Drawing.Size(57, 21);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 57);
			this.label5.Size = new System.Drawing.Size(81, 21);
			this.label5.Text = "Y Koordinate:";
			// 
			// txtPosy
			// 
			this.txtPosy.Location = new System.Drawing.Point(87, 57);
			this.txtPosy.Size = new System.Drawing.Size(57, 21);
			// 
			// cmdSetPosition
			// 
			this.cmdSetPosition.Location = new System.Drawing.Point(164, 30);
			this.cmdSetPosition.Size = new System.Drawing.Size(64, 24);
			this.cmdSetPosition.Text = "Set Pos";
			this.cmdSetPosition.Click += new System.EventHandler(this.cmdSetPosition_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(164, 57);
			this.cmdDelete.Size = new System.Drawing.Size(64, 24);
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// fnPage19
			// 
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.cmdDelete);
			this.Controls.Add(this.cmdSetPosition);
			this.Controls.Add(this.cmdCreate);
			this.Controls.Add(this.txtPosy);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.txtPosx);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.txtBuddyID);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdClear);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lstResult);
			this.Menu = this.mainMenu1;
			this.Text = "BuddyTracking";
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

		private void cmdCreate_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID + 1;
			AddListEntry ("Calling CreateBuddyTracking ... " , m_ID.ToString ());
			// Sends an empty request, and the buddy ID is taken from the reply, not from the text
			// box.
			int errNo = m_RI.CreateBuddyTracking_WriteData ( m_ID, new RiDNWrapper.cRI_CCreateBuddyTracking());
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}

		private void cmdSetPosition_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID + 1;
			RiDNWrapper.cRI_CSetBuddyPosition cPosition = new RiDNWrapper.cRI_CSetBuddyPosition();
			// Reads txtBuddyID at click time, so it uses whatever is there: a typed value or the
			// ID written by the last successful create reply.
			cPosition.m_BuddyID = Helpers.ToInt32 ( txtBuddyID );
			cPosition.m_mercator_x = Helpers.ToInt32 ( txtPosx );
			cPosition.m_mercator_y = Helpers.ToInt32 ( txtPosy );
			AddListEntry ("Calling SetBuddyPosition (" + txtBuddyID.Text + ") ... " , m_ID.ToString ());
			int errNo = m_RI.SetBuddyPosition_WriteData ( m_ID, cPosition);
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			m_ID = m_ID + 1;
			RiDNWrapper.cRI_CDeleteBuddyTracking cDelete = new RiDNWrapper.cRI_CDeleteBuddyTracking();
			// Same source as Set Pos. After a delete the text box still holds the old ID, so a
			// second delete sends it again.
			cDelete.m_BuddyID = Helpers.ToInt32 ( txtBuddyID );
			AddListEntry ("Calling DeleteBuddyTracking (" + txtBuddyID.Text + ") ... " , m_ID.ToString ());
			int errNo = m_RI.DeleteBuddyTracking_WriteData ( m_ID, cDelete);
			if ( errNo != 0 )
			{
				AddListEntry ("Error" , RiDNWrapper.cRI_Errors.Text ( errNo ));
			}
		}
	}
}
