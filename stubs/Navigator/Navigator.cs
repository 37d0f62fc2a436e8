// Stand-in for the navigation program (the handheld's navigator, which can't be had here): a
// Mono program with an unshown window that answers every request of the remote interface from
// a small street table and its own state. While it runs, its window is recorded for RI_GetTNS.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RiDNWrapper;

namespace Navigator
{
	public class Navigator : NativeWindow
	{
		[DllImport("ri.dll")]
		private static extern int RI_SetTNS(int hwnd);

		/// <summary>The answer to a request that can't be carried out (unknown IID, map, buddy, bad number).</summary>
		private const int Failed = 1;
		private const double EarthRadius = 6378137;
		/// <summary>Metres per second assumed for route times (50 km/h).</summary>
		private const double Speed = 50 / 3.6;
		private const int HouseNumbers = 100;
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		private class Street { public string Country, Zip, City, Name; public int X1, Y1, X2, Y2, SpeedLimit; }
		private class Point { public int IID; public string Caption, Description; public int X, Y; }
		private class Map { public string Name, Version, Date; }
		private enum Mode { MainMenu, Navigation, Tracking, Simulation, BCR }

		/// <summary>Streets in mercator metres; house numbers 1 to 100 run from the first end to the second.</summary>
		private static readonly Street[] Streets = {
			new Street { Country = "D", Zip = "12345", City = "Musterstadt", Name = "Beispielweg", X1 = 890000, Y1 = 6446000, X2 = 891000, Y2 = 6446000, SpeedLimit = 30 },
			new Street { Country = "D", Zip = "12345", City = "Musterstadt", Name = "Hauptstrasse", X1 = 890500, Y1 = 6445000, X2 = 890500, Y2 = 6447000, SpeedLimit = 50 },
			new Street { Country = "D", Zip = "54321", City = "Beispielstadt", Name = "Teststrasse", X1 = 900000, Y1 = 6450000, X2 = 901000, Y2 = 6451000, SpeedLimit = 70 },
		};
		private static readonly Map[] Maps = {
			new Map { Name = "Germany", Version = "2026.1", Date = "2026-06-01" },
			new Map { Name = "Austria", Version = "2026.1", Date = "2026-05-15" },
			new Map { Name = "Switzerland", Version = "2025.4", Date = "2025-12-01" },
		};

		private List<Point> m_Stations = new List<Point>();
		private List<Point> m_Favorites = new List<Point>();
		private List<Point> m_Previous = new List<Point>();
		private int m_NextIID = 1;

		private bool m_Fix;
		private double m_Lat, m_Lon, m_Altitude, m_Course, m_Velocity;
		private string m_Date = "", m_Time = "";
		private DateTime m_LastData;

		private Mode m_Mode = Mode.MainMenu;
		private string m_BCRFile;
		private int m_ReRoutings;
		private bool m_Updated, m_Blocked, m_Refresh, m_Dump;
		private Map m_Map = Maps[0];
		private cRI_CChangeApplicationOptions m_Options;
		private int m_Control;
		private double[] m_Center, m_Rect;
		private string m_Profile = "";
		private int m_DayNight;
		private Dictionary<int, int[]> m_Buddies = new Dictionary<int, int[]>();
		private int m_NextBuddy = 1;
		private StreamWriter m_Record;
		private string m_RecordFile;
		private int m_RecordFormat, m_RecordMax;

		[STAThread]
		static void Main()
		{
			cWndMsgs.Init();
			Navigator nav = new Navigator();
			RI_SetTNS((int)nav.Handle.ToInt64());
			try { Application.Run(); }
			finally { RI_SetTNS(0); }
		}

		public Navigator()
		{
			CreateParams cp = new CreateParams();
			cp.Caption = "Navigator";
			CreateHandle(cp);
		}

		/// <summary>
		/// A request arrives with the wrapper's window in wParam and the request ID in lParam; the
		/// answer goes back to that window with the status in wParam and the same ID.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			int id = (int)m.LParam.ToInt64();
			int status = m.Msg < cWndMsgs.WM_USER ? -1 : Answer(m.Msg, id);
			if (status < 0)
			{
				base.WndProc(ref m);
				return;
			}
			cRI.PostMessage((int)m.WParam.ToInt64(), m.Msg, status, id);
			if (m.Msg == cWndMsgs.MESSAGE_ENDAPPLICATION)
			{
				RI_SetTNS(0);
				Application.Exit();
			}
		}

