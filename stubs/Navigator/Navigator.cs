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
			if (msg == cWndMsgs.MESSAGE_ENDAPPLICATION) return 0;
			return -1;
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
