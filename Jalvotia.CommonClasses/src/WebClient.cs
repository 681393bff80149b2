/*
 * Opens server pages in the default browser and tries to bring the started process to the front.
 * GetBaseUrl maps a server type to a root address; the two-argument GotoUrl, GotoEditor and
 * GotoDashboard append a path, or a page with a project id query, to that root and pass it to
 * Process.Start. The new process's main window handle then goes to the user32 SetForegroundWindow
 * call.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Jalvotia.CommonClasses
{
    public class WebClient
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Any enum value not listed falls back to the same address as LOCAL.
        /// </summary>
        public static string GetBaseUrl(Server.ServerTypeEnum serverType)
        {
            switch (serverType)
            {
                case (Server.ServerTypeEnum.LOCAL):
                    return "http://localhost:63341/jalvotia.com";
                case (Server.ServerTypeEnum.BETA):
                    return "https://app.beta.jalvotia.com";
                case (Server.ServerTypeEnum.DEVELOPMENT):
                    return "https://app.dev.jalvotia.com";
                case (Server.ServerTypeEnum.PRODUCTION):
                    return "https://app.jalvotia.com";
                default:
                    return "http://localhost:63341/jalvotia.com";
            }
        }

        /// <summary>
        /// Takes a complete URL; no base address is added.
        /// </summary>
        public static void GotoUrl(string url)
        {
            Process p = Process.Start(url);
            if (p != null)
                SetForegroundWindow(p.MainWindowHandle);
        }

        public static void GotoUrl(Server.ServerTypeEnum serverType, string url)
        {
            // The slash is inserted here, so url should not begin with one: PRODUCTION with
            // "auth/login" gives the production root followed by "/auth/login".
            var p = Process.Start(GetBaseUrl(serverType) + "/" + url);
            if (p != null)
                SetForegroundWindow(p.MainWindowHandle);
        }

        public static void GotoEditor(Server.ServerTypeEnum serverType, string projectId)
        {
            var p = Process.Start(new ProcessStartInfo
            {
                FileName = GetBaseUrl(serverType) + "/designer.html?projectid=" + projectId,
                UseShellExecute = true
            });
            // With UseShellExecute, Process.Start returns null when no new process is started, for
            // example when an open browser takes the URL; the resulting exception is ignored.
            try
            {
                SetForegroundWindow(p.MainWindowHandle);
            }
            catch
            {
                // ignored
            }
        }

        public static void GotoDashboard(Server.ServerTypeEnum serverType, string projectId)
        {
            var p = Process.Start(new ProcessStartInfo
            {
                FileName = GetBaseUrl(serverType) + "/dashboard.html?projectid=" + projectId,
                UseShellExecute = true 
            });
            try
            {
                // Same null case as in GotoEditor, caught and ignored.
                SetForegroundWindow(p.MainWindowHandle);
            }
            catch
            {
                // ignored
            }
        }
    }
}
