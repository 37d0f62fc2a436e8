/*
 * Gives the remote interface's status codes names and texts. RI_ERROR and RiErrors name the codes
 * that callers test for, and cRI_Errors holds the GPS record codes and the navigation codes in ec.
 * cRI_Errors.Text turns any code into a short text for a log line. Zero means success in all
 * three, and the test pages pass the statuses they log to Text.
 */
namespace RiDNWrapper {
    /// <summary>
    /// The status that the ri.dll calls return on success.
    /// </summary>
    public class RI_ERROR {
        public const int RI_OK = 0;
    }

    /// <summary>
    /// The status codes under the names that the delete, link and geocoding pages test for.
    /// </summary>
    public enum RiErrors {
        RI_ERR_SUCCEED = 0,
        /// <summary>
        /// 36 and 37 continue the run of GPS record codes 31 to 35 in cRI_Errors, and Text casts
        /// these two members back to int to print them.
        /// </summary>
        RI_LINKERROR_OVERWRITTEN = 36,
        RI_LINKERROR_NOT_LINKABLE = 37
    }

    /// <summary>
    /// The status codes of the remote interface and a short text for each.
    /// </summary>
    public class cRI_Errors {
        public const int RI_OK = 0;
        public const int RI_E_STARTGPSRECALREADYRUNNING = 31;
        public const int RI_E_STARTGPSRECERROROPENINGFILE = 32;
        public const int RI_E_STARTGPSRECFILEREACHEDMAXSIZE = 33;
        public const int RI_E_NOGPSRECORDSENDING = 34;
        public const int RI_E_GPSLOGINPUTSTOPPED = 35;

        public enum ec {
            RI_OK = 0,
            RI_ERROR_TRACK_MODUS = 11,
            RI_ERROR_NAVIGATION_ALREADY_RUNNING = 17,
            RI_ERROR_NO_GPS_FIX = 18,
            RI_ERROR_SIMULATION_NO_GPX_POINTS = 20,
            /// <summary>
            /// Shares the value 20 with RI_ERROR_SIMULATION_NO_GPX_POINTS, as the navigation names
            /// below share 21 to 23 with the simulation names. An ec value therefore cannot tell
            /// these pairs apart, and Text gives one combined text per number.
            /// </summary>
            RI_ABORT_NAVIGATION = 20,
            RI_ERROR_COULD_NOT_SIMULATION_RETRACTED_START = 21,
            RI_ERROR_COULD_NOT_SIMULATION_RETRACTED_TARGET = 22,
            RI_ERROR_COULD_NOT_SIMULATION_RETRACTED_START_TARGET = 23,
            RI_ERROR_COULD_NOT_NAVIGATION_RETRACTED_START = 21,
            RI_ERROR_COULD_NOT_NAVIGATION_RETRACTED_TARGET = 22,
            RI_ERROR_COULD_NOT_NAVIGATION_RETRACTED_START_TARGET = 23
        }

        /// <summary>
        /// Maps a status to a text by exact match, and any number not listed falls to default, so
        /// Text(14) gives "unknown error 14". Case labels must be distinct constants, so adding a
        /// named constant whose value is already listed stops the switch from compiling.
        /// </summary>
        public static string Text(int code) {
            switch (code) {
                case 0: return "OK";
                case 5: return "BCR file not found";
                case 11: return "tracking mode";
                case 12: return "function switched off or not navigating";
                case 13: return "navigation already running (BCR)";
                case 16: return "GPS record stopped, results read";
                case 17: return "navigation already running or nothing to update";
                case 18: return "no GPS fix";
                case 19: return "address not found or no GPS";
                case 20: return "no points for simulation or navigation aborted";
                case 21: return "start retracted";
                case 22: return "target retracted";
                case 23: return "start and target retracted";
                case 29: return "navigation program not found";
                case 30: return "exception in the wrapper";
                case RI_E_STARTGPSRECALREADYRUNNING: return "GPS record already running";
                case RI_E_STARTGPSRECERROROPENINGFILE: return "GPS record file could not be opened";
                case RI_E_STARTGPSRECFILEREACHEDMAXSIZE: return "GPS record file reached its maximum size";
                case RI_E_NOGPSRECORDSENDING: return "no GPS record running";
                case RI_E_GPSLOGINPUTSTOPPED: return "GPS log input stopped";
                case (int)RiErrors.RI_LINKERROR_OVERWRITTEN: return "link data overwritten";
                case (int)RiErrors.RI_LINKERROR_NOT_LINKABLE: return "not linkable";
                default: return "unknown error " + code;
            }
        }
    }
}