		private static T Request<T>(int id, Func<int, byte[], int> read) where T : cRI_CData, new()
		{
			T data = new T();
			if (read(id, data.ByteArray) == 0) data.Deserialize();
			return data;
		}

		private static int Reply(int id, cRI_CData data, Func<int, byte[], int> write, int status)
		{
			data.m_ID = id;
			data.Serialize();
			write(id, data.ByteArray);
			return status;
		}

		/// <summary>The status for the request, or -1 for a message that is not a request.</summary>
		private int Answer(int msg, int id)
		{
			if (msg == cWndMsgs.MESSAGE_SEARCHADDRESS) return SearchAddress(id);
			if (msg == cWndMsgs.MESSAGE_LINKMERCATOR2MAP) return LinkMercator2Map(id);
			if (msg == cWndMsgs.MESSAGE_INVERSEGEOCODING) return InverseGeoCoding(id);
			if (msg == cWndMsgs.MESSAGE_GPSLOG) return GPSLog(id);
			if (msg == cWndMsgs.MESSAGE_ADDSTOPPOFFPOINT_CURRENTPOSITION) return AddCurrentPosition();
			if (msg == cWndMsgs.MESSAGE_ADDSTOPPOFFPOINT) return AddPoint(id, m_Stations, cRI.RI_AddStopOffPoint_ReadData, cRI.RI_AddStopOffPoint_WriteData);
			if (msg == cWndMsgs.MESSAGE_ADDSTOPOFFPOINTFAVORITE) return AddPoint(id, m_Favorites, cRI.RI_AddStopOffPoint2FavoriteList_ReadData, cRI.RI_AddStopOffPoint2FavoriteList_WriteData);
			if (msg == cWndMsgs.MESSAGE_ADDSTOPOFFPOINT2PDL) return AddPoint(id, m_Previous, cRI.RI_AddStopOffPoint2PreviousDestinationList_ReadData, cRI.RI_AddStopOffPoint2PreviousDestinationList_WriteData);
			if (msg == cWndMsgs.MESSAGE_GETSTOPOFFPOINTLIST) return GetPoint(id, m_Stations, cRI.RI_GetStopOffPointList_ReadData, cRI.RI_GetStopOffPointList_WriteData);
			if (msg == cWndMsgs.MESSAGE_GETFAVORITELIST) return GetPoint(id, m_Favorites, cRI.RI_GetFavoriteList_ReadData, cRI.RI_GetFavoriteList_WriteData);
			if (msg == cWndMsgs.MESSAGE_GETDESTINATIONLIST) return GetPoint(id, m_Previous, cRI.RI_GetPreviousDestinationList_ReadData, cRI.RI_GetPreviousDestinationList_WriteData);
			if (msg == cWndMsgs.MESSAGE_DELSTOPOFFPOINTFROMLIST) return ClearPoint(id, m_Stations, cRI.RI_ClearStopOffPoint_ReadData, cRI.RI_ClearStopOffPoint_WriteData);
			if (msg == cWndMsgs.MESSAGE_DELFROMFAVORITELIST) return ClearPoint(id, m_Favorites, cRI.RI_ClearStopOffPointFromFavoriteList_ReadData, cRI.RI_ClearStopOffPointFromFavoriteList_WriteData);
			if (msg == cWndMsgs.MESSAGE_DELFROMDESTINATIONLIST) return ClearPoint(id, m_Previous, cRI.RI_ClearStopOffPointFromPreviousDestinationList_ReadData, cRI.RI_ClearStopOffPointFromPreviousDestinationList_WriteData);
			if (msg == cWndMsgs.MESSAGE_DELETEALLSTOPOFFPOINTS) return DeleteAllPoints();
			if (msg == cWndMsgs.MESSAGE_ROUTEPLANNING) return RoutePlanning(id);
			if (msg == cWndMsgs.MESSAGE_STARTNAVIGATION) return StartNavigation();
			if (msg == cWndMsgs.MESSAGE_STARTSIMULATION) return StartSimulation();
			if (msg == cWndMsgs.MESSAGE_STARTNAVIGATIONOVERBCR) return StartNavigationOverBCR(id);
			if (msg == cWndMsgs.MESSAGE_ROLLBACKTOMAINMENU) { m_Mode = Mode.MainMenu; return 0; }
			if (msg == cWndMsgs.MESSAGE_CURRENTSTATE) return CurrentState(id);
			if (msg == cWndMsgs.MESSAGE_SHOWMESSAGE) return ShowMessage(id);
			if (msg == cWndMsgs.MESSAGE_BLOCKUSERINTERACTION) { m_Blocked = true; return 0; }
			if (msg == cWndMsgs.MESSAGE_ALLOWUSERINTERACTION) { m_Blocked = false; return 0; }
			if (msg == cWndMsgs.MESSAGE_DATAUPDATE) return DataUpdate();
			if (msg == cWndMsgs.MESSAGE_GPSINFO) return GPSInfo(id);
			if (msg == cWndMsgs.MESSAGE_SYSTEMINFO) return SystemInfo(id);
			if (msg == cWndMsgs.MESSAGE_SWITCHMAP) return SwitchMap(id);
			if (msg == cWndMsgs.MESSAGE_STARTGPSRECORD) return StartGPSRecord(id);
			if (msg == cWndMsgs.MESSAGE_STOPGPSRECORD) return StopGPSRecord(id);
			if (msg == cWndMsgs.MESSAGE_CHANGEOPTIONS) { m_Options = Request<cRI_CChangeApplicationOptions>(id, cRI.RI_ChangeApplicationOptions_ReadData); return 0; }
			if (msg == cWndMsgs.MESSAGE_REFRESHMAP) { m_Refresh = Request<cRI_CRefreshMap>(id, cRI.RI_RefreshMap_ReadData).m_refresh != 0; return m_Refresh ? 0 : 12; }
			if (msg == cWndMsgs.MESSAGE_RIDUMP) { m_Dump = Request<cRI_CRiDump>(id, cRI.RI_RiDump_ReadData).m_dump != 0; return m_Dump ? 0 : 12; }
			if (msg == cWndMsgs.MESSAGE_NAVICONTROLS) return NaviControls(id);
			if (msg == cWndMsgs.MESSAGE_SETMAPCENTER) return SetMapCenter(id);
			if (msg == cWndMsgs.MESSAGE_VISIBLEMAPRECT) return VisibleMapRect(id);
			if (msg == cWndMsgs.MESSAGE_REROUTINGOCCURRED) { cRI_CReRoutingOccurred r = new cRI_CReRoutingOccurred(); r.m_NumberOfReRoutings = m_ReRoutings; return Reply(id, r, cRI.RI_ReRoutingOccurred_WriteData, 0); }
			if (msg == cWndMsgs.MESSAGE_SETPROFILE) { m_Profile = Request<cRI_CSetProfile>(id, cRI.RI_SetProfile_ReadData).m_Profile; return 0; }
			if (msg == cWndMsgs.MESSAGE_GETPROFILE) { cRI_CGetProfile g = new cRI_CGetProfile(); g.m_Profile = m_Profile; return Reply(id, g, cRI.RI_GetProfile_WriteData, 0); }
			if (msg == cWndMsgs.MESSAGE_SETDAYNIGHT) { m_DayNight = Request<cRI_CSetDayNight>(id, cRI.RI_SetDayNight_ReadData).m_DayNight; return 0; }
			if (msg == cWndMsgs.MESSAGE_GETDAYNIGHT) { cRI_CGetDayNight g = new cRI_CGetDayNight(); g.m_DayNight = m_DayNight; return Reply(id, g, cRI.RI_GetDayNight_WriteData, 0); }
			if (msg == cWndMsgs.MESSAGE_CREATEBUDDYTRACKING) return CreateBuddyTracking(id);
			if (msg == cWndMsgs.MESSAGE_SETBUDDYPOSITION) return SetBuddyPosition(id);
			if (msg == cWndMsgs.MESSAGE_DELETEBUDDYTRACKING) return m_Buddies.Remove(Request<cRI_CDeleteBuddyTracking>(id, cRI.RI_DeleteBuddyTracking_ReadData).m_BuddyID) ? 0 : Failed;
			if (msg == cWndMsgs.MESSAGE_ENDAPPLICATION) return 0;
			return -1;
		}

