/*
 * Defines the payload classes for the remote interface requests and replies, and the one mechanism
 * that turns them into bytes and back. The classes only declare public fields. cRI_CData.Serialize
 * walks those fields by reflection and writes them with a BinaryWriter into the fixed ByteArray,
 * and Deserialize reads them back in the same order. The byte layout depends only on which public
 * fields a class has, their types and their order, so changing any of these changes what the other
 * side must read.
 */
using System;
using System.IO;
using System.Reflection;

namespace RiDNWrapper {
    /// <summary>
    /// Base of the cRI_C* data classes. ByteArray is the buffer that ri.dll copies for a request
    /// or a reply; it has the one size that ri.dll expects. Serialize packs m_ID and every public
    /// field of the class into it in declaration order, and Deserialize unpacks them again.
    /// </summary>
    public abstract class cRI_CData {
        /// <summary>
        /// The buffer size agreed with ri.dll (RI_DATASIZE in stubs/ri/ri.c).
        /// </summary>
        public const int DataSize = 4096;

        /// <summary>
        /// This is a public instance field, so Fields() returns it for every subclass and it is
        /// serialized along with the subclass's own fields.
        /// </summary>
        public int m_ID;
        /// <summary>
        /// Fixed at DataSize, and the MemoryStream built over it cannot grow, so a Serialize
        /// needing more than 4096 bytes throws NotSupportedException. Serialize writes from the
        /// start and leaves any bytes after its last field unchanged. As a byte[] it matches no
        /// branch, so it is never serialized itself.
        /// </summary>
        public byte[] ByteArray = new byte[DataSize];

        /// <summary>
        /// Returns the public instance fields, inherited ones included. Reflection gives no fixed
        /// order, so they are sorted by metadata token, which within one class follows declaration
        /// order. Serialize and Deserialize both use this list, so within one process fields are
        /// read in the order they were written.
        /// </summary>
        private FieldInfo[] Fields() {
            FieldInfo[] fields = GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
            Array.Sort(fields, (a, b) => a.MetadataToken.CompareTo(b.MetadataToken));
            return fields;
        }

        public void Serialize() {
            BinaryWriter w = new BinaryWriter(new MemoryStream(ByteArray));
            foreach (FieldInfo f in Fields()) {
                object v = f.GetValue(this);
                // Only int, uint, double, string and string[] are handled, and a public field of
                // any other type is skipped here and in Deserialize alike. An int or uint takes 4
                // bytes and a double 8. A string takes a 7-bit-encoded length and then its UTF-8
                // bytes, so "Main" takes 1 + 4 = 5 bytes, and a null string is written as an empty
                // one.
                if (f.FieldType == typeof(int)) w.Write((int)v);
                else if (f.FieldType == typeof(uint)) w.Write((uint)v);
                else if (f.FieldType == typeof(double)) w.Write((double)v);
                else if (f.FieldType == typeof(string)) w.Write((string)v ?? "");
                else if (f.FieldType == typeof(string[])) {
                    // A null array is written as count 0 and each null entry as an empty string.
                    // For { "A", "BC" } this writes the count 2 (4 bytes), then 1+1 and 1+2 bytes,
                    // 9 bytes in all.
                    string[] list = (string[])v ?? new string[0];
                    w.Write(list.Length);
                    foreach (string s in list) w.Write(s ?? "");
                }
            }
        }

        /// <summary>
        /// Reads in the same sorted order, so it only gives correct values for bytes laid out by
        /// the same class's Serialize. Null strings and null arrays written by Serialize come back
        /// as empty strings and empty arrays.
        /// </summary>
        public void Deserialize() {
            BinaryReader r = new BinaryReader(new MemoryStream(ByteArray));
            foreach (FieldInfo f in Fields()) {
                if (f.FieldType == typeof(int)) f.SetValue(this, r.ReadInt32());
                else if (f.FieldType == typeof(uint)) f.SetValue(this, r.ReadUInt32());
                else if (f.FieldType == typeof(double)) f.SetValue(this, r.ReadDouble());
                else if (f.FieldType == typeof(string)) f.SetValue(this, r.ReadString());
                else if (f.FieldType == typeof(string[])) {
                    // A negative count makes the array creation throw OverflowException. A count
                    // larger than the rest of the buffer makes ReadString run past the 4096 bytes
                    // and throw EndOfStreamException, since each string takes at least one byte.
                    string[] list = new string[r.ReadInt32()];
                    for (int i = 0; i < list.Length; i++) list[i] = r.ReadString();
                    f.SetValue(this, list);
                }
            }
        }
    }

