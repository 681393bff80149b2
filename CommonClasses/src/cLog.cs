/*
 * Appends timestamped, tab-separated lines to text files in a folder the caller names: errors go
 * to one file, with the exception text when one is given, and plain messages go to another.
 */
using System;
using System.IO;

namespace CommonClasses
{
    public class cLog
    {
        static string fileName = "errorlog.txt";
        static string logFileName = "log.txt";
        public static void LogError(string path, string error, Exception ex)
        {
            string output = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss zzz") + "\t" + error;
            if(ex != null)
            {
                output = output + "\t" + ex.ToString();
            }
            // AppendAllText creates the file on first use, but the folder must already exist or
            // the call throws.
            File.AppendAllText(path + @"\" + fileName, output + "\n");
        }

        public static void Log(string path, string log)
        {
            string output = DateTime.Now.ToString("yyyy-MM-dd H:mm:ss zzz") + "\t" + log;
            File.AppendAllText(path + @"\" + logFileName, output + "\n");
        }
    }

}
