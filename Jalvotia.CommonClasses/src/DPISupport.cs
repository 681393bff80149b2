/*
 * Prepares a Windows Forms process for display. On Windows with a major OS version of 6 or higher
 * it declares the process DPI-aware through user32, then it turns on visual styles, so it belongs
 * before any form is created.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jalvotia.CommonClasses
{
    public class DpiSupport
    {
        [DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        public static void EnableDpiSupport()
        {
            if (Environment.OSVersion.Version.Major >= 6)
                SetProcessDPIAware();
            System.Windows.Forms.Application.EnableVisualStyles();
        }
    }
}
