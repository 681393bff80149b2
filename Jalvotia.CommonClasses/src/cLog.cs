/*
 * Appends timestamped, tab-separated lines to one of two fixed files in a folder the caller
 * supplies. It keeps separate general and error logs.
 */
using System;

namespace Jalvotia.CommonClasses
{
    public class cLog
    {
        static string errorLogFileName = "errorlog.txt";
        static string logFileName = "log.txt";

        public static void LogError(string path, string error, Exception ex)
        {
            var s = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss zzz") + "\t" + error;
            if (ex != null)
                s += "\t" + ex.ToString();
            System.IO.File.AppendAllText(path + @"\" + errorLogFileName, s + "\n");
        }
        public static void Log(string path, string log)
        {

            var s = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss zzz") + "\t" + log;
            System.IO.File.AppendAllText(path + @"\" + logFileName, s + "\n");
        }
    }
}
