/*
 * Opens a window titled with the platform's name, filled by a Chromium browser control that starts
 * at the given address, and disposes that control when the window closes.
 */
using System.Windows.Forms;
using UniShareCore;
using Xilium.CefGlue.WindowsForms;

namespace UniShareWindows
{
    public class MainForm : Form
    {
        public MainForm(PlatformType platform, string url)
        {
            Text = platform.ToString();
            var browser = new CefWebBrowser()
            {
                Dock = DockStyle.Fill,
                StartUrl = url,
            };
            Controls.Add(browser);
            FormClosed += delegate
            {
                browser.Dispose();
            };
        }
    }
}
