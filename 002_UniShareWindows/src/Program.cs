/*
 * Boots embedded Chromium through CefGlue, then runs MainForm with a platform type and start URL
 * from the command line, shutting CEF down when the form closes.
 */
using System;
using System.Windows.Forms;
using UniShareCore;
using Xilium;
using Xilium.CefGlue;

namespace UniShareWindows
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            CefRuntime.Load();

            var mainArgs = new CefMainArgs(new string[] { });
            // CEF relaunches this executable for its helper processes; -1 marks the main browser
            // process, and any other value means a subprocess that has finished.
            var exitCode = CefRuntime.ExecuteProcess(mainArgs, null);

            if (exitCode != -1)
            {
                return;
            }

            var settings = new CefSettings()
            {
                SingleProcess = false,
                MultiThreadedMessageLoop = true,
                LogSeverity = CefLogSeverity.Disable,
                Locale = "zh-CN",
            };
            CefRuntime.Initialize(mainArgs, settings, null);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // MultiThreadedMessageLoop is set to true above, so CEF pumps messages on its own
            // thread and this Idle hook is not attached.
            if (!settings.MultiThreadedMessageLoop)
            {
                Application.Idle += delegate
                {
                    CefRuntime.DoMessageLoopWork();
                };
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            String url = "http://launch-page.example";
            PlatformType pf = PlatformType.Sell;
            if (args.Length > 1)
            {
                pf = (PlatformType)Convert.ToInt32(args[0]);
                url = args[1];
            }
            Application.Run(new MainForm(pf, url));
            // Run blocks until MainForm closes, so CEF shuts down only after the UI is gone.
            CefRuntime.Shutdown();
        }
    }
}
