/*
 * The PC variant keeps all its pages open at once as tabs, instead of opening one page per menu
 * entry. The wrapper is built and registered before the loop, so each page's Init receives a ready
 * wrapper. RIDataArrived then hands every reply to both pages in array order, which means each
 * page also sees replies to the other page's requests.
 */
using System;
using System.Windows.Forms;
using RiDNWrapper;
using RiTest;

namespace RiTestPC
{
    /// <summary>
    /// Main form of the PC test program: one wrapper, with this form as its callback, and the
    /// tab pages, each initialised with the wrapper and handed every reply.
    /// </summary>
    public class frmMain : Form, IRICallback
    {
        private cRI m_RI;
        private TabControl tabControl;
        private ITabPage[] m_Pages = { new ctlTabPageThree(), new ctlTabPageSix() };

        public frmMain()
        {
            SuspendLayout();
            // These titles are matched to m_Pages by index. Adding a page needs a title in the
            // same position here, or titles[i] runs out of range.
            string[] titles = { "ProgramFlow 2", "Delete Points" };
            m_RI = new cRI();
            m_RI.Init(this);
            tabControl = new TabControl();
            tabControl.Dock = DockStyle.Fill;
            for (int i = 0; i < m_Pages.Length; i++)
            {
                TabPage tab = new TabPage(titles[i]);
                tab.Controls.Add((Control)m_Pages[i]);
                tabControl.TabPages.Add(tab);
                m_Pages[i].Init(m_RI);
            }
            Controls.Add(tabControl);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(401, 404);
            Text = "RI-Test PC";
            ResumeLayout(false);
        }

        public void RIDataArrived(int RIMessage, object data, int ReturnValue)
        {
            foreach (ITabPage page in m_Pages)
            {
                page.RIDataArrived(RIMessage, data, ReturnValue);
            }
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
