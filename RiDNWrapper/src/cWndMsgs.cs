/*
 * Gives each remote interface message a window message number at run time. Init hands out
 * consecutive numbers from WM_USER in the order of its assignments. The test pages compare the
 * RIMessage of each reply against these fields, so Init has to have run before the first reply is
 * compared. Until then every field is 0, and all of them compare equal to each other.
 */
namespace RiDNWrapper {
    /// <summary>
    /// The window message numbers of the remote interface, shared by the wrapper and the navigation
    /// program. They are 0 until Init sets them.
    /// </summary>
    public class cWndMsgs {
        /// <summary>
        /// 0x400 is 1024, the first number Windows leaves to applications for private messages, so
        /// none of the numbers below clash with system messages.
        /// </summary>
        public const int WM_USER = 0x400;

        /// <summary>
        /// Static and writable rather than const, so the values exist only after Init and are read
        /// like constants from then on.
        /// </summary>
        public static int MESSAGE_SEARCHADDRESS;
        public static int MESSAGE_LINKMERCATOR2MAP;
        public static int MESSAGE_ADDSTOPPOFFPOINT;
        public static int MESSAGE_ADDSTOPOFFPOINTFAVORITE;
        public static int MESSAGE_ADDSTOPOFFPOINT2PDL;
        public static int MESSAGE_ADDSTOPPOFFPOINT_CURRENTPOSITION;
        public static int MESSAGE_GETSTOPOFFPOINTLIST;
        public static int MESSAGE_GETFAVORITELIST;
        public static int MESSAGE_GETDESTINATIONLIST;
        public static int MESSAGE_DELSTOPOFFPOINTFROMLIST;
        public static int MESSAGE_DELFROMFAVORITELIST;
        public static int MESSAGE_DELFROMDESTINATIONLIST;
        public static int MESSAGE_DELETEALLSTOPOFFPOINTS;
        public static int MESSAGE_SHOWMESSAGE;
        public static int MESSAGE_CURRENTSTATE;
        public static int MESSAGE_SYSTEMINFO;
        public static int MESSAGE_SWITCHMAP;
        public static int MESSAGE_CHANGEOPTIONS;
        public static int MESSAGE_STARTGPSRECORD;
        public static int MESSAGE_STOPGPSRECORD;
        public static int MESSAGE_ROUTEPLANNING;
        public static int MESSAGE_INVERSEGEOCODING;
        public static int MESSAGE_GPSINFO;
        public static int MESSAGE_GPSLOG;
        public static int MESSAGE_REFRESHMAP;
        public static int MESSAGE_NAVICONTROLS;
        public static int MESSAGE_SETMAPCENTER;
        public static int MESSAGE_VISIBLEMAPRECT;
        public static int MESSAGE_RIDUMP;
        public static int MESSAGE_SETPROFILE;
        public static int MESSAGE_GETPROFILE;
        public static int MESSAGE_SETDAYNIGHT;
        public static int MESSAGE_GETDAYNIGHT;
        public static int MESSAGE_STARTNAVIGATIONOVERBCR;
        public static int MESSAGE_CREATEBUDDYTRACKING;
        public static int MESSAGE_SETBUDDYPOSITION;
        public static int MESSAGE_DELETEBUDDYTRACKING;
        public static int MESSAGE_REROUTINGOCCURRED;
        public static int MESSAGE_ALLOWUSERINTERACTION;
        public static int MESSAGE_BLOCKUSERINTERACTION;
        public static int MESSAGE_ROLLBACKTOMAINMENU;
        public static int MESSAGE_STARTNAVIGATION;
        public static int MESSAGE_STARTSIMULATION;
        public static int MESSAGE_DATAUPDATE;
        public static int MESSAGE_ENDAPPLICATION;

        /// <summary>
        /// Numbers the messages one after the other from WM_USER.
        /// </summary>
        public static void Init() {
            // Each assignment takes the current n and then increments it, so MESSAGE_SEARCHADDRESS
            // is 1024, MESSAGE_LINKMERCATOR2MAP 1025, MESSAGE_GPSINFO 1046 and
            // MESSAGE_ENDAPPLICATION, the 45th, 1068. The numbers depend only on position:
            // inserting, removing or reordering a line shifts every later message, and the
            // navigation program has to number the same way. Calling Init again yields the same
            // values.
            int n = WM_USER;
            MESSAGE_SEARCHADDRESS = n++;
            MESSAGE_LINKMERCATOR2MAP = n++;
            MESSAGE_ADDSTOPPOFFPOINT = n++;
            MESSAGE_ADDSTOPOFFPOINTFAVORITE = n++;
            MESSAGE_ADDSTOPOFFPOINT2PDL = n++;
            MESSAGE_ADDSTOPPOFFPOINT_CURRENTPOSITION = n++;
            MESSAGE_GETSTOPOFFPOINTLIST = n++;
            MESSAGE_GETFAVORITELIST = n++;
            MESSAGE_GETDESTINATIONLIST = n++;
            MESSAGE_DELSTOPOFFPOINTFROMLIST = n++;
            MESSAGE_DELFROMFAVORITELIST = n++;
            MESSAGE_DELFROMDESTINATIONLIST = n++;
            MESSAGE_DELETEALLSTOPOFFPOINTS = n++;
            MESSAGE_SHOWMESSAGE = n++;
            MESSAGE_CURRENTSTATE = n++;
            MESSAGE_SYSTEMINFO = n++;
            MESSAGE_SWITCHMAP = n++;
            MESSAGE_CHANGEOPTIONS = n++;
            MESSAGE_STARTGPSRECORD = n++;
            MESSAGE_STOPGPSRECORD = n++;
            MESSAGE_ROUTEPLANNING = n++;
            MESSAGE_INVERSEGEOCODING = n++;
            MESSAGE_GPSINFO = n++;
            MESSAGE_GPSLOG = n++;
            MESSAGE_REFRESHMAP = n++;
            MESSAGE_NAVICONTROLS = n++;
            MESSAGE_SETMAPCENTER = n++;
            MESSAGE_VISIBLEMAPRECT = n++;
            MESSAGE_RIDUMP = n++;
            // The four profile and day/night messages get 1053 to 1056 and the three buddy
            // messages 1058 to 1060, and fnPage18 and fnPage19 tell their replies apart by these
            // numbers.
            MESSAGE_SETPROFILE = n++;
            MESSAGE_GETPROFILE = n++;
            MESSAGE_SETDAYNIGHT = n++;
            MESSAGE_GETDAYNIGHT = n++;
            MESSAGE_STARTNAVIGATIONOVERBCR = n++;
            MESSAGE_CREATEBUDDYTRACKING = n++;
            MESSAGE_SETBUDDYPOSITION = n++;
            MESSAGE_DELETEBUDDYTRACKING = n++;
            MESSAGE_REROUTINGOCCURRED = n++;
            MESSAGE_ALLOWUSERINTERACTION = n++;
            MESSAGE_BLOCKUSERINTERACTION = n++;
            MESSAGE_ROLLBACKTOMAINMENU = n++;
            MESSAGE_STARTNAVIGATION = n++;
            MESSAGE_STARTSIMULATION = n++;
            MESSAGE_DATAUPDATE = n++;
            MESSAGE_ENDAPPLICATION = n++;
        }
    }
}
