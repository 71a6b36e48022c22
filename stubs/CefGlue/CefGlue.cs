// Stand-in for the Chromium browser engine (CefGlue): the runtime calls do nothing and no
// subprocess is ever started; the browser control shows its start address as text.
using System.Windows.Forms;

namespace Xilium.CefGlue
{
    public enum CefLogSeverity
    {
        Default,
        Disable,
    }

    public abstract class CefApp
    {
    }

    public class CefMainArgs
    {
        public CefMainArgs(string[] args)
        {
        }
    }

    public class CefSettings
    {
        public bool SingleProcess { get; set; }
        public bool MultiThreadedMessageLoop { get; set; }
        public CefLogSeverity LogSeverity { get; set; }
        public string Locale { get; set; }
    }

    public static class CefRuntime
    {
        /// <summary>
        /// Load does nothing in this stub, whereas CefGlue's CefRuntime.Load loads the native CEF
        /// library.
        /// </summary>
        public static void Load()
        {
        }

        public static int ExecuteProcess(CefMainArgs args, CefApp app)
        {
            return -1;
        }

        public static void Initialize(CefMainArgs args, CefSettings settings, CefApp app)
        {
        }

        public static void DoMessageLoopWork()
        {
        }

        public static void Shutdown()
        {
        }
    }
}

namespace Xilium.CefGlue.WindowsForms
{
    public class CefWebBrowser : Control
    {
        public string StartUrl
        {
            get { return Text; }
            set { Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
        }
    }
}
