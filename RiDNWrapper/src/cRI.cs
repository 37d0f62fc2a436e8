/*
 * Declares the native entry points of ri.dll and coredll and wraps them as request and reply pairs
 * for a separate navigation program. A request packs a cRI_C data object into its ByteArray and
 * hands that buffer to ri.dll under a caller-chosen ID. If ri.dll accepts it, the request posts a
 * registered message to the window that RI_GetTNS reports, with this object's MessageWnd handle in
 * wParam and the ID in lParam. The reply enters MessageReceived through MessageWnd, where its
 * number is matched against cWndMsgs, its lParam is used to pull the answer buffer through the
 * matching ReadData method, and message, object and status go to the stored callback. The shared
 * state is just the message window built by the constructor and the callback set by Init or
 * SetCallback, so the code relies on construction first, then Init, then requests.
 */
using RiDNWrapper.Intern;
using System.Runtime.InteropServices;

namespace RiDNWrapper {
    /// <summary>
    /// Bridges the app and ri.dll. Requests go out as a buffer written through ri.dll plus a posted
    /// window message, and replies come back through MessageWnd into MessageReceived, which hands
    /// one typed result or null to the single IRICallback.
    /// </summary>
    public class cRI : INaviMessage, IRI {
        /// <summary>
        /// Only the constructor assigns this field. Its WndHandle is the reply address placed in
        /// wParam of every request, and it is built with this object so that incoming replies reach
        /// MessageReceived.
        /// </summary>
        private MessageWnd m_MsgWnd;
        /// <summary>
        /// Stays null until Init or SetCallback stores a value. MessageReceived tests it before
        /// anything else, and every reply it handles goes to this one receiver.
        /// </summary>
        private IRICallback m_Callback;

        // Methoden der Ri-DLL
        [DllImport("coredll", SetLastError=true)]
        public static extern int PostMessage(
            int HWND,
            int MSG,
            int WPARAM,
            int LPARAM);

        /// <summary>
        /// The handle returned here is the target for every PostMessage this class sends.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_GetTNS();

        /// <summary>
        /// GetDLLVersion passes this value through unchanged. Nothing in this class compares it
        /// against an expected version.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_GetDLLVersion();

        // RI_SearchAddress
        [DllImport("ri.dll")]
        public static extern int RI_SearchAddress_ReadData(int ID, byte[] data);

        /// <summary>
        /// Receives the serialized search request under ID. A result equal to RI_ERROR.RI_OK lets
        /// SearchAddress_WriteData go on to post MESSAGE_SEARCHADDRESS, and any other value is
        /// returned to the caller as it stands.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_SearchAddress_WriteData(int ID, byte[] data);

        // RI_LinkMercator2Map
        [DllImport("ri.dll")]
        public static extern int RI_LinkMercator2Map_ReadData(int ID, byte[] data);

        /// <summary>
        /// Same contract for the Mercator link request: RI_OK from here leads to
        /// MESSAGE_LINKMERCATOR2MAP being posted with the same ID.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_LinkMercator2Map_WriteData(int ID, byte[] data);

        // RI_AddStopOffPoint
        [DllImport("ri.dll")]
        public static extern int RI_AddStopOffPoint_ReadData(int ID, byte[] data);

        /// <summary>
        /// Stop-off point requests go in here. On RI_OK the wrapper posts MESSAGE_ADDSTOPPOFFPOINT,
        /// and a successful reply is read back through the ReadData import declared just above.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_AddStopOffPoint_WriteData(int ID, byte[] data);

        /// <summary>
        /// Fills the caller's array with the reply to a favourite-list add. MessageReceived reaches
        /// its wrapper on a MESSAGE_ADDSTOPOFFPOINTFAVORITE reply with status RI_OK.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_AddStopOffPoint2FavoriteList_ReadData(int ID, byte[] data);

        /// <summary>
        /// Write side of the favourite-list add. Success is followed by
        /// MESSAGE_ADDSTOPOFFPOINTFAVORITE carrying the same ID.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_AddStopOffPoint2FavoriteList_WriteData(int ID, byte[] data);

        /// <summary>
        /// Reads the reply to an add to the previous-destination list. The wrapper deserializes the
        /// array only if this call returns RI_OK.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_AddStopOffPoint2PreviousDestinationList_ReadData(int ID, byte[] data);

        /// <summary>
        /// Write side of the previous-destination list add, paired with
        /// MESSAGE_ADDSTOPOFFPOINT2PDL.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_AddStopOffPoint2PreviousDestinationList_WriteData(int ID, byte[] data);

        // RI_GetStopOffPointList
        [DllImport("ri.dll")]
        public static extern int RI_GetStopOffPointList_ReadData(int ID, byte[] data);

        /// <summary>
        /// Accepts the request buffer for the stop-off point list. The reply to the
        /// MESSAGE_GETSTOPOFFPOINTLIST that follows is read with the ReadData import above, using
        /// the same ID.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_GetStopOffPointList_WriteData(int ID, byte[] data);

        // RI_GetFavoriteList
        [DllImport("ri.dll")]
        public static extern int RI_GetFavoriteList_ReadData(int ID, byte[] data);

        /// <summary>
        /// Favourite-list query buffer. RI_OK from here leads to MESSAGE_GETFAVORITELIST being
        /// posted.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_GetFavoriteList_WriteData(int ID, byte[] data);

        // RI_GetPreviousDestinationList
        [DllImport("ri.dll")]
        public static extern int RI_GetPreviousDestinationList_ReadData(int ID, byte[] data);

        /// <summary>
        /// Previous-destination list query buffer. Its wrapper posts MESSAGE_GETDESTINATIONLIST, so
        /// the message name and the import name differ here.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_GetPreviousDestinationList_WriteData(int ID, byte[] data);

        // RI_ClearStopOffPoint
        [DllImport("ri.dll")]
        public static extern int RI_ClearStopOffPoint_ReadData(int ID, byte[] data);

        /// <summary>
        /// Removal request for a stop-off point. The wrapper pairs it with
        /// MESSAGE_DELSTOPOFFPOINTFROMLIST, not with a constant named after ClearStopOffPoint.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_ClearStopOffPoint_WriteData(int ID, byte[] data);

        /// <summary>
        /// Reads the reply to a removal from the favourite list. MessageReceived reaches its
        /// wrapper on MESSAGE_DELFROMFAVORITELIST with status RI_OK.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_ClearStopOffPointFromFavoriteList_ReadData(int ID, byte[] data);

        /// <summary>
        /// Write side of the favourite-list removal. On success it is followed by
        /// MESSAGE_DELFROMFAVORITELIST.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_ClearStopOffPointFromFavoriteList_WriteData(int ID, byte[] data);

