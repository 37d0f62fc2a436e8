using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RiTests
{
	/// <summary>
	/// RiTestPC's tab jobs, from its main form through the tab page and the stand-in back to the
	/// tab's protocol. RiTest's pages, talking to the same stand-in, give it a position and points.
	/// </summary>
	public class PcTests
	{
		private static object Tab(Form pc, int index)
		{
			Ui.Get<TabControl>(pc, "tabControl").SelectedIndex = index;
			return Ui.Get<object[]>(pc, "m_Pages")[index];
		}

		private static Form StartPc()
		{
			Form pc = new RiTestPC.frmMain();
			pc.Show();
			return pc;
		}

		[Fact]
		public void ProgramFlowTabPlansNavigatesAndEnds()
		{
			using (Navi navi = new Navi())
			{
				Form main = Ui.Main();
				Form pc = StartPc();
				// Each tab's first control must lie inside the tab's client area, so no control is
				// cut off.
				Assert.All(Ui.Get<TabControl>(pc, "tabControl").TabPages.Cast<TabPage>(), t => Assert.True(t.ClientRectangle.Contains(t.Controls[0].Bounds), t.Text + ": " + t.Controls[0].Bounds + " outside " + t.ClientRectangle));
				object tab = Tab(pc, 0);
				Ui.Click(tab, "cmdStartSimulation");
				// With no points the simulation is refused.
				Ui.Wait(tab, "Simulation not succeeded, invalid points. errorcode");
				PointsTests.FeedGps(main, PointsTests.Nmea);
				PointsTests.AddPoint(main, "cmdAddPoint", "890556", "6446000", "First");
				Ui.Click(tab, "cmdRoutePlanning");
				Ui.Wait(tab, "Coordinates: x=890556, y=6446000");
				Ui.Settle();
				// Skip(4) passes the opening lines; with one point, Total Distance and the
				// station's Road are both 675.
				Assert.Equal(new[] { "Number of Manoeuvres: 1", "Total Road: 49", "Total Distance: 675", "Retracted: 0", "Station: 1", "Manoeuvre Text: Drive south-west to First" },
					Ui.Log(tab).Skip(4).Take(6));
				Assert.Equal("Road: 675", Ui.Log(tab).Last());
				Ui.Click(tab, "cmdStartNavigation");
				Ui.Wait(tab, "Navigation succeeded. errorcode: OK");
				Ui.Click(tab, "cmdCurrentState");
				Ui.Wait(tab, "Description: Navigation over 1 stations");
				Ui.Click(tab, "cmdBackToMainMenu");
				Ui.Wait(tab, "...rollback to main menu");
				Ui.Click(tab, "cmdEndApplication");
				Ui.Wait(tab, "...End application");
				Assert.True(navi.Exited(10000));
			}
		}

		[Fact]
		public void DeletePointsTabDeletesByIID()
		{
			using (new Navi())
			{
				Form main = Ui.Main();
				PointsTests.AddPoint(main, "cmdAddPoint", "890100", "6446000", "First");
				PointsTests.AddPoint(main, "cmdAddFavorite", "890500", "6446500", "Fav");
				PointsTests.AddPoint(main, "cmdAddPreDest", "890500", "6445500", "Prev");
				// Tab 1 deletes points; IIDs 1, 2 and 3 were given in add order across the three
				// lists.
				object tab = Tab(StartPc(), 1);
				Ui.Type(tab, "txtIID", "1");
				Ui.Click(tab, "cmdDelStation");
				Ui.Wait(tab, "...Delete Stop Off Point succeeded (IID): 1");
				Ui.Type(tab, "txtIID", "2");
				Ui.Click(tab, "cmdDelFavorite");
				Ui.Wait(tab, "...Delete Favorite Point succeeded (IID): 2");
				Ui.Type(tab, "txtIID", "3");
				Ui.Click(tab, "cmdDelPrev");
				Ui.Wait(tab, "...Delete Dest. Point succeeded (IID): 3");
				Ui.Type(tab, "txtIID", "three");
				// A non-number IID is sent as 0, refused, and left as 0 in the box.
				Ui.Click(tab, "cmdDelPrev");
				Ui.Wait(tab, "Dest Point was not removed: unknown error 1");
				Assert.Equal("0", Ui.Get<TextBox>(tab, "txtIID").Text);
				Ui.Click(tab, "btnDelAllPoints");
				Ui.Wait(tab, "...Delete all points succeeded: OK");
			}
		}
	}
}