		private static double Distance(int x1, int y1, int x2, int y2)
		{
			return Math.Sqrt((double)(x2 - x1) * (x2 - x1) + (double)(y2 - y1) * (y2 - y1));
		}

		/// <summary>The street nearest to (x, y), the fraction along it of the nearest point, and its distance.</summary>
		private static Street Nearest(int x, int y, out double f, out double distance)
		{
			Street best = null;
			f = 0;
			distance = double.MaxValue;
			foreach (Street s in Streets)
			{
				double dx = s.X2 - s.X1, dy = s.Y2 - s.Y1;
				double g = Math.Max(0, Math.Min(1, ((x - s.X1) * dx + (y - s.Y1) * dy) / (dx * dx + dy * dy)));
				double d = Distance(x, y, (int)Math.Round(s.X1 + g * dx), (int)Math.Round(s.Y1 + g * dy));
				if (d < distance)
				{
					best = s;
					f = g;
					distance = d;
				}
			}
			return best;
		}

		/// <summary>The nearest point on a street, when one lies within 200 m.</summary>
		private int LinkMercator2Map(int id)
		{
			cRI_CLinkMercator2Map l = Request<cRI_CLinkMercator2Map>(id, cRI.RI_LinkMercator2Map_ReadData);
			double f, d;
			Street s = Nearest(l.m_mercator_x, l.m_mercator_y, out f, out d);
			if (d > 200) return (int)RiErrors.RI_LINKERROR_NOT_LINKABLE;
			l.m_linked_mercator_x = (int)Math.Round(s.X1 + f * (s.X2 - s.X1));
			l.m_linked_mercator_y = (int)Math.Round(s.Y1 + f * (s.Y2 - s.Y1));
			return Reply(id, l, cRI.RI_LinkMercator2Map_WriteData, 0);
		}