        /// <summary>
        /// Reads the reply to a removal from the previous-destination list for the given ID.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_ClearStopOffPointFromPreviousDestinationList_ReadData(int ID, byte[] data);

        /// <summary>
        /// Write side of that removal. Success leads to MESSAGE_DELFROMDESTINATIONLIST.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_ClearStopOffPointFromPreviousDestinationList_WriteData(int ID, byte[] data);

        // RI_ShowMessage
        [DllImport("ri.dll")]
        public static extern int RI_ShowMessage_ReadData(int ID, byte[] data);

        /// <summary>
        /// Accepts a message-display request. MESSAGE_SHOWMESSAGE follows on RI_OK, and its
        /// successful reply is read back and deserialized.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_ShowMessage_WriteData(int ID, byte[] data);

        // RI_ActualApplicationState
        [DllImport("ri.dll")]
        public static extern int RI_ActualApplicationState_ReadData(int ID, byte[] data);

        /// <summary>
        /// Application-state request buffer, paired with MESSAGE_CURRENTSTATE.
        /// QueryActualApplicationState posts the same message without calling this import.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_ActualApplicationState_WriteData(int ID, byte[] data);

        // RI_SystemInfo
        [DllImport("ri.dll")]
        public static extern int RI_SystemInfo_ReadData(int ID, byte[] data);

        /// <summary>
        /// System information request. The wrapper posts MESSAGE_SYSTEMINFO after RI_OK.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_SystemInfo_WriteData(int ID, byte[] data);

        // RI_SwitchMap
        [DllImport("ri.dll")]
        public static extern int RI_SwitchMap_ReadData(int ID, byte[] data);

        /// <summary>
        /// Map switch request, paired with MESSAGE_SWITCHMAP.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_SwitchMap_WriteData(int ID, byte[] data);

        // RI_ChangeApplicationOptions
        [DllImport("ri.dll")]
        public static extern int RI_ChangeApplicationOptions_ReadData(int ID, byte[] data);

        /// <summary>
        /// Options change request, paired with MESSAGE_CHANGEOPTIONS. Its successful reply is
        /// deserialized into a cRI_CChangeApplicationOptions.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_ChangeApplicationOptions_WriteData(int ID, byte[] data);

        // RI_StartGPSRecord
        [DllImport("ri.dll")]
        public static extern int RI_StartGPSRecord_ReadData(int ID, byte[] data);

        /// <summary>
        /// Start of GPS recording. The wrapper posts MESSAGE_STARTGPSRECORD, and the reply to that
        /// reaches the callback with a null payload whatever its status.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_StartGPSRecord_WriteData(int ID, byte[] data);

        // RI_StopGPSRecord
        [DllImport("ri.dll")]
        public static extern int RI_StopGPSRecord_ReadData(int ID, byte[] data);

        /// <summary>
        /// Stop of GPS recording, paired with MESSAGE_STOPGPSRECORD. That is the only reply type
        /// that is read back on status 16.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_StopGPSRecord_WriteData(int ID, byte[] data);

        // RI_RoutePlanning
        [DllImport("ri.dll")]
        public static extern int RI_RoutePlanning_ReadData(int ID, byte[] data);

        /// <summary>
        /// Route planning request, paired with MESSAGE_ROUTEPLANNING.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_RoutePlanning_WriteData(int ID, byte[] data);

        // RI_InverseGeoCoding
        [DllImport("ri.dll")]
        public static extern int RI_InverseGeoCoding_ReadData(int ID, byte[] data);

        /// <summary>
        /// Inverse geocoding request, paired with MESSAGE_INVERSEGEOCODING.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_InverseGeoCoding_WriteData(int ID, byte[] data);

        // RI_GPSInfo
        [DllImport("ri.dll")]
        public static extern int RI_GPSInfo_ReadData(int ID, byte[] data);

        /// <summary>
        /// GPS info request, paired with MESSAGE_GPSINFO. The ReadData import above is called from
        /// a wrapper that serializes the object before it reads.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_GPSInfo_WriteData(int ID, byte[] data);

        // RI_GPSLog
        [DllImport("ri.dll")]
        public static extern int RI_GPSLog_ReadData(int ID, byte[] data);

        /// <summary>
        /// GPS log request. MESSAGE_GPSLOG follows on RI_OK, and its reply is handed on with a
        /// status and no object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_GPSLog_WriteData(int ID, byte[] data);

        // RI_RefreshMap
        [DllImport("ri.dll")]
        public static extern int RI_RefreshMap_ReadData(int ID, byte[] data);

        /// <summary>
        /// Map refresh request, paired with MESSAGE_REFRESHMAP, whose reply carries no object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_RefreshMap_WriteData(int ID, byte[] data);

        // RI_NaviControls
        [DllImport("ri.dll")]
        public static extern int RI_NaviControls_ReadData(int ID, byte[] data);

        /// <summary>
        /// Navigation controls request, paired with MESSAGE_NAVICONTROLS, whose reply carries no
        /// object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_NaviControls_WriteData(int ID, byte[] data);

        // RI_SetMapCenter
        [DllImport("ri.dll")]
        public static extern int RI_SetMapCenter_ReadData(int ID, byte[] data);

        /// <summary>
        /// Map centre request, paired with MESSAGE_SETMAPCENTER, whose reply carries no object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_SetMapCenter_WriteData(int ID, byte[] data);

        // RI_VisibleMapRect
        [DllImport("ri.dll")]
        public static extern int RI_VisibleMapRect_ReadData(int ID, byte[] data);

        /// <summary>
        /// Visible map rectangle request, paired with MESSAGE_VISIBLEMAPRECT, whose reply carries
        /// no object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_VisibleMapRect_WriteData(int ID, byte[] data);

        // RI_RiDump
        [DllImport("ri.dll")]
        public static extern int RI_RiDump_ReadData(int ID, byte[] data);

        /// <summary>
        /// Dump request, paired with MESSAGE_RIDUMP, whose reply carries no object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_RiDump_WriteData(int ID, byte[] data);

        // RI_SetProfile
        [DllImport("ri.dll")]
        public static extern int RI_SetProfile_ReadData(int ID, byte[] data);

        /// <summary>
        /// Profile set request, paired with MESSAGE_SETPROFILE, whose reply carries no object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_SetProfile_WriteData(int ID, byte[] data);

        // RI_GetProfile
        [DllImport("ri.dll")]
        public static extern int RI_GetProfile_ReadData(int ID, byte[] data);

