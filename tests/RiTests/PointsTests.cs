using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RiTests
{
	/// <summary>
	/// The point, route and GPS log jobs of RiTest, each from its Function menu page through the
	/// wrapper and ri.dll to the navigation program stand-in and back to the page's protocol.
	/// </summary>
	public class PointsTests
	{
		/// <summary>
		/// An RMC and a GGA sentence, separated by CR LF, sent together in one box.
		/// </summary>
		public const string Nmea = "$GPRMC,123519,A,5000.000,N,00800.000,E,022.4,084.4,141226,,*6A\r\n$GPGGA,123520,5000.100,N,00800.200,E,1,08,0.9,545.4,M,46.9,M,,*47";

		internal static void FeedGps(Form main, string nmea)
		{
			Form page = Ui.Page(main, "mnuGPSLog");
			Ui.Type(page, "txtNMEA", nmea);
			Ui.Click(page, "cmdSend");
			// Any line with ... counts, and both the success and the stop reply contain it, so
			// this only waits for some reply.
			Ui.Wait(page, "...");
			page.Close();
		}

		internal static void AddPoint(Form main, string button, string x, string y, string caption)
		{
			Form page = Ui.Page(main, "mnuAddPoints");
			Ui.Type(page, "txtMercatorX", x);
			Ui.Type(page, "txtMercatorY", y);
			Ui.Type(page, "txtCaption", caption);
			// The description is the caption plus desc, which GetPoints checks as Description:
			// First desc.
			Ui.Type(page, "txtDescription", caption + " desc");
			Ui.Click(page, button);
			// Each add reply line contains Succeeded.
			Ui.Wait(page, "Succeeded");
			page.Close();
		}

		[Fact]
		public void GpsLogAcceptsSentencesAndStopsOnEmptyText()
		{
			using (new Navi())
			{
				Form main = Ui.Main();
				Form page = Ui.Page(main, "mnuGPSLog");
				Ui.Type(page, "txtNMEA", Nmea);
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, "...NMEA transfer succeeded. code: OK");
				// Sending empty text stops GPS input.
				Ui.Type(page, "txtNMEA", "");
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, "...GPS transfer is stopped. code: GPS log input stopped");
			}
		}

		[Fact]
		public void AddPointsNeedsAFixForTheCurrentPosition()
		{
			using (new Navi())
			{
				Form main = Ui.Main();
				Form page = Ui.Page(main, "mnuAddPoints");
				// Without a fix the current position cannot be taken.
				Ui.Click(page, "cmdCurentPos");
				Ui.Wait(page, "...Current Position Failed: no GPS fix");
				Ui.Type(page, "txtMercatorX", "890100");
				Ui.Type(page, "txtMercatorY", "not a number");
				// The three adds are clicked without waiting; the unreadable Y goes out as 0 and
				// all three still succeed.
				Ui.Click(page, "cmdAddPoint");
				Ui.Click(page, "cmdAddFavorite");
				Ui.Click(page, "cmdAddPreDest");
				Ui.Wait(page, "...Add StOfPt To Prev. Succeeded: OK");
				Assert.Equal("0", Ui.Get<TextBox>(page, "txtMercatorY").Text);
				Assert.Contains("...Add Stop Of Point Succeeded: OK", Ui.Log(page));
				Assert.Contains("...Add StOfPt To Fav. Succeeded: OK", Ui.Log(page));
				FeedGps(main, Nmea);
				page = Ui.Page(main, "mnuAddPoints");
				Ui.Click(page, "cmdCurentPos");
				// Once GPS has been fed, the current position is available.
				Ui.Wait(page, "...Current Position Succeeded: OK");
			}
		}

		[Fact]
		public void GetPointsPagesThroughEachListAndStops()
		{
			using (new Navi())
			{
				Form main = Ui.Main();
				AddPoint(main, "cmdAddPoint", "890100", "6446000", "First");
				AddPoint(main, "cmdAddPoint", "890900", "6446000", "Second");
				AddPoint(main, "cmdAddPreDest", "900500", "6450500", "Old");
				Form page = Ui.Page(main, "mnuGetPoints");
				Ui.Click(page, "cmdGetStation");
				// Each point logs six lines, so the two stations and the header make 13.
				Ui.Wait(page, "Mercator Y");
				Ui.Settle();
				Assert.Equal(new[] {
					"Get StationList... 1",
					"-----------: 0", "IID: 1", "Caption: First", "Description: First desc", "Mercator X: 890100", "Mercator Y: 6446000",
					"-----------: 1", "IID: 2", "Caption: Second", "Description: Second desc", "Mercator X: 890900", "Mercator Y: 6446000" }, Ui.Log(page));
				Ui.Click(page, "cmdGetFavorite");
				Ui.Click(page, "cmdGetPrev");
				Ui.Wait(page, "Caption: Old");
				Ui.Settle();
				// The favorite list is empty, so its header is followed straight by the
				// previous-destination list, whose one entry has IID 3: 13 lines, plus 2 headers,
				// plus 6 lines gives 21.
				Assert.Equal(new[] { "Get FavoriteList... 2", "Get PreviousDestinationList... 3", "-----------: 0", "IID: 3" }, Ui.Log(page).Skip(13).Take(4));
				Assert.Equal(21, Ui.Log(page).Count);
			}
		}

		[Fact]
		public void DeletePointsAnswersWithTheRemovedIID()
		{
			using (new Navi())
			{
				Form main = Ui.Main();
				AddPoint(main, "cmdAddPoint", "890100", "6446000", "First");
				AddPoint(main, "cmdAddPoint", "890900", "6446000", "Second");
				AddPoint(main, "cmdAddFavorite", "890500", "6446500", "Fav");
				AddPoint(main, "cmdAddPreDest", "890500", "6445500", "Prev");
				Form page = Ui.Page(main, "mnuDeletePoints");
				Ui.Type(page, "txtIID", "2");
				Ui.Click(page, "cmdDelStation");
				Ui.Wait(page, "...Delete StopOffPoint succeeded (IID): 2");
				// The same IID again finds nothing to remove.
				Ui.Click(page, "cmdDelStation");
				Ui.Wait(page, "Stop Off Point not removed: unknown error 1");
				Ui.Type(page, "txtIID", "3");
				Ui.Click(page, "cmdDelFavorite");
				Ui.Wait(page, "...Delete Fav. Point succeeded (IID): 3");
				// x is sent as 0, fails, and the box shows 0.
				Ui.Type(page, "txtIID", "x");
				Ui.Click(page, "cmdDelPrev");
				Ui.Wait(page, "Dest Point not removed: unknown error 1");
				Assert.Equal("0", Ui.Get<TextBox>(page, "txtIID").Text);
				Ui.Type(page, "txtIID", "4");
				Ui.Click(page, "cmdDelPrev");
				Ui.Wait(page, "...Delete Dest. Pt succeeded (IID): 4");
				Ui.Click(page, "btnDelAllPoints");
				Ui.Wait(page, "...Delete all points succeeded: OK");
				page = Ui.Page(main, "mnuGetPoints");
				Ui.Click(page, "cmdGetStation");
				Ui.Settle();
				// After all points are deleted, the station list has only its header.
				Assert.Equal(new[] { "Get StationList... 1" }, Ui.Log(page));
			}
		}

		[Fact]
		public void LinkToMapLinksNearStreetsOnly()
		{
			using (new Navi())
			{
				Form page = Ui.Page(Ui.Main(), "mnuLinkToMap");
				Ui.Type(page, "txtMercatorX", "890300");
				Ui.Type(page, "txtMercatorY", "6446100");
				Ui.Click(page, "cmdLinkToMap");
				// Y 6446100 is moved onto the street at 6446000 while X stays 890300.
				Ui.Wait(page, "PositionY: 6446000");
				Assert.Contains("PositionX: 890300", Ui.Log(page));
				Assert.Equal("6446000", Ui.Get<TextBox>(page, "txtPosY").Text);
				// Far from any street the link fails and the X box is cleared.
				Ui.Type(page, "txtMercatorY", "6000000");
				Ui.Click(page, "cmdLinkToMap");
				Ui.Wait(page, " - not linkable errorcode");
				Assert.Contains("...Link to map failed: not linkable", Ui.Log(page));
				Assert.Equal("", Ui.Get<TextBox>(page, "txtPosX").Text);
			}
		}

		[Fact]
		public void InverseGeoCodingNamesTheNearestHouse()
		{
			using (new Navi())
			{
				Form page = Ui.Page(Ui.Main(), "mnuInversGeoCoding");
				Ui.Type(page, "txtPosX", "890300");
				Ui.Type(page, "txtPosY", "6446050");
				// The position near Beispielweg yields house number 31 and fills the address box.
				Ui.Click(page, "cmdGeoCode");
				Ui.Wait(page, "Address: D, 12345, Musterstadt, Beispielweg, 31");
				Assert.Equal("D, 12345, Musterstadt, Beispielweg, 31", Ui.Get<TextBox>(page, "txtAddress").Text);
				// X 0 finds no address.
				Ui.Type(page, "txtPosX", "0");
				Ui.Click(page, "cmdGeoCode");
				Ui.Wait(page, "...Inverse Geo Coding failed: address not found or no GPS");
			}
		}

		[Fact]
		public void ProgramFlowTwoPlansRoutesAndFollowsTheMode()
		{
			using (new Navi())
			{
				Form main = Ui.Main();
				Form page = Ui.Page(main, "mnuPage3");
				// Without points, route planning and simulation fail, and navigation fails without
				// a fix.
				Ui.Click(page, "cmdRoutePlanning");
				Ui.Wait(page, "Routplanning not succeeded errorcode");
				Ui.Click(page, "cmdStartSimulation");
				Ui.Wait(page, "Simulation not succeeded, invalid points. errorcode");
				Ui.Click(page, "cmdStartNavigation");
				Ui.Wait(page, "Navigation not succeeded, no GPS Fix. errorcode");
				FeedGps(main, Nmea);
				page = Ui.Page(main, "mnuPage3");
				// With a fix but no points, navigation becomes tracking mode.
				Ui.Click(page, "cmdStartNavigation");
				Ui.Wait(page, "Tracking Modus succeeded. errorcode: tracking mode");
				Ui.Click(page, "cmdCurrentState");
				Ui.Wait(page, "Description: Tracking mode");
				Ui.Click(page, "cmdMainMenu");
				Ui.Wait(page, "...rollback to main menu");
				AddPoint(main, "cmdAddPoint", "890556", "6446000", "First");
				AddPoint(main, "cmdAddPoint", "891556", "6446000", "Second");
				page = Ui.Page(main, "mnuPage3");
				Ui.Click(page, "cmdRoutePlanning");
				Ui.Wait(page, "Station: 2");
				Ui.Settle();
				string[] log = Ui.Log(page).ToArray();
				// Two stations of 675 and 1000 give Total Distance 1675; each station logs its
				// text, road, direction and coordinates, with Query Next Station between them.
				Assert.Equal(new[] { "RoutePlanning... ID 1", "...RoutePlanning for ID: 1", "Number of Manoeuvres: 2", "Total Road: 121", "Total Distance: 1675", "Retracted: 0",
					"Station: 1", "Manoeuvre Text: Drive south-west to First", "Road: 675", "Direction: 213", "Coordinates: x=890556, y=6446000", "Road: 675", "Query Next Station...",
					"...RoutePlanning for ID: 1", "Station: 2", "Manoeuvre Text: Drive east to Second", "Road: 1000", "Direction: 90", "Coordinates: x=891556, y=6446000", "Road: 1000" }, log);
				Ui.Click(page, "cmdStartNavigation");
				Ui.Wait(page, "Navigation succeeded. errorcode: OK");
				// A second start finds navigation already running.
				Ui.Click(page, "cmdStartNavigation");
				Ui.Wait(page, "Navigation not succeeded, Navigation is already running.");
				Ui.Click(page, "cmdCurrentState");
				Ui.Wait(page, "Description: Navigation over 2 stations");
				Ui.Click(page, "cmdMainMenu");
				// After the rollback to the main menu, the simulation succeeds.
				Ui.Click(page, "cmdStartSimulation");
				Ui.Wait(page, "Simulation succeeded. errorcode: OK");
			}
		}
	}
}