		/// <summary>The address of the nearest house on a street within 500 m.</summary>
		private int InverseGeoCoding(int id)
		{
			cRI_CInverseGeoCoding g = Request<cRI_CInverseGeoCoding>(id, cRI.RI_InverseGeoCoding_ReadData);
			double f, d;
			Street s = Nearest(g.m_mercator_x, g.m_mercator_y, out f, out d);
			if (d > 500) return 19;
			g.m_address = Address(s, 1 + (int)Math.Round(f * (HouseNumbers - 1)));
			return Reply(id, g, cRI.RI_InverseGeoCoding_WriteData, 0);
		}

		private int MercatorX()
		{
			return (int)Math.Round(EarthRadius * m_Lon * Math.PI / 180);
		}

		private int MercatorY()
		{
			return (int)Math.Round(EarthRadius * Math.Log(Math.Tan(Math.PI / 4 + m_Lat * Math.PI / 360)));
		}

		/// <summary>NMEA text: each valid $GPRMC or $GPGGA sentence sets the position.</summary>
		private int GPSLog(int id)
		{
			cRI_CGPSLog l = Request<cRI_CGPSLog>(id, cRI.RI_GPSLog_ReadData);
			if (string.IsNullOrEmpty((l.m_Nmea ?? "").Trim())) return cRI_Errors.RI_E_GPSLOGINPUTSTOPPED;
			int accepted = 0;
			foreach (string line in l.m_Nmea.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				if (Nmea(line.Trim()))
				{
					accepted++;
					Record(line.Trim());
				}
			}
			return accepted > 0 ? 0 : Failed;
		}

		private bool Nmea(string sentence)
		{
			string[] f = sentence.Split('*')[0].Split(',');
			if (f[0] == "$GPRMC" && f.Length >= 10 && f[2] == "A" && Position(f[3], f[4], f[5], f[6]))
			{
				m_Velocity = Number(f[7]) * 1.852;
				m_Course = Number(f[8]);
				if (f[9].Length == 6) m_Date = f[9].Substring(0, 2) + "." + f[9].Substring(2, 2) + "." + f[9].Substring(4, 2);
			}
			else if (f[0] == "$GPGGA" && f.Length >= 10 && f[6] != "" && f[6] != "0" && Position(f[2], f[3], f[4], f[5]))
			{
				m_Altitude = Number(f[9]);
			}
			else
			{
				return false;
			}
			if (f[1].Length >= 6) m_Time = f[1].Substring(0, 2) + ":" + f[1].Substring(2, 2) + ":" + f[1].Substring(4, 2);
			m_Fix = true;
			m_LastData = DateTime.Now;
			return true;
		}

