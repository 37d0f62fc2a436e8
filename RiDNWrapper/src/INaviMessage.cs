namespace RiDNWrapper {
    /// <summary>
    /// One window message as MessageWnd hands it on.
    /// </summary>
    public class NaviMsg {
        public int msg;
        public int wParam;
        public int lParam;
    }

    /// <summary>
    /// Receiver of the messages that arrive at the wrapper's window.
    /// </summary>
    public interface INaviMessage {
        int MessageReceived(NaviMsg msg);
    }
}
