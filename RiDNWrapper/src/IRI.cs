/*
 * Declares the request surface that the test pages call. Init hands over the IRICallback that
 * receives replies, and each *_WriteData method takes a request number and a cRI_C* data object
 * for one remote interface request. The test pages treat the int that a call returns as a status
 * to check at once. They read the result of a request only in IRICallback.RIDataArrived, under the
 * matching cWndMsgs message.
 */
namespace RiDNWrapper {
    /// <summary>
    /// The requests that the test programs send through the wrapper; cRI implements it.
    /// </summary>
    public interface IRI {
        void Init(IRICallback cb);
        int GetTNS();
        int GetDLLVersion();
        int PostMessage(int MSG, int LPARAM);
        /// <summary>
        /// The caller chooses ID. The test pages pass a counter that starts at 1 and print it next
        /// to the call, and the reply object carries an m_ID that they print with the result.
        /// </summary>
        int SearchAddress_WriteData(int ID, cRI_CSearchAddress data);
        int LinkMercator2Map_WriteData(int ID, cRI_CLinkMercator2Map data);
        int AddStopOffPoint_WriteData(int ID, cRI_CAddStopOffPoint data);
        int AddStopOffPoint2FavoriteList_WriteData(int ID, cRI_CAddStopOffPoint2FavoriteList data);
        int AddStopOffPoint2PreviousDestinationList_WriteData(int ID, cRI_CAddStopOffPoint2PreviousDestinationList data);
        /// <summary>
        /// The list requests return one entry per call, so reading a whole list means repeating the
        /// call with m_index set to each position in turn, using m_listcount from a reply as the
        /// bound.
        /// </summary>
        int GetStopOffPointList_WriteData(int ID, cRI_CGetStopOffPointList data);
        int GetFavoriteList_WriteData(int ID, cRI_CGetFavoriteList data);
        int GetPreviousDestinationList_WriteData(int ID, cRI_CGetPreviousDestinationList data);
        int ClearStopOffPoint_WriteData(int ID, cRI_CClearStopOffPoint data);
        int ClearStopOffPointFromFavoriteList_WriteData(int ID, cRI_CClearStopOffPointFromFavoriteList data);
        int ClearStopOffPointFromPreviousDestinationList_WriteData(int ID, cRI_CClearStopOffPointFromPreviousDestinationList data);
        int ShowMessage_WriteData(int ID, cRI_CShowMessage data);
        int SwitchMap_WriteData(int ID, cRI_CSwitchMap data);
        int ChangeApplicationOptions_WriteData(int ID, cRI_CChangeApplicationOptions data);
        int StartGPSRecord_WriteData(int ID, cRI_CStartGPSRecord data);
        int RoutePlanning_WriteData(int ID, cRI_CRoutePlanning data);
        int InverseGeoCoding_WriteData(int ID, cRI_CInverseGeoCoding data);
        int GPSLog_WriteData(int ID, cRI_CGPSLog data);
        int RefreshMap_WriteData(int ID, cRI_CRefreshMap data);
        int NaviControls_WriteData(int ID, cRI_CNaviControls data);
        int SetMapCenter_WriteData(int ID, cRI_CSetMapCenter data);
        int VisibleMapRect_WriteData(int ID, cRI_CVisibleMapRect data);
        int RiDump_WriteData(int ID, cRI_CRiDump data);
        int SetProfile_WriteData(int ID, cRI_CSetProfile data);
        int GetProfile_WriteData(int ID, cRI_CGetProfile data);
        int SetDayNight_WriteData(int ID, cRI_CSetDayNight data);
        int GetDayNight_WriteData(int ID, cRI_CGetDayNight data);
        int StartNavigationOverBCR_WriteData(int ID, cRI_CStartNavigationOverBCR data);
        int CreateBuddyTracking_WriteData(int ID, cRI_CCreateBuddyTracking data);
        int SetBuddyPosition_WriteData(int ID, cRI_CSetBuddyPosition data);
        int DeleteBuddyTracking_WriteData(int ID, cRI_CDeleteBuddyTracking data);
    }
}