		private static double Number(string text)
		{
			double d;
			return double.TryParse(text, NumberStyles.Float, Inv, out d) ? d : 0;
		}

		/// <summary>Sets the position from NMEA's ddmm.mmmm / dddmm.mmmm and their hemispheres.</summary>
		private bool Position(string lat, string ns, string lon, string ew)
		{
			double la, lo;
			if (!double.TryParse(lat, NumberStyles.Float, Inv, out la) || !double.TryParse(lon, NumberStyles.Float, Inv, out lo)) return false;
			m_Lat = (Math.Floor(la / 100) + la % 100 / 60) * (ns == "S" ? -1 : 1);
			m_Lon = (Math.Floor(lo / 100) + lo % 100 / 60) * (ew == "W" ? -1 : 1);
			return true;
		}

		/// <summary>While recording, each accepted sentence (format 0) or its position goes to the file, up to its maximum size.</summary>
		private void Record(string sentence)
		{
			if (m_Record == null) return;
			string line = m_RecordFormat == 0 ? sentence : m_Lat.ToString("F6", Inv) + ";" + m_Lon.ToString("F6", Inv);
			if (m_RecordMax > 0 && m_Record.BaseStream.Length + line.Length + 1 > m_RecordMax) return;
			m_Record.Write(line + "\n");
			m_Record.Flush();
		}

		private int StartGPSRecord(int id)
		{
			if (m_Record != null) return cRI_Errors.RI_E_STARTGPSRECALREADYRUNNING;
			cRI_CStartGPSRecord r = Request<cRI_CStartGPSRecord>(id, cRI.RI_StartGPSRecord_ReadData);
			try
			{
				if (r.m_MaxFileSize > 0 && File.Exists(r.m_FileName) && new FileInfo(r.m_FileName).Length >= r.m_MaxFileSize) return cRI_Errors.RI_E_STARTGPSRECFILEREACHEDMAXSIZE;
				m_Record = new StreamWriter(r.m_FileName, true);
			}
			catch (Exception)
			{
				return cRI_Errors.RI_E_STARTGPSRECERROROPENINGFILE;
			}
			m_RecordFile = r.m_FileName;
			m_RecordFormat = r.m_OutputFormat;
			m_RecordMax = r.m_MaxFileSize;
			return 0;
		}

		/// <summary>Ends the recording and answers 16 with the file's size and number of lines.</summary>
		private int StopGPSRecord(int id)
		{
			if (m_Record == null) return cRI_Errors.RI_E_NOGPSRECORDSENDING;
			m_Record.Close();
			m_Record = null;
			cRI_CStopGPSRecord s = new cRI_CStopGPSRecord();
			s.m_FileSize = (int)new FileInfo(m_RecordFile).Length;
			s.m_NumberEntries = File.ReadAllLines(m_RecordFile).Length;
			return Reply(id, s, cRI.RI_StopGPSRecord_WriteData, 16);
		}

		/// <summary>The position of the last NMEA data, with the route fields (flag 1) while a route is driven.</summary>
		private int GPSInfo(int id)
		{
			if (!m_Fix) return 18;
			cRI_CGPSInfo g = new cRI_CGPSInfo();
			int x = MercatorX(), y = MercatorY();
			g.m_lat = m_Lat;
			g.m_lon = m_Lon;
			g.m_geodec_x = (int)Math.Round(m_Lon * 100000);
			g.m_geodec_y = (int)Math.Round(m_Lat * 100000);
			g.m_mercator_x = x;
			g.m_mercator_y = y;
			g.m_Altitude = m_Altitude;
			g.m_course = m_Course;
			g.m_velocity = m_Velocity;
			g.m_date = m_Date;
			g.m_time = m_Time;
			g.m_lastdata = (int)(DateTime.Now - m_LastData).TotalSeconds;
			if ((m_Mode == Mode.Navigation || m_Mode == Mode.Simulation) && m_Stations.Count > 0)
			{
				double f, d;
				Point next = m_Stations[0], last = m_Stations[m_Stations.Count - 1];
				Street s = Nearest(x, y, out f, out d);
				double total = Distance(x, y, next.X, next.Y);
				for (int i = 1; i < m_Stations.Count; i++) total += Distance(m_Stations[i - 1].X, m_Stations[i - 1].Y, m_Stations[i].X, m_Stations[i].Y);
				g.flag = 1;
				g.m_street = s.Name;
				g.m_SpeedLimit = s.SpeedLimit;
				g.m_target = last.Caption;
				g.m_disttotarget = (int)Math.Round(total);
				g.m_timetotarget = (int)Math.Round(total / Speed);
				g.n_geodec_x = (int)Math.Round(next.X / EarthRadius * 180 / Math.PI * 100000);
				g.n_geodec_y = (int)Math.Round((2 * Math.Atan(Math.Exp(next.Y / EarthRadius)) - Math.PI / 2) * 180 / Math.PI * 100000);
				g.n_mercator = (int)Math.Round(Distance(x, y, next.X, next.Y));
				g.m_lastdestinationReached = Distance(x, y, last.X, last.Y) < 50 ? 1 : 0;
			}
			return Reply(id, g, cRI.RI_GPSInfo_WriteData, 0);
		}