    public class cRI_CSearchAddress : cRI_CData {
        public string m_address;
        public string m_result_address;
        public int m_mercator_x;
        public int m_mercator_y;
    }

    public class cRI_CLinkMercator2Map : cRI_CData {
        public int m_mercator_x;
        public int m_mercator_y;
        public int m_linked_mercator_x;
        public int m_linked_mercator_y;
    }

    public class cRI_CAddStopOffPoint : cRI_CData {
        public int m_mercator_x;
        public int m_mercator_y;
        public string m_Caption;
        public string m_Description;
    }

    /// <summary>
    /// Adds no fields, so its bytes are laid out exactly like cRI_CAddStopOffPoint and only the
    /// type tells the two requests apart. Because of the inheritance, an is cRI_CAddStopOffPoint
    /// test is also true for it.
    /// </summary>
    public class cRI_CAddStopOffPoint2FavoriteList : cRI_CAddStopOffPoint {
    }

    public class cRI_CAddStopOffPoint2PreviousDestinationList : cRI_CAddStopOffPoint {
    }

    /// <summary>
    /// One list entry per round trip: the request names m_index, the reply carries that entry
    /// and the number of entries in m_listcount.
    /// </summary>
    public class cRI_CGetStopOffPointList : cRI_CData {
        public int m_index;
        public int m_listcount;
        public int m_StationID;
        public string m_Caption;
        public string m_Description;
        public int m_mercator_x;
        public int m_mercator_y;
    }

    public class cRI_CGetFavoriteList : cRI_CGetStopOffPointList {
    }

    public class cRI_CGetPreviousDestinationList : cRI_CGetStopOffPointList {
    }

    public class cRI_CClearStopOffPoint : cRI_CData {
        public int m_StationID;
    }

    public class cRI_CClearStopOffPointFromFavoriteList : cRI_CClearStopOffPoint {
    }

    public class cRI_CClearStopOffPointFromPreviousDestinationList : cRI_CClearStopOffPoint {
    }

    public class cRI_CShowMessage : cRI_CData {
        public string m_MessageCaption;
        public string m_Message;
        public uint m_MessageButton;
        public int m_Feedback;
    }

    public class cRI_CActualApplicationState : cRI_CData {
        public string m_Description;
    }

    public class cRI_CSystemInfo : cRI_CData {
        public string m_Version;
        public string m_Build;
        public string m_CurrentLanguage;
        public string m_AvailableLanguages;
        public string m_CurrentMapName;
        public string m_CurrentMapVersion;
        public string m_CurrentMapDate;
        public int m_MapCount;
        /// <summary>
        /// Serialized with its own count prefix, and nothing in this class ties m_MapCount to the
        /// array length.
        /// </summary>
        public string[] m_AvailableMaps;

        /// <summary>
        /// Indexes the array directly, so i must lie between 0 and the length minus 1 or
        /// IndexOutOfRangeException is thrown. The array is null until the caller or Deserialize
        /// sets it.
        /// </summary>
        public string AvailableMap(int i) {
            return m_AvailableMaps[i];
        }
    }

    public class cRI_CSwitchMap : cRI_CData {
        public string m_MapName;
        public string m_CurrentMapName;
        public string m_CurrentMapVersion;
        public string m_CurrentMapDate;
        public int m_MapCount;
        public string[] m_AvailableMaps;

        public string AvailableMap(int i) {
            return m_AvailableMaps[i];
        }
    }

