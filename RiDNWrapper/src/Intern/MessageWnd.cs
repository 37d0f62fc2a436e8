using System.Windows.Forms;

namespace RiDNWrapper.Intern {
    /// <summary>
    /// The wrapper's hidden window: the navigation program posts its replies here, and every
    /// message is handed to INaviMessage.MessageReceived.
    /// </summary>
    public class MessageWnd : NativeWindow {
        private INaviMessage m_Navi;

        public MessageWnd(INaviMessage navi) {
            m_Navi = navi;
            CreateParams cp = new CreateParams();
            cp.Caption = "RiDNWrapper";
            CreateHandle(cp);
        }

        public int WndHandle {
            get { return (int)Handle.ToInt64(); }
        }

        protected override void WndProc(ref Message m) {
            NaviMsg msg = new NaviMsg();
            msg.msg = m.Msg;
            msg.wParam = (int)m.WParam.ToInt64();
            msg.lParam = (int)m.LParam.ToInt64();
            m_Navi.MessageReceived(msg);
            base.WndProc(ref m);
        }
    }
}