		private string[] MapNames()
		{
			return Array.ConvertAll(Maps, m => m.Name);
		}

		private int SystemInfo(int id)
		{
			cRI_CSystemInfo s = new cRI_CSystemInfo();
			s.m_Version = "1.0";
			s.m_Build = typeof(Navigator).Assembly.GetName().Version.ToString();
			s.m_CurrentLanguage = "English";
			s.m_AvailableLanguages = "English, Deutsch";
			s.m_CurrentMapName = m_Map.Name;
			s.m_CurrentMapVersion = m_Map.Version;
			s.m_CurrentMapDate = m_Map.Date;
			s.m_AvailableMaps = MapNames();
			s.m_MapCount = Maps.Length;
			return Reply(id, s, cRI.RI_SystemInfo_WriteData, 0);
		}

		private int SwitchMap(int id)
		{
			cRI_CSwitchMap s = Request<cRI_CSwitchMap>(id, cRI.RI_SwitchMap_ReadData);
			Map map = Array.Find(Maps, m => Same(m.Name, s.m_MapName));
			if (map == null) return Failed;
			m_Map = map;
			s.m_CurrentMapName = map.Name;
			s.m_CurrentMapVersion = map.Version;
			s.m_CurrentMapDate = map.Date;
			s.m_AvailableMaps = MapNames();
			s.m_MapCount = Maps.Length;
			return Reply(id, s, cRI.RI_SwitchMap_WriteData, 0);
		}

		/// <summary>Nobody is there to press a button, so the feedback is always the first one.</summary>
		private int ShowMessage(int id)
		{
			cRI_CShowMessage m = Request<cRI_CShowMessage>(id, cRI.RI_ShowMessage_ReadData);
			if (m.m_MessageButton < 1 || m.m_MessageButton > 3) return Failed;
			m.m_Feedback = 1;
			return Reply(id, m, cRI.RI_ShowMessage_WriteData, 0);
		}

		/// <summary>The first update finds data; after it nothing is left to update.</summary>
		private int DataUpdate()
		{
			if (m_Updated) return 17;
			m_Updated = true;
			return 0;
		}

		private int NaviControls(int id)
		{
			cRI_CNaviControls c = Request<cRI_CNaviControls>(id, cRI.RI_NaviControls_ReadData);
			if (m_Mode == Mode.MainMenu) return 12;
			m_Control = c.m_Value;
			return 0;
		}

		/// <summary>The numbers in texts, or null when one of them is not a number.</summary>
		private static double[] Numbers(params string[] texts)
		{
			double[] numbers = new double[texts.Length];
			for (int i = 0; i < texts.Length; i++)
			{
				if (!double.TryParse(texts[i], NumberStyles.Float, Inv, out numbers[i])) return null;
			}
			return numbers;
		}

		private int SetMapCenter(int id)
		{
			cRI_CSetMapCenter c = Request<cRI_CSetMapCenter>(id, cRI.RI_SetMapCenter_ReadData);
			if (c.m_panning == 0) return 12;
			double[] center = Numbers(c.m_PosX, c.m_PosY);
			if (center == null) return Failed;
			m_Center = center;
			return 0;
		}

		private int VisibleMapRect(int id)
		{
			cRI_CVisibleMapRect r = Request<cRI_CVisibleMapRect>(id, cRI.RI_VisibleMapRect_ReadData);
			if (r.m_panning == 0) return 12;
			double[] rect = Numbers(r.m_map_left, r.m_map_top, r.m_map_right, r.m_map_bottom);
			if (rect == null) return Failed;
			m_Rect = rect;
			return 0;
		}