    public class cRI_CChangeApplicationOptions : cRI_CData {
        public int m_AvoidUTurns;
        public int m_DependentOnSpeed;
        public int m_InfoLeftSide;
        public int m_InfoRightSide;
        public int m_MapFacingNorth;
        public int m_MapInItinerary;
        public int m_Optimisation;
        public int m_Vehicle;
        public int m_Motorway;
        public int m_Ferries;
        public int m_Volume;
        public int m_ShowStreetNames;
        public int m_ShowScale;
        public int m_ShowCompass;
    }

    public class cRI_CStartGPSRecord : cRI_CData {
        public string m_FileName;
        public int m_Interval;
        public int m_MaxFileSize;
        public int m_OutputFormat;
    }

    public class cRI_CStopGPSRecord : cRI_CData {
        public int m_FileSize;
        public int m_NumberEntries;
    }

    /// <summary>
    /// Route planning station by station: m_flag 0 asks for the totals too, m_index names the
    /// station (from 1) whose manoeuvre the reply carries.
    /// </summary>
    public class cRI_CRoutePlanning : cRI_CData {
        public int m_index;
        public int m_flag;
        public int m_ListCount;
        public int m_TotalTime;
        public int m_TotalDistance;
        public int m_Retracted;
        public string m_ManeuverText;
        public int m_Road;
        public int m_Direction;
        public int m_mercator_x;
        public int m_mercator_y;
    }

    public class cRI_CInverseGeoCoding : cRI_CData {
        public int m_mercator_x;
        public int m_mercator_y;
        public string m_address;
    }

    /// <summary>
    /// The GPS position; flag 1 says that the route fields (street to n_mercator) are filled
    /// because a navigation runs.
    /// </summary>
    public class cRI_CGPSInfo : cRI_CData {
        public double m_lat;
        public double m_lon;
        public int m_geodec_x;
        public int m_geodec_y;
        public int m_mercator_x;
        public int m_mercator_y;
        public double m_Altitude;
        public double m_course;
        public double m_velocity;
        public string m_date;
        public string m_time;
        public int m_lastdata;
        public int flag;
        public string m_street;
        public string m_target;
        public int m_timetotarget;
        public int m_disttotarget;
        public int n_geodec_x;
        public int n_geodec_y;
        public int n_mercator;
        public int m_SpeedLimit;
        public int m_lastdestinationReached;
    }

    public class cRI_CGPSLog : cRI_CData {
        public string m_Nmea;
    }

    public class cRI_CRefreshMap : cRI_CData {
        public int m_refresh;
    }

    public class cRI_CNaviControls : cRI_CData {
        public int m_Value;
    }

    public class cRI_CSetMapCenter : cRI_CData {
        public int m_panning;
        public int m_flag;
        public string m_PosX;
        public string m_PosY;
    }

    public class cRI_CVisibleMapRect : cRI_CData {
        public int m_panning;
        public int m_flag;
        public string m_map_left;
        public string m_map_top;
        public string m_map_right;
        public string m_map_bottom;
    }

    public class cRI_CRiDump : cRI_CData {
        public int m_dump;
    }

    public class cRI_CSetProfile : cRI_CData {
        public string m_Profile;
    }

    public class cRI_CGetProfile : cRI_CSetProfile {
    }

    public class cRI_CSetDayNight : cRI_CData {
        public int m_DayNight;
    }

    public class cRI_CGetDayNight : cRI_CSetDayNight {
    }

    public class cRI_CStartNavigationOverBCR : cRI_CData {
        public string m_BCRFileName;
    }

    public class cRI_CCreateBuddyTracking : cRI_CData {
        public int m_BuddyID;
    }

    /// <summary>
    /// Carries the inherited m_BuddyID beside the two coordinates, and fnPage19 fills all three
    /// from its text boxes.
    /// </summary>
    public class cRI_CSetBuddyPosition : cRI_CCreateBuddyTracking {
        public int m_mercator_x;
        public int m_mercator_y;
    }

    public class cRI_CDeleteBuddyTracking : cRI_CCreateBuddyTracking {
    }

    public class cRI_CReRoutingOccurred : cRI_CData {
        public int m_NumberOfReRoutings;
    }
}
