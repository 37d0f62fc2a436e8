using System.IO;
using System.Linq;
using System.Windows.Forms;
using RiDNWrapper;
using Xunit;

namespace RiTests
{
	/// <summary>
	/// The message, program flow 1, map, GPS record, options and map view jobs of RiTest, each
	/// from its Function menu page through the stand-in and back to the page's protocol.
	/// </summary>
	public class PagesTests
	{
		[Fact]
		public void MsgGetsTheFirstButtonAsFeedback()
		{
			using (new Navi())
			{
				Form page = Ui.Page(Ui.Main(), "mnuMsg");
				// Three buttons are accepted and the reply gives button 1 as feedback, while four
				// are refused.
				Ui.Type(page, "txtButtons", "3");
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, "Feedback: 1");
				Assert.Contains("Result for ID: 1", Ui.Log(page));
				Ui.Type(page, "txtButtons", "4");
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, "Error: unknown error 1");
				// A box that holds no number is sent as 0, which is refused the same way.
				Ui.Type(page, "txtButtons", "x");
				Ui.Click(page, "cmdSend");
				// The page rewrites the unreadable box to 0 before sending.
				Assert.Equal("0", Ui.Get<TextBox>(page, "txtButtons").Text);
				// The count has to reach 2 because the same error line is already there from the
				// four-button send.
				Assert.True(Ui.Until(() => Ui.Log(page).Count(l => l == "Error: unknown error 1") == 2));
			}
		}

		[Fact]
		public void ProgramFlowOneBlocksUpdatesAndInforms()
		{
			using (new Navi())
			{
				Form main = Ui.Main();
				Form page = Ui.Page(main, "mnuPage2");
				Ui.Click(page, "cmdBlock");
				Ui.Wait(page, "User interaction is blocked");
				Ui.Click(page, "cmdAllow");
				Ui.Wait(page, "User interaction is allowed");
				Ui.Click(page, "cmdGPSInfo");
				Ui.Wait(page, "Error: no GPS fix");
				Ui.Click(page, "cmdDataUpdate");
				Ui.Wait(page, "Error: navigation already running or nothing to update");
				Ui.Settle();
				// After Settle nothing more may arrive: past the first six lines, only the Data
				// Update call and its one error may stand.
				Assert.Equal(new[] { "Calling Data Update...: 4", "Error: navigation already running or nothing to update" }, Ui.Log(page).Skip(6));
				Ui.Click(page, "cmdSysInfo");
				Ui.Wait(page, "AvailableMap 2: Switzerland");
				Assert.Contains("m_CurrentMapName: Germany", Ui.Log(page));
				Assert.Contains("m_MapCount: 3", Ui.Log(page));
				// With a fix, the info carries position, altitude and time, but no street until
				// navigation runs.
				PointsTests.FeedGps(main, PointsTests.Nmea);
				page = Ui.Page(main, "mnuPage2");
				Ui.Click(page, "cmdGPSInfo");
				Ui.Wait(page, "m_velocity");
				string[] log = Ui.Log(page).ToArray();
				Assert.Contains("m_geodec_x: 800333", log);
				Assert.Contains("m_geodec_y: 5000167", log);
				Assert.Contains("m_mercator_x: 890927", log);
				Assert.Contains("m_Altitude: 545.4", log);
				// Time and date come from the fed sentences: 123520 in the GGA sentence gives
				// 12:35:20, and 141226 in the RMC sentence gives 14.12.26.
				Assert.Contains("m_time: 12:35:20", log);
				Assert.Contains("m_date: 14.12.26", log);
				Assert.DoesNotContain("m_street: Hauptstrasse", log);
				PointsTests.AddPoint(main, "cmdAddPoint", "890500", "6447000", "North end");
				Ui.Click(Ui.Page(main, "mnuPage3"), "cmdStartNavigation");
				Ui.Settle(500);
				page = Ui.Page(main, "mnuPage2");
				Ui.Click(page, "cmdGPSInfo");
				Ui.Wait(page, "Last Destination is not reached");
				log = Ui.Log(page).ToArray();
				Assert.Contains("m_street: Hauptstrasse", log);
				// m_target is the caption of the added point.
				Assert.Contains("m_target: North end", log);
				Assert.Contains("n_mercator: 610", log);
			}
		}

		[Fact]
		public void SwitchMapKnowsOnlyItsMaps()
		{
			using (new Navi())
			{
				Form page = Ui.Page(Ui.Main(), "mnuSwitchMap");
				// Lower-case austria is found and reported as Austria.
				Ui.Type(page, "txtMap", "austria");
				Ui.Click(page, "cmdSwitchMap");
				Ui.Wait(page, "AvailableMap 3: Switzerland");
				Assert.Contains("CurrentMapName: Austria", Ui.Log(page));
				Assert.Contains("CurrentMapDate: 2026-05-15", Ui.Log(page));
				Ui.Type(page, "txtMap", "Mars");
				Ui.Click(page, "cmdSwitchMap");
				// An unknown map name is refused with error 1.
				Ui.Wait(page, "...Switch Map failed: unknown error 1");
			}
		}

		[Fact]
		public void GpsRecordWritesFedPositionsUntilStopped()
		{
			using (Navi navi = new Navi())
			{
				Form main = Ui.Main();
				string file = Path.Combine(navi.Dir, "track.nmea");
				Form page = Ui.Page(main, "mnuGPSRecord");
				// A file in a folder that does not exist makes the start fail.
				Ui.Type(page, "txtFilename", Path.Combine(navi.Dir, "no such folder", "x"));
				Ui.Click(page, "cmdStart");
				Ui.Wait(page, "...Error opening GPS rec file. code");
				Ui.Type(page, "txtFilename", file);
				Ui.Type(page, "txtFormat", "0");
				Ui.Click(page, "cmdStart");
				// Start is clicked twice without waiting: the first click succeeds and the second
				// finds recording already running.
				Ui.Click(page, "cmdStart");
				Ui.Wait(page, "...Start rec of GPS pos alr. running. code");
				Assert.Contains("...Start rec of GPS pos suc. code: OK", Ui.Log(page));
				PointsTests.FeedGps(main, PointsTests.Nmea);
				page = Ui.Page(main, "mnuGPSRecord");
				Ui.Click(page, "cmdStop");
				// Nmea holds two sentences, and the stop reports two entries.
				Ui.Wait(page, "Number Entries: 2");
				// The reported size must equal the track file's length on disk.
				Assert.Contains("File Size: " + new FileInfo(file).Length, Ui.Log(page));
				Ui.Click(page, "cmdStop");
				Ui.Wait(page, "...GPS rec was not running. errorcode");
			}
		}

		[Fact]
		public void OptionsSendOnlyTrueYesOrOneAsSet()
		{
			using (new Navi())
			{
				Form page = Ui.Page(Ui.Main(), "mnuOptions");
				// Mixed-case YES counts as set while on does not, and ShowCompass, left untouched,
				// is sent as 1.
				Ui.Type(page, "txtAvoidUTurns", "YES");
				Ui.Type(page, "txtFerries", "on");
				Ui.Type(page, "txtVolume", "7");
				Ui.Click(page, "cmdChange");
				Ui.Wait(page, "...Change app options succ. code: OK");
				cRI_CChangeApplicationOptions sent = new cRI_CChangeApplicationOptions();
				// Reads request 1 back from its slot, expecting 0, to see what the page sent.
				Assert.Equal(0, cRI.RI_ChangeApplicationOptions_ReadData(1, sent.ByteArray));
				sent.Deserialize();
				Assert.Equal(1, sent.m_AvoidUTurns);
				Assert.Equal(0, sent.m_Ferries);
				Assert.Equal(7, sent.m_Volume);
				Assert.Equal(1, sent.m_ShowCompass);
			}
		}

		[Fact]
		public void RefreshMapAndBcrNavigation()
		{
			using (Navi navi = new Navi())
			{
				Form main = Ui.Main();
				Form page = Ui.Page(main, "mnuRefreshMap");
				Ui.Type(page, "txtRefreshMap", "Yes");
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, "RefreshMap is enabled. errorcode: OK");
				// 2 is not a set value, so the map refresh is disabled and the box is rewritten to
				// false.
				Ui.Type(page, "txtRefreshMap", "2");
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, "RefreshMap is disabled. errorcode");
				Assert.Equal("false", Ui.Get<TextBox>(page, "txtRefreshMap").Text);
				string bcr = Path.Combine(navi.Dir, "route.bcr");
				Ui.Type(page, "txtBCRFilename", bcr);
				// BCR navigation fails first without the file, then without a fix, and logs its
				// own reason each time.
				Ui.Click(page, "cmdStartNavigationBCR");
				Ui.Wait(page, "Navigation not succeeded, no BCR File found. errorcode");
				File.WriteAllText(bcr, "route");
				Ui.Click(page, "cmdStartNavigationBCR");
				Ui.Wait(page, "Navigation not succeeded, no GPS Fix. errorcode");
				PointsTests.FeedGps(main, PointsTests.Nmea);
				page = Ui.Page(main, "mnuRefreshMap");
				Ui.Type(page, "txtBCRFilename", bcr);
				Ui.Click(page, "cmdStartNavigationBCR");
				// Of the two clicks, the first starts navigation and the second finds it already
				// running.
				Ui.Click(page, "cmdStartNavigationBCR");
				Ui.Wait(page, "Navigation not succeeded, Navigation is already running. errorcode");
				Assert.Contains("Navigation succeeded. errorcode: OK", Ui.Log(page));
			}
		}

		[Fact]
		public void NaviControlsDumpAndReRoutings()
		{
			using (new Navi())
			{
				Form main = Ui.Main();
				Form page = Ui.Page(main, "mnuNaviControls");
				Ui.Type(page, "txtValue", "5");
				Ui.Click(page, "cmdSend");
				// Before navigation starts, a control value is refused.
				Ui.Wait(page, "Navigator is not in Navigation Mode. errorcode");
				// 1 turns the dump on and off turns it off.
				Ui.Type(page, "txtDump", "1");
				Ui.Click(page, "cmdRiDump");
				Ui.Wait(page, "RiDump activated. errorcode: OK");
				Ui.Type(page, "txtDump", "off");
				Ui.Click(page, "cmdRiDump");
				Ui.Wait(page, "RiDump deactivated. errorcode");
				PointsTests.FeedGps(main, PointsTests.Nmea);
				PointsTests.AddPoint(main, "cmdAddPoint", "890100", "6446000", "First");
				Ui.Click(Ui.Page(main, "mnuPage3"), "cmdStartNavigation");
				Ui.Settle(500);
				// Navigation starts with one point, two more are added while it runs, and the
				// re-routing count then reads 2.
				PointsTests.AddPoint(main, "cmdAddPoint", "890900", "6446000", "Second");
				PointsTests.AddPoint(main, "cmdAddPoint", "890500", "6447000", "Third");
				page = Ui.Page(main, "mnuNaviControls");
				Ui.Type(page, "txtValue", "5");
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, "Transfer to Control. errorcode: OK");
				Ui.Click(page, "cmdReRouting");
				Ui.Wait(page, "Number of ReRoutings: : 2");
			}
		}

		/// <summary>
		/// Runs once for the map-center page and once for the visible-rect page, each with its own
		/// boxes.
		/// </summary>
		[Theory]
		[InlineData("mnuSetMapCenter", "set map center. errorcode: OK", new[] { "txtPosx", "txtPosy" })]
		[InlineData("mnuVisibleMapRect", "set map rect. errorcode: OK", new[] { "txtLeft", "txtTop", "txtRight", "txtBottom" })]
		public void MapViewNeedsPanningAndNumbers(string menu, string success, string[] boxes)
		{
			using (new Navi())
			{
				Form page = Ui.Page(Ui.Main(), menu);
				foreach (string box in boxes) Ui.Type(page, box, "8.5");
				Ui.Type(page, "txtPanning", "true");
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, success);
				// A non-number in the first box is refused while panning is on.
				Ui.Type(page, boxes[0], "east");
				Ui.Type(page, "txtPanning", "true");
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, "Feature is not available. errorcode: unknown error 1");
				// The first box still holds east, yet with panning off the page only reports that
				// autopanning is off.
				Ui.Type(page, "txtPanning", "no");
				Ui.Click(page, "cmdSend");
				Ui.Wait(page, "Autopanning is deactivated. errorcode");
			}
		}

		[Fact]
		public void ProfileAndDayNightReadBackWhatWasSet()
		{
			using (new Navi())
			{
				Form page = Ui.Page(Ui.Main(), "mnuProfile");
				Ui.Type(page, "txtProfile", "Truck");
				Ui.Click(page, "cmdSetProfile");
				Ui.Wait(page, "Profile is set. errorcode: OK");
				Ui.Click(page, "cmdGetProfile");
				// Request IDs follow click order on this page: set profile is 1, get profile 2,
				// set day/night 3 and get day/night 4.
				Ui.Wait(page, "Profile for ID 2: Truck");
				Ui.Type(page, "txtDayNight", "1");
				Ui.Click(page, "cmdSetDayNight");
				Ui.Click(page, "cmdGetDayNight");
				Ui.Wait(page, "DayNight for ID 4: 1");
			}
		}

		[Fact]
		public void BuddyTrackingCreatesMovesAndDeletes()
		{
			using (new Navi())
			{
				Form page = Ui.Page(Ui.Main(), "mnuBuddyTracking");
				Ui.Click(page, "cmdCreate");
				Ui.Wait(page, "Buddy created for ID 1: 1");
				Ui.Type(page, "txtPosx", "890100");
				Ui.Type(page, "txtPosy", "6446000");
				Ui.Click(page, "cmdSetPosition");
				Ui.Wait(page, "Buddy position is set. errorcode: OK");
				Ui.Click(page, "cmdDelete");
				Ui.Wait(page, "Buddy tracking is deleted. errorcode: OK");
				// After deletion, setting a position fails with error 1.
				Ui.Click(page, "cmdSetPosition");
				Ui.Wait(page, "Error: unknown error 1");
			}
		}
	}
}