		private int CreateBuddyTracking(int id)
		{
			cRI_CCreateBuddyTracking b = new cRI_CCreateBuddyTracking();
			b.m_BuddyID = m_NextBuddy++;
			m_Buddies[b.m_BuddyID] = null;
			return Reply(id, b, cRI.RI_CreateBuddyTracking_WriteData, 0);
		}

		private int SetBuddyPosition(int id)
		{
			cRI_CSetBuddyPosition b = Request<cRI_CSetBuddyPosition>(id, cRI.RI_SetBuddyPosition_ReadData);
			if (!m_Buddies.ContainsKey(b.m_BuddyID)) return Failed;
			m_Buddies[b.m_BuddyID] = new int[] { b.m_mercator_x, b.m_mercator_y };
			return 0;
		}

		/// <summary>Navigating with stations changes the route: each change is a re-routing.</summary>
		private void StationsChanged()
		{
			if (m_Mode == Mode.Navigation) m_ReRoutings++;
		}

		private int AddCurrentPosition()
		{
			if (!m_Fix) return 18;
			m_Stations.Add(new Point { IID = m_NextIID++, Caption = "Current position", Description = m_Date + " " + m_Time, X = MercatorX(), Y = MercatorY() });
			StationsChanged();
			return 0;
		}

		private int AddPoint(int id, List<Point> list, Func<int, byte[], int> read, Func<int, byte[], int> write)
		{
			cRI_CAddStopOffPoint a = Request<cRI_CAddStopOffPoint>(id, read);
			list.Add(new Point { IID = m_NextIID++, Caption = a.m_Caption, Description = a.m_Description, X = a.m_mercator_x, Y = a.m_mercator_y });
			if (list == m_Stations) StationsChanged();
			return Reply(id, a, write, 0);
		}

		/// <summary>The entry at m_index (none past the end) and the number of entries.</summary>
		private int GetPoint(int id, List<Point> list, Func<int, byte[], int> read, Func<int, byte[], int> write)
		{
			cRI_CGetStopOffPointList g = Request<cRI_CGetStopOffPointList>(id, read);
			g.m_listcount = list.Count;
			if (g.m_index >= 0 && g.m_index < list.Count)
			{
				Point p = list[g.m_index];
				g.m_StationID = p.IID;
				g.m_Caption = p.Caption;
				g.m_Description = p.Description;
				g.m_mercator_x = p.X;
				g.m_mercator_y = p.Y;
			}
			return Reply(id, g, write, 0);
		}

		private int ClearPoint(int id, List<Point> list, Func<int, byte[], int> read, Func<int, byte[], int> write)
		{
			cRI_CClearStopOffPoint c = Request<cRI_CClearStopOffPoint>(id, read);
			if (list.RemoveAll(p => p.IID == c.m_StationID) == 0) return Failed;
			if (list == m_Stations) StationsChanged();
			return Reply(id, c, write, 0);
		}

		private int DeleteAllPoints()
		{
			m_Stations.Clear();
			StationsChanged();
			return 0;
		}

		/// <summary>The route runs from the current position (or else the first station) through the stations.</summary>
		private List<int[]> RoutePoints()
		{
			List<int[]> points = new List<int[]>();
			if (m_Fix) points.Add(new int[] { MercatorX(), MercatorY() });
			foreach (Point p in m_Stations) points.Add(new int[] { p.X, p.Y });
			return points;
		}

		private static int Bearing(int[] a, int[] b)
		{
			return ((int)Math.Round(Math.Atan2(b[0] - a[0], b[1] - a[1]) * 180 / Math.PI) + 360) % 360;
		}