        /// <summary>
        /// Profile get request, paired with MESSAGE_GETPROFILE. Unlike the set request, its
        /// successful reply is deserialized.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_GetProfile_WriteData(int ID, byte[] data);

        // RI_SetDayNight
        [DllImport("ri.dll")]
        public static extern int RI_SetDayNight_ReadData(int ID, byte[] data);

        /// <summary>
        /// Day/night set request, paired with MESSAGE_SETDAYNIGHT, whose reply carries no object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_SetDayNight_WriteData(int ID, byte[] data);

        // RI_GetDayNight
        [DllImport("ri.dll")]
        public static extern int RI_GetDayNight_ReadData(int ID, byte[] data);

        /// <summary>
        /// Day/night get request, paired with MESSAGE_GETDAYNIGHT, whose successful reply is read
        /// back.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_GetDayNight_WriteData(int ID, byte[] data);

        // RI_StartNavigationOverBCR
        [DllImport("ri.dll")]
        public static extern int RI_StartNavigationOverBCR_ReadData(int ID, byte[] data);

        /// <summary>
        /// BCR navigation request, paired with MESSAGE_STARTNAVIGATIONOVERBCR, whose reply carries
        /// no object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_StartNavigationOverBCR_WriteData(int ID, byte[] data);

        // RI_CreateBuddyTracking
        [DllImport("ri.dll")]
        public static extern int RI_CreateBuddyTracking_ReadData(int ID, byte[] data);

        /// <summary>
        /// Buddy tracking creation, paired with MESSAGE_CREATEBUDDYTRACKING. Of the buddy replies,
        /// only this one is read back into an object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_CreateBuddyTracking_WriteData(int ID, byte[] data);

        // RI_SetBuddyPosition
        [DllImport("ri.dll")]
        public static extern int RI_SetBuddyPosition_ReadData(int ID, byte[] data);

        /// <summary>
        /// Buddy position update, paired with MESSAGE_SETBUDDYPOSITION, whose reply carries no
        /// object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_SetBuddyPosition_WriteData(int ID, byte[] data);

        // RI_DeleteBuddyTracking
        [DllImport("ri.dll")]
        public static extern int RI_DeleteBuddyTracking_ReadData(int ID, byte[] data);

        /// <summary>
        /// Buddy tracking deletion, paired with MESSAGE_DELETEBUDDYTRACKING, whose reply carries no
        /// object.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_DeleteBuddyTracking_WriteData(int ID, byte[] data);

        // RI_ReRoutingOccurred
        [DllImport("ri.dll")]
        public static extern int RI_ReRoutingOccurred_ReadData(int ID, byte[] data);

        /// <summary>
        /// Rerouting request buffer, paired with MESSAGE_REROUTINGOCCURRED. A successful reply is
        /// deserialized into a cRI_CReRoutingOccurred.
        /// </summary>
        [DllImport("ri.dll")]
        public static extern int RI_ReRoutingOccurred_WriteData(int ID, byte[] data);


        // "interne" Methoden

