using System;
using Jalvotia;
using Jalvotia.CommonClasses;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swpublished;

namespace SendToJalvotia
{
    /// <summary>
    /// Does the host's part: starts the SolidWorks stand-in, opens the model file named on the
    /// command line, loads the add-in, runs its "Send to Jalvotia" command and unloads it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: SendToJalvotia.exe MODEL_FILE");
                return 2;
            }
            // The add-in asks the maker's site for its latest version; here the server replacement
            // answers.
            APICalls.GetSolidWorksVersion = "http://localhost:8080/plugins/jalvotia-solidWorks-addin.txt";

            SldWorks app = new SldWorks();
            int errors = 0, warnings = 0;
            if (app.OpenDoc6(args[0], 0, 0, "", ref errors, ref warnings) == null)
            {
                Console.WriteLine("Cannot open " + args[0]);
                return 1;
            }
            ISwAddin addin = new SwAddin();
            addin.ConnectToSW(app, 1);
            app.RunMenuItem("Send to Jalvotia");
            addin.DisconnectFromSW();
            return 0;
        }
    }
}