		/// <summary>
		/// The totals, and for station m_index (from 1) the leg that ends there: its manoeuvre,
		/// length, direction and end point.
		/// </summary>
		private int RoutePlanning(int id)
		{
			if (m_Stations.Count == 0) return 20;
			cRI_CRoutePlanning r = Request<cRI_CRoutePlanning>(id, cRI.RI_RoutePlanning_ReadData);
			List<int[]> points = RoutePoints();
			r.m_ListCount = points.Count - 1;
			double total = 0;
			for (int i = 1; i < points.Count; i++) total += Distance(points[i - 1][0], points[i - 1][1], points[i][0], points[i][1]);
			r.m_TotalDistance = (int)Math.Round(total);
			r.m_TotalTime = (int)Math.Round(total / Speed);
			r.m_Retracted = 0;
			if (r.m_index >= 1 && r.m_index <= r.m_ListCount)
			{
				int[] a = points[r.m_index - 1], b = points[r.m_index];
				string[] compass = { "north", "north-east", "east", "south-east", "south", "south-west", "west", "north-west" };
				r.m_Direction = Bearing(a, b);
				r.m_Road = (int)Math.Round(Distance(a[0], a[1], b[0], b[1]));
				r.m_ManeuverText = "Drive " + compass[(int)Math.Round(r.m_Direction / 45.0) % 8] + " to " + m_Stations[m_Stations.Count - r.m_ListCount + r.m_index - 1].Caption;
				r.m_mercator_x = b[0];
				r.m_mercator_y = b[1];
			}
			return Reply(id, r, cRI.RI_RoutePlanning_WriteData, 0);
		}

		private int StartNavigation()
		{
			if (!m_Fix) return 18;
			if (m_Mode != Mode.MainMenu) return 17;
			if (m_Stations.Count == 0)
			{
				m_Mode = Mode.Tracking;
				return 11;
			}
			m_Mode = Mode.Navigation;
			m_ReRoutings = 0;
			return 0;
		}

		private int StartSimulation()
		{
			if (m_Stations.Count == 0) return 20;
			if (m_Mode != Mode.MainMenu) return 17;
			m_Mode = Mode.Simulation;
			return 0;
		}

		private int StartNavigationOverBCR(int id)
		{
			cRI_CStartNavigationOverBCR b = Request<cRI_CStartNavigationOverBCR>(id, cRI.RI_StartNavigationOverBCR_ReadData);
			if (string.IsNullOrEmpty(b.m_BCRFileName) || !File.Exists(b.m_BCRFileName)) return 5;
			if (!m_Fix) return 18;
			if (m_Mode != Mode.MainMenu) return 13;
			m_Mode = Mode.BCR;
			m_BCRFile = b.m_BCRFileName;
			return 0;
		}

		private int CurrentState(int id)
		{
			cRI_CActualApplicationState a = new cRI_CActualApplicationState();
			if (m_Mode == Mode.Navigation) a.m_Description = "Navigation over " + m_Stations.Count + " stations";
			else if (m_Mode == Mode.Tracking) a.m_Description = "Tracking mode";
			else if (m_Mode == Mode.Simulation) a.m_Description = "Simulation over " + m_Stations.Count + " stations";
			else if (m_Mode == Mode.BCR) a.m_Description = "Navigation over BCR file " + m_BCRFile;
			else a.m_Description = "Main menu, " + m_Stations.Count + " stations";
			if (m_Blocked) a.m_Description += ", user interaction blocked";
			return Reply(id, a, cRI.RI_ActualApplicationState_WriteData, 0);
		}

		private static bool Same(string a, string b)
		{
			return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
		}

		private static string Address(Street s, int number)
		{
			return s.Country + ", " + s.Zip + ", " + s.City + ", " + s.Name + ", " + number;
		}

		/// <summary>"country, zip, city, street, number": city and street pick the street, the number the point on it.</summary>
		private int SearchAddress(int id)
		{
			cRI_CSearchAddress a = Request<cRI_CSearchAddress>(id, cRI.RI_SearchAddress_ReadData);
			string[] parts = (a.m_address ?? "").Split(',');
			Street s = parts.Length < 4 ? null : Array.Find(Streets, t => Same(t.City, parts[2]) && Same(t.Name, parts[3]));
			if (s == null) return Reply(id, a, cRI.RI_SearchAddress_WriteData, 19);
			int number;
			if (parts.Length < 5 || !int.TryParse(parts[4].Trim(), out number) || number < 1) number = 1;
			number = Math.Min(number, HouseNumbers);
			double f = (number - 1) / (double)(HouseNumbers - 1);
			a.m_result_address = Address(s, number);
			a.m_mercator_x = (int)Math.Round(s.X1 + f * (s.X2 - s.X1));
			a.m_mercator_y = (int)Math.Round(s.Y1 + f * (s.Y2 - s.Y1));
			return Reply(id, a, cRI.RI_SearchAddress_WriteData, 0);
		}
	}
}