        public int MessageReceived(NaviMsg msg) {
            // Without a callback every message is swallowed and reported as handled (0), including
            // message types this class does not recognise.
            if (m_Callback == null) {
                // Wenn kein Callback gesetzt wurde, kann man auch nichts tun ...
                return 0;
            }

            // Every reply carries the status code in wParam and the request ID in lParam. The ID
            // is the same value that was handed to the matching WriteData call, and the ReadData
            // calls below use it to fetch the reply buffer for that request.
            if (msg.msg == cWndMsgs.MESSAGE_STOPGPSRECORD) {
                // Stop GPS recording reads its payload on wParam 16 (stopped, results read) as well
                // as on 0. Any other code reaches the callback with a null payload.
                if (msg.wParam == 16 || msg.wParam == RI_ERROR.RI_OK) {
                    // Each reply gets a new object, so nothing from an earlier stop-recording
                    // reply can carry into this one. The read fills it from the buffer ri.dll
                    // holds for msg.lParam.
                    cRI_CStopGPSRecord temp = new cRI_CStopGPSRecord();
                    // The return value of the read is not passed on. The callback always gets the
                    // freshly constructed object, with whatever fields Deserialize managed to
                    // fill.
                    StopGPSRecord_ReadData(msg.lParam, ref temp);
                    // The status handed on is msg.wParam, so the callback can tell a 16 reply from
                    // a 0 reply even though both come with an object.
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    // Example: a stop-recording reply with wParam 5 lands here, and the callback
                    // receives the message number, null and 5.
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_SEARCHADDRESS) {
                // Two status codes carry a payload for address search, so a "not found" reply
                // still hands the callback a populated object. All other codes pass null.
                if (msg.wParam == 19 || msg.wParam == RI_ERROR.RI_OK) {	// RI_ADDRESS_NOT_FOUND || RI_OK
                    // Created only for status 19 or 0. For any other status there is neither an
                    // object nor a native read.
                    cRI_CSearchAddress temp = new cRI_CSearchAddress();
                    SearchAddress_ReadData(msg.lParam, ref temp);
                    // With wParam 19 the callback receives a populated object together with 19.
                    // The status, not a null test, is what tells a failed search from a found one.
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    // Example: a search reply with wParam 3 skips the read entirely, and the
                    // callback sees null and 3.
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_LINKMERCATOR2MAP) {
                // From here on the pattern is the same for every reply type. Only wParam 0 leads
                // to reading and deserializing the payload. Any other value is forwarded as the
                // status with a null payload, so callers must check the status before they touch
                // the data.
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // Every branch builds a new object, so the callback can keep the reference
                    // without a later reply reusing it.
                    cRI_CLinkMercator2Map temp = new cRI_CLinkMercator2Map();
                    LinkMercator2Map_ReadData(msg.lParam, ref temp);
                    // The message number in the first argument is what tells the callback which
                    // cRI_C type the second argument holds.
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_ADDSTOPPOFFPOINT) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // This branch must test the same constant that AddStopOffPoint_WriteData
                    // posts. Sender and dispatcher share nothing but the cWndMsgs value.
                    cRI_CAddStopOffPoint temp = new cRI_CAddStopOffPoint();
                    AddStopOffPoint_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_ADDSTOPOFFPOINTFAVORITE) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // Matches the MESSAGE_ADDSTOPOFFPOINTFAVORITE sent by
                    // AddStopOffPoint2FavoriteList_WriteData, and reads the buffer that request
                    // stored under the same ID.
                    cRI_CAddStopOffPoint2FavoriteList temp = new cRI_CAddStopOffPoint2FavoriteList();
                    AddStopOffPoint2FavoriteList_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_ADDSTOPOFFPOINT2PDL) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // Matches the MESSAGE_ADDSTOPOFFPOINT2PDL sent by
                    // AddStopOffPoint2PreviousDestinationList_WriteData.
                    cRI_CAddStopOffPoint2PreviousDestinationList temp = new cRI_CAddStopOffPoint2PreviousDestinationList();
                    AddStopOffPoint2PreviousDestinationList_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_GETSTOPOFFPOINTLIST) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // The list request and its reply share the MESSAGE_GETSTOPOFFPOINTLIST number
                    // and the ID, so the list read here belongs to that request.
                    cRI_CGetStopOffPointList temp = new cRI_CGetStopOffPointList();
                    GetStopOffPointList_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_SHOWMESSAGE) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // A message-display reply with RI_OK is read back like every other reply type
                    // that carries data.
                    cRI_CShowMessage temp = new cRI_CShowMessage();
                    ShowMessage_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_GETFAVORITELIST) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // GetFavoriteList_WriteData stored a request buffer under this ID before it
                    // posted, and the answer is read from the same ID.
                    cRI_CGetFavoriteList temp = new cRI_CGetFavoriteList();
                    GetFavoriteList_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_GETDESTINATIONLIST) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // A MESSAGE_GETDESTINATIONLIST reply is read as a previous-destination list,
                    // because that is the constant GetPreviousDestinationList_WriteData posts.
                    cRI_CGetPreviousDestinationList temp = new cRI_CGetPreviousDestinationList();
                    GetPreviousDestinationList_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_DELSTOPOFFPOINTFROMLIST) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // MESSAGE_DELSTOPOFFPOINTFROMLIST is the constant ClearStopOffPoint_WriteData
                    // posts, so its reply is read as a cRI_CClearStopOffPoint.
                    cRI_CClearStopOffPoint temp = new cRI_CClearStopOffPoint();
                    ClearStopOffPoint_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_DELFROMFAVORITELIST) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // Reply to ClearStopOffPointFromFavoriteList_WriteData, matched through
                    // MESSAGE_DELFROMFAVORITELIST.
                    cRI_CClearStopOffPointFromFavoriteList temp = new cRI_CClearStopOffPointFromFavoriteList();
                    ClearStopOffPointFromFavoriteList_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_DELFROMDESTINATIONLIST) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // Reply to ClearStopOffPointFromPreviousDestinationList_WriteData, matched
                    // through MESSAGE_DELFROMDESTINATIONLIST.
                    cRI_CClearStopOffPointFromPreviousDestinationList temp = new cRI_CClearStopOffPointFromPreviousDestinationList();
                    ClearStopOffPointFromPreviousDestinationList_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_CURRENTSTATE) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // ActualApplicationState_WriteData and QueryActualApplicationState both post
                    // MESSAGE_CURRENTSTATE. Either kind of request therefore ends here and is read
                    // the same way.
                    cRI_CActualApplicationState temp = new cRI_CActualApplicationState();
                    ActualApplicationState_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_SYSTEMINFO) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    cRI_CSystemInfo temp = new cRI_CSystemInfo();
                    SystemInfo_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_SWITCHMAP) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    cRI_CSwitchMap temp = new cRI_CSwitchMap();
                    SwitchMap_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_CHANGEOPTIONS) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // MESSAGE_CHANGEOPTIONS is the constant ChangeApplicationOptions_WriteData
                    // posts, so its successful reply is read as options.
                    cRI_CChangeApplicationOptions temp = new cRI_CChangeApplicationOptions();
                    ChangeApplicationOptions_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_STARTGPSRECORD) {
                // Start GPS recording is answered with a status only. A ReadData method exists for
                // it, but this dispatcher never calls it.
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_ROUTEPLANNING) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    cRI_CRoutePlanning temp = new cRI_CRoutePlanning();
                    RoutePlanning_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_INVERSEGEOCODING) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    cRI_CInverseGeoCoding temp = new cRI_CInverseGeoCoding();
                    InverseGeoCoding_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_GPSINFO) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // The read first serializes this freshly made object, and only then lets
                    // ri.dll fill the buffer for the ID.
                    cRI_CGPSInfo temp = new cRI_CGPSInfo();
                    GPSInfo_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_GPSLOG) {
                // GPS log, refresh map, navi controls, map centre, visible map rect, dump, set
                // profile, set day/night, BCR navigation and the buddy position and delete replies
                // are all forwarded as status only, even on success.
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_REFRESHMAP) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_NAVICONTROLS) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_SETMAPCENTER) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_VISIBLEMAPRECT) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_RIDUMP) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_SETPROFILE) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_GETPROFILE) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // Unlike the MESSAGE_SETPROFILE branch above, a successful profile get is
                    // deserialized and handed on.
                    cRI_CGetProfile temp = new cRI_CGetProfile();
                    GetProfile_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_SETDAYNIGHT) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_GETDAYNIGHT) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // The day/night get is read back on RI_OK, while the set reply above carries
                    // only a status.
                    cRI_CGetDayNight temp = new cRI_CGetDayNight();
                    GetDayNight_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_STARTNAVIGATIONOVERBCR) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_CREATEBUDDYTRACKING) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // Creation is the one buddy reply that is read into an object.
                    cRI_CCreateBuddyTracking temp = new cRI_CCreateBuddyTracking();
                    CreateBuddyTracking_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_SETBUDDYPOSITION) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_DELETEBUDDYTRACKING) {
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else if (msg.msg == cWndMsgs.MESSAGE_REROUTINGOCCURRED) {
                if (msg.wParam == RI_ERROR.RI_OK) {
                    // A rerouting reply with RI_OK is read into a new cRI_CReRoutingOccurred under
                    // the ID from lParam.
                    cRI_CReRoutingOccurred temp = new cRI_CReRoutingOccurred();
                    ReRoutingOccurred_ReadData(msg.lParam, ref temp);
                    m_Callback.RIDataArrived(msg.msg, temp, msg.wParam);
                }
                else {
                    m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
                }
            }
            else if (msg.msg == cWndMsgs.MESSAGE_ALLOWUSERINTERACTION || msg.msg == cWndMsgs.MESSAGE_BLOCKUSERINTERACTION || msg.msg == cWndMsgs.MESSAGE_ROLLBACKTOMAINMENU ||
                msg.msg == cWndMsgs.MESSAGE_STARTNAVIGATION || msg.msg == cWndMsgs.MESSAGE_STARTSIMULATION || msg.msg == cWndMsgs.MESSAGE_DATAUPDATE ||
                msg.msg == cWndMsgs.MESSAGE_ADDSTOPPOFFPOINT_CURRENTPOSITION || msg.msg == cWndMsgs.MESSAGE_ENDAPPLICATION ||
                msg.msg == cWndMsgs.MESSAGE_DELETEALLSTOPOFFPOINTS) {
                // These nine message numbers have no ReadData tied to them here. They are handed
                // on with a null payload whatever their status.
                m_Callback.RIDataArrived(msg.msg, null, msg.wParam);
            }
            else {
                // -1 marks a message this class does not handle. Only recognised messages return
                // 0, and that also holds when the status they carry was an error.
                return -1;
            }

            // Every recognised branch reaches this return, and the status carried by the reply
            // does not change its value.
            return 0;
        }

        /// <summary>
        /// Sends a request without a data buffer. Returns 29 when the navigation window cannot be
        /// found, and 0 once the message is posted. The result of the native PostMessage is not
        /// looked at.
        /// </summary>
        public int PostMessage(int MSG, int LPARAM) {
            // The target handle is fetched on every call instead of being cached, so a restarted
            // navigation program is picked up by the next request.
            int hWnd = GetTNS();

            // A zero handle means there is nobody to post to. 29 is the code returned for that
            // case by both overloads and by every WriteData method that reaches this point.
            if (hWnd == 0) {
                // Example: if RI_GetTNS returns 0 while SearchAddress_WriteData runs, ri.dll has
                // already accepted the buffer for that ID, but no message is posted and the caller
                // sees 29.
                return 29;
            }

            // The wrapper's own window handle travels in wParam, so the navigation program knows
            // where to post its reply.
            PostMessage(hWnd, MSG, m_MsgWnd.WndHandle, LPARAM);

            // A return of 0 only tells that a target window handle was found before posting.
            return 0;
        }

        /// <summary>
        /// Posts with the caller's own wParam and lParam values. It shares the 29 and 0 return rule
        /// with the overload above.
        /// </summary>
        public int PostMessage(int MSG, int WPARAM, int LPARAM) {
            // The handle is looked up here as well, one RI_GetTNS call per request.
            int hWnd = GetTNS();

            // The four-int call below resolves to the coredll import, not to these instance
            // overloads, because only the import takes four arguments.
            if (hWnd == 0) {
                return 29;
            }

            // This overload forwards both values unchanged. Each WriteData method passes the
            // wrapper's window handle first and the request ID second, so the request reaches the
            // program with wParam as the handle and lParam as the ID.
            PostMessage(hWnd, MSG, WPARAM, LPARAM);

            return 0;
        }

        // öffentliche Methoden
        public cRI() {
            // The message window has to exist before any request is sent, because every WriteData
            // and Query method reads its WndHandle to tell the program where to reply.
            m_MsgWnd = new Intern.MessageWnd(this);
        }

        /// <summary>
        /// cWndMsgs.Init runs before the callback is stored. MessageReceived compares incoming
        /// messages against the cWndMsgs values, so those must be set before any reply can be
        /// matched.
        /// </summary>
        public void Init(IRICallback cb) {
            // Calling Init a second time re-runs cWndMsgs.Init and replaces the stored callback.
            cWndMsgs.Init();
            m_Callback = cb;
        }

        /// <summary>
        /// Swaps the receiver without re-running cWndMsgs.Init, so it relies on Init having been
        /// called once. Passing null makes MessageReceived drop every message.
        /// </summary>
        public void SetCallback(IRICallback cb) {
            m_Callback = cb;
        }

        /// <summary>
        /// Returns the navigation program's window handle as ri.dll reports it. 0 means none was
        /// found.
        /// </summary>
        public int GetTNS() {
            return RI_GetTNS();
        }

        public int GetDLLVersion() {
            return RI_GetDLLVersion();
        }

        /// <summary>
        /// Read pattern used by all *_ReadData methods: ri.dll fills data.ByteArray for the request
        /// ID, and the buffer is turned into fields only on RI_OK. On a failed status the object
        /// keeps its previous field values, and any exception becomes 30.
        /// </summary>
        public int SearchAddress_ReadData(int ID, ref cRI_CSearchAddress data) {
            // The try wraps both the native read and Deserialize, so a marshalling error and a
            // parse error both turn into 30.
            try {
                int retval;

                // The native side writes straight into ByteArray, so that array must already be
                // allocated at the size ri.dll expects for this request type.
                retval = RI_SearchAddress_ReadData(ID, data.ByteArray);
                // A non-zero code from ri.dll is returned unchanged. Example: if ri.dll returns
                // 12, the caller gets 12 and no field is touched.
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                // Runs only after RI_OK, and turns the bytes ri.dll wrote into the object's
                // fields.
                data.Deserialize();

                // retval is RI_OK at this point, so a successful read returns 0.
                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Write pattern used by all *_WriteData methods: fields are packed into ByteArray, the
        /// buffer is handed to ri.dll under the ID, and the program is notified only if that
        /// handover succeeded. The result is then the PostMessage result (0 or 29), the ri.dll
        /// error, or 30 on an exception.
        /// </summary>
        public int SearchAddress_WriteData(int ID, cRI_CSearchAddress data) {
            // The try spans Serialize, the native write and the post, so an exception in any of
            // the three returns 30.
            try {
                int retval;

                // Serialize must run before the native call. Otherwise ri.dll would receive
                // whatever bytes the array held from the last use.
                data.Serialize();
                // Example: with ID 7 the packed search is stored under 7. After RI_OK the post
                // carries this wrapper's handle and 7, and a reply whose lParam is 7 is read
                // through SearchAddress_ReadData(7, ...).
                retval = RI_SearchAddress_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    // The ID travels with the message so that the reply names the same ID, and
                    // MessageReceived then reads the answer from that slot.
                    return PostMessage(cWndMsgs.MESSAGE_SEARCHADDRESS, m_MsgWnd.WndHandle, ID);
                }

                // On a result other than RI_OK nothing is posted, so this call sends the
                // navigation program no message for the ID.
                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// MessageReceived hands on MESSAGE_SETPROFILE replies with a status and no object, and
        /// does not call this read. The method follows the shared read pattern for a caller that
        /// holds the ID.
        /// </summary>
        public int SetProfile_ReadData(int ID, ref cRI_CSetProfile data) {
            try {
                int retval;

                // ri.dll reports problems as a return code rather than by throwing, so the usual
                // failure path is the early return below, not the catch.
                retval = RI_SetProfile_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Packs the profile settings and posts MESSAGE_SETPROFILE. The callback later gets null
        /// plus the status for that ID.
        /// </summary>
        public int SetProfile_WriteData(int ID, cRI_CSetProfile data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_SetProfile_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_SETPROFILE, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Same situation as the profile setter: MESSAGE_STARTNAVIGATIONOVERBCR replies reach the
        /// callback without a call to this read.
        /// </summary>
        public int StartNavigationOverBCR_ReadData(int ID, ref cRI_CStartNavigationOverBCR data) {
            try {
                int retval;

                retval = RI_StartNavigationOverBCR_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_STARTNAVIGATIONOVERBCR once ri.dll holds the packed BCR request under ID.
        /// </summary>
        public int StartNavigationOverBCR_WriteData(int ID, cRI_CStartNavigationOverBCR data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_StartNavigationOverBCR_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_STARTNAVIGATIONOVERBCR, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// MessageReceived calls this with the reply's lParam when a MESSAGE_GETPROFILE reply
        /// carries RI_OK, and fills a new cRI_CGetProfile.
        /// </summary>
        public int GetProfile_ReadData(int ID, ref cRI_CGetProfile data) {
            try {
                int retval;

                retval = RI_GetProfile_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Even a get request writes its buffer first, so ri.dll has the request fields under ID
        /// before MESSAGE_GETPROFILE is posted.
        /// </summary>
        public int GetProfile_WriteData(int ID, cRI_CGetProfile data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_GetProfile_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_GETPROFILE, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// MESSAGE_SETDAYNIGHT replies are passed on with a status and no object, without this read
        /// being called.
        /// </summary>
        public int SetDayNight_ReadData(int ID, ref cRI_CSetDayNight data) {
            try {
                int retval;

                retval = RI_SetDayNight_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_SETDAYNIGHT after the packed day/night setting is stored under ID.
        /// </summary>
        public int SetDayNight_WriteData(int ID, cRI_CSetDayNight data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_SetDayNight_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_SETDAYNIGHT, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called from MessageReceived on a MESSAGE_GETDAYNIGHT reply with RI_OK, and fills a new
        /// cRI_CGetDayNight.
        /// </summary>
        public int GetDayNight_ReadData(int ID, ref cRI_CGetDayNight data) {
            try {
                int retval;

                retval = RI_GetDayNight_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Writes the request buffer and posts MESSAGE_GETDAYNIGHT. The answer comes back under the
        /// same ID.
        /// </summary>
        public int GetDayNight_WriteData(int ID, cRI_CGetDayNight data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_GetDayNight_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_GETDAYNIGHT, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Reached from MessageReceived for MESSAGE_LINKMERCATOR2MAP with status RI_OK, using the
        /// reply's lParam as ID.
        /// </summary>
        public int LinkMercator2Map_ReadData(int ID, ref cRI_CLinkMercator2Map data) {
            try {
                int retval;

                retval = RI_LinkMercator2Map_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_LINKMERCATOR2MAP. A reply with any status other than RI_OK gives the
        /// callback null.
        /// </summary>
        public int LinkMercator2Map_WriteData(int ID, cRI_CLinkMercator2Map data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_LinkMercator2Map_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_LINKMERCATOR2MAP, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Used by the MESSAGE_ADDSTOPPOFFPOINT branch of MessageReceived when the reply reports
        /// RI_OK.
        /// </summary>
        public int AddStopOffPoint_ReadData(int ID, ref cRI_CAddStopOffPoint data) {
            try {
                int retval;

                retval = RI_AddStopOffPoint_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_ADDSTOPPOFFPOINT after ri.dll accepts the stop-off point buffer.
        /// </summary>
        public int AddStopOffPoint_WriteData(int ID, cRI_CAddStopOffPoint data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_AddStopOffPoint_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_ADDSTOPPOFFPOINT, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Used by the MESSAGE_ADDSTOPOFFPOINTFAVORITE branch when the reply reports RI_OK.
        /// </summary>
        public int AddStopOffPoint2FavoriteList_ReadData(int ID, ref cRI_CAddStopOffPoint2FavoriteList data) {
            try {
                int retval;

                retval = RI_AddStopOffPoint2FavoriteList_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_ADDSTOPOFFPOINTFAVORITE, and the same ID keys the later read.
        /// </summary>
        public int AddStopOffPoint2FavoriteList_WriteData(int ID, cRI_CAddStopOffPoint2FavoriteList data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_AddStopOffPoint2FavoriteList_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_ADDSTOPOFFPOINTFAVORITE, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Used by the MESSAGE_ADDSTOPOFFPOINT2PDL branch when the reply reports RI_OK.
        /// </summary>
        public int AddStopOffPoint2PreviousDestinationList_ReadData(int ID, ref cRI_CAddStopOffPoint2PreviousDestinationList data) {
            try {
                int retval;

                retval = RI_AddStopOffPoint2PreviousDestinationList_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_ADDSTOPOFFPOINT2PDL once the buffer is stored under ID.
        /// </summary>
        public int AddStopOffPoint2PreviousDestinationList_WriteData(int ID, cRI_CAddStopOffPoint2PreviousDestinationList data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_AddStopOffPoint2PreviousDestinationList_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_ADDSTOPOFFPOINT2PDL, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Fills a cRI_CGetStopOffPointList from the buffer ri.dll holds for the reply's ID.
        /// </summary>
        public int GetStopOffPointList_ReadData(int ID, ref cRI_CGetStopOffPointList data) {
            try {
                int retval;

                retval = RI_GetStopOffPointList_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Serialize runs for this query too, so whatever fields the request object carries go to
        /// ri.dll with it before MESSAGE_GETSTOPOFFPOINTLIST is posted.
        /// </summary>
        public int GetStopOffPointList_WriteData(int ID, cRI_CGetStopOffPointList data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_GetStopOffPointList_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_GETSTOPOFFPOINTLIST, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Fills a cRI_CGetFavoriteList when a MESSAGE_GETFAVORITELIST reply reports RI_OK.
        /// </summary>
        public int GetFavoriteList_ReadData(int ID, ref cRI_CGetFavoriteList data) {
            try {
                int retval;

                retval = RI_GetFavoriteList_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_GETFAVORITELIST with the ID that comes back in the reply.
        /// </summary>
        public int GetFavoriteList_WriteData(int ID, cRI_CGetFavoriteList data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_GetFavoriteList_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_GETFAVORITELIST, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_GETDESTINATIONLIST reply, even though the method name speaks of the
        /// previous-destination list.
        /// </summary>
        public int GetPreviousDestinationList_ReadData(int ID, ref cRI_CGetPreviousDestinationList data) {
            try {
                int retval;

                retval = RI_GetPreviousDestinationList_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_GETDESTINATIONLIST. Keep this constant in step with the dispatcher branch
        /// that reads a cRI_CGetPreviousDestinationList.
        /// </summary>
        public int GetPreviousDestinationList_WriteData(int ID, cRI_CGetPreviousDestinationList data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_GetPreviousDestinationList_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_GETDESTINATIONLIST, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_DELSTOPOFFPOINTFROMLIST reply with RI_OK.
        /// </summary>
        public int ClearStopOffPoint_ReadData(int ID, ref cRI_CClearStopOffPoint data) {
            try {
                int retval;

                retval = RI_ClearStopOffPoint_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_DELSTOPOFFPOINTFROMLIST, the constant the dispatcher maps back to a
        /// cRI_CClearStopOffPoint.
        /// </summary>
        public int ClearStopOffPoint_WriteData(int ID, cRI_CClearStopOffPoint data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_ClearStopOffPoint_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_DELSTOPOFFPOINTFROMLIST, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_DELFROMFAVORITELIST reply with RI_OK.
        /// </summary>
        public int ClearStopOffPointFromFavoriteList_ReadData(int ID, ref cRI_CClearStopOffPointFromFavoriteList data) {
            try {
                int retval;

                retval = RI_ClearStopOffPointFromFavoriteList_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_DELFROMFAVORITELIST once the removal buffer is stored.
        /// </summary>
        public int ClearStopOffPointFromFavoriteList_WriteData(int ID, cRI_CClearStopOffPointFromFavoriteList data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_ClearStopOffPointFromFavoriteList_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_DELFROMFAVORITELIST, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_DELFROMDESTINATIONLIST reply with RI_OK.
        /// </summary>
        public int ClearStopOffPointFromPreviousDestinationList_ReadData(int ID, ref cRI_CClearStopOffPointFromPreviousDestinationList data) {
            try {
                int retval;

                retval = RI_ClearStopOffPointFromPreviousDestinationList_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_DELFROMDESTINATIONLIST once the removal buffer is stored.
        /// </summary>
        public int ClearStopOffPointFromPreviousDestinationList_WriteData(int ID, cRI_CClearStopOffPointFromPreviousDestinationList data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_ClearStopOffPointFromPreviousDestinationList_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_DELFROMDESTINATIONLIST, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Shared by both ways of asking for the state. Replies to the write below and to
        /// QueryActualApplicationState both end up here.
        /// </summary>
        public int ActualApplicationState_ReadData(int ID, ref cRI_CActualApplicationState data) {
            try {
                int retval;

                retval = RI_ActualApplicationState_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_CURRENTSTATE after storing the request buffer. The query method sends the
        /// same message without this step.
        /// </summary>
        public int ActualApplicationState_WriteData(int ID, cRI_CActualApplicationState data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_ActualApplicationState_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_CURRENTSTATE, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Asks for the application state without writing a request buffer first. The reply is
        /// handled like any other MESSAGE_CURRENTSTATE reply.
        /// </summary>
        public int QueryActualApplicationState(int ID) {
            // PostMessage itself returns 0 or 29, so 30 appears here only if the post throws.
            try {
                return PostMessage(cWndMsgs.MESSAGE_CURRENTSTATE, m_MsgWnd.WndHandle, ID);
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_SYSTEMINFO reply with RI_OK.
        /// </summary>
        public int SystemInfo_ReadData(int ID, ref cRI_CSystemInfo data) {
            try {
                int retval;

                retval = RI_SystemInfo_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_SYSTEMINFO after storing the request buffer under ID.
        /// </summary>
        public int SystemInfo_WriteData(int ID, cRI_CSystemInfo data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_SystemInfo_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_SYSTEMINFO, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_SWITCHMAP reply with RI_OK.
        /// </summary>
        public int SwitchMap_ReadData(int ID, ref cRI_CSwitchMap data) {
            try {
                int retval;

                retval = RI_SwitchMap_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_SWITCHMAP after storing the switch request.
        /// </summary>
        public int SwitchMap_WriteData(int ID, cRI_CSwitchMap data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_SwitchMap_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_SWITCHMAP, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_CHANGEOPTIONS reply with RI_OK.
        /// </summary>
        public int ChangeApplicationOptions_ReadData(int ID, ref cRI_CChangeApplicationOptions data) {
            try {
                int retval;

                retval = RI_ChangeApplicationOptions_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_CHANGEOPTIONS after storing the options buffer.
        /// </summary>
        public int ChangeApplicationOptions_WriteData(int ID, cRI_CChangeApplicationOptions data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_ChangeApplicationOptions_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_CHANGEOPTIONS, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// MESSAGE_STARTGPSRECORD replies carry only a status, so this read is left to callers that
        /// hold the ID.
        /// </summary>
        public int StartGPSRecord_ReadData(int ID, ref cRI_CStartGPSRecord data) {
            try {
                int retval;

                retval = RI_StartGPSRecord_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_STARTGPSRECORD. The matching stop request below is the one whose reply is
        /// read back.
        /// </summary>
        public int StartGPSRecord_WriteData(int ID, cRI_CStartGPSRecord data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_StartGPSRecord_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_STARTGPSRECORD, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// MessageReceived calls this for status 16 as well as RI_OK. It is the only read reached
        /// on a status other than 0 or 19.
        /// </summary>
        public int StopGPSRecord_ReadData(int ID, ref cRI_CStopGPSRecord data) {
            try {
                int retval;

                retval = RI_StopGPSRecord_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_STOPGPSRECORD after storing the stop request under ID.
        /// </summary>
        public int StopGPSRecord_WriteData(int ID, cRI_CStopGPSRecord data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_StopGPSRecord_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_STOPGPSRECORD, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_ROUTEPLANNING reply with RI_OK.
        /// </summary>
        public int RoutePlanning_ReadData(int ID, ref cRI_CRoutePlanning data) {
            try {
                int retval;

                retval = RI_RoutePlanning_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_ROUTEPLANNING once the route request is stored under ID.
        /// </summary>
        public int RoutePlanning_WriteData(int ID, cRI_CRoutePlanning data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_RoutePlanning_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_ROUTEPLANNING, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_INVERSEGEOCODING reply with RI_OK.
        /// </summary>
        public int InverseGeoCoding_ReadData(int ID, ref cRI_CInverseGeoCoding data) {
            try {
                int retval;

                retval = RI_InverseGeoCoding_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_INVERSEGEOCODING once the request is stored.
        /// </summary>
        public int InverseGeoCoding_WriteData(int ID, cRI_CInverseGeoCoding data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_InverseGeoCoding_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_INVERSEGEOCODING, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// When MessageReceived calls this, the object is new, so the bytes packed by Serialize are
        /// whatever its constructor left in the fields.
        /// </summary>
        public int GPSInfo_ReadData(int ID, ref cRI_CGPSInfo data) {
            try {
                int retval;

                // Unlike the other read methods, the GPS info read packs the current fields into
                // the buffer before ri.dll fills it.
                data.Serialize();
                // The array now holds the packed fields, and ri.dll writes its reply into that
                // same array.
                retval = RI_GPSInfo_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                // Deserialize runs only after RI_OK, so on a failed status the object keeps the
                // values that were just serialized.
                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_GPSINFO after storing the GPS info request.
        /// </summary>
        public int GPSInfo_WriteData(int ID, cRI_CGPSInfo data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_GPSInfo_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_GPSINFO, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// MESSAGE_GPSLOG replies reach the callback with a status and no object, and this read is
        /// not part of that path.
        /// </summary>
        public int GPSLog_ReadData(int ID, ref cRI_CGPSLog data) {
            try {
                int retval;

                retval = RI_GPSLog_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_GPSLOG after storing the log request.
        /// </summary>
        public int GPSLog_WriteData(int ID, cRI_CGPSLog data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_GPSLog_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_GPSLOG, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// MESSAGE_REFRESHMAP replies reach the callback with a status and no object, and this read
        /// is not part of that path.
        /// </summary>
        public int RefreshMap_ReadData(int ID, ref cRI_CRefreshMap data) {
            try {
                int retval;

                retval = RI_RefreshMap_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_REFRESHMAP after storing the refresh request.
        /// </summary>
        public int RefreshMap_WriteData(int ID, cRI_CRefreshMap data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_RefreshMap_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_REFRESHMAP, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// The MESSAGE_NAVICONTROLS branch hands on a status and does not call this read.
        /// </summary>
        public int NaviControls_ReadData(int ID, ref cRI_CNaviControls data) {
            try {
                int retval;

                retval = RI_NaviControls_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_NAVICONTROLS after storing the controls request.
        /// </summary>
        public int NaviControls_WriteData(int ID, cRI_CNaviControls data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_NaviControls_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_NAVICONTROLS, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// The MESSAGE_SETMAPCENTER branch hands on a status and does not call this read.
        /// </summary>
        public int SetMapCenter_ReadData(int ID, ref cRI_CSetMapCenter data) {
            try {
                int retval;

                retval = RI_SetMapCenter_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_SETMAPCENTER after storing the centre request.
        /// </summary>
        public int SetMapCenter_WriteData(int ID, cRI_CSetMapCenter data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_SetMapCenter_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_SETMAPCENTER, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// The MESSAGE_VISIBLEMAPRECT branch hands on a status and does not call this read.
        /// </summary>
        public int VisibleMapRect_ReadData(int ID, ref cRI_CVisibleMapRect data) {
            try {
                int retval;

                retval = RI_VisibleMapRect_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_VISIBLEMAPRECT after storing the rectangle request.
        /// </summary>
        public int VisibleMapRect_WriteData(int ID, cRI_CVisibleMapRect data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_VisibleMapRect_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_VISIBLEMAPRECT, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_SHOWMESSAGE reply with RI_OK.
        /// </summary>
        public int ShowMessage_ReadData(int ID, ref cRI_CShowMessage data) {
            try {
                int retval;

                retval = RI_ShowMessage_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_SHOWMESSAGE after storing the message request.
        /// </summary>
        public int ShowMessage_WriteData(int ID, cRI_CShowMessage data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_ShowMessage_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_SHOWMESSAGE, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// The MESSAGE_RIDUMP branch hands on a status and does not call this read.
        /// </summary>
        public int RiDump_ReadData(int ID, ref cRI_CRiDump data) {
            try {
                int retval;

                retval = RI_RiDump_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_RIDUMP after storing the dump request.
        /// </summary>
        public int RiDump_WriteData(int ID, cRI_CRiDump data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_RiDump_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_RIDUMP, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_CREATEBUDDYTRACKING reply with RI_OK.
        /// </summary>
        public int CreateBuddyTracking_ReadData(int ID, ref cRI_CCreateBuddyTracking data) {
            try {
                int retval;

                retval = RI_CreateBuddyTracking_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_CREATEBUDDYTRACKING after storing the creation request.
        /// </summary>
        public int CreateBuddyTracking_WriteData(int ID, cRI_CCreateBuddyTracking data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_CreateBuddyTracking_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_CREATEBUDDYTRACKING, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// The MESSAGE_SETBUDDYPOSITION branch hands on a status and does not call this read.
        /// </summary>
        public int SetBuddyPosition_ReadData(int ID, ref cRI_CSetBuddyPosition data) {
            try {
                int retval;

                retval = RI_SetBuddyPosition_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_SETBUDDYPOSITION after storing the position update.
        /// </summary>
        public int SetBuddyPosition_WriteData(int ID, cRI_CSetBuddyPosition data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_SetBuddyPosition_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_SETBUDDYPOSITION, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// The MESSAGE_DELETEBUDDYTRACKING branch hands on a status and does not call this read.
        /// </summary>
        public int DeleteBuddyTracking_ReadData(int ID, ref cRI_CDeleteBuddyTracking data) {
            try {
                int retval;

                retval = RI_DeleteBuddyTracking_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_DELETEBUDDYTRACKING after storing the delete request.
        /// </summary>
        public int DeleteBuddyTracking_WriteData(int ID, cRI_CDeleteBuddyTracking data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_DeleteBuddyTracking_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_DELETEBUDDYTRACKING, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Called for a MESSAGE_REROUTINGOCCURRED reply with RI_OK.
        /// </summary>
        public int ReRoutingOccurred_ReadData(int ID, ref cRI_CReRoutingOccurred data) {
            try {
                int retval;

                retval = RI_ReRoutingOccurred_ReadData(ID, data.ByteArray);
                if (retval != RI_ERROR.RI_OK) {
                    return retval;
                }

                data.Deserialize();

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

        /// <summary>
        /// Posts MESSAGE_REROUTINGOCCURRED after storing its buffer. As with every write here, 29
        /// means no target window, 30 means an exception, and other non-zero values come from
        /// ri.dll.
        /// </summary>
        public int ReRoutingOccurred_WriteData(int ID, cRI_CReRoutingOccurred data) {
            try {
                int retval;

                data.Serialize();
                retval = RI_ReRoutingOccurred_WriteData(ID, data.ByteArray);
                if (retval == RI_ERROR.RI_OK) {
                    return PostMessage(cWndMsgs.MESSAGE_REROUTINGOCCURRED, m_MsgWnd.WndHandle, ID);
                }

                return retval;
            }
            catch (System.Exception) {
                return 30;
            }
        }

    }
}
