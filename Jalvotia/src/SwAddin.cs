using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swpublished;

namespace Jalvotia
{
    /// <summary>
    /// The class SolidWorks loads: it adds the "Send to Jalvotia" command, which sends the active
    /// part or assembly, and signs out of Jalvotia when unloaded.
    /// </summary>
    public class SwAddin : ISwAddin
    {
        private ISldWorks swApp;

        public bool ConnectToSW(object ThisSW, int Cookie)
        {
            swApp = (ISldWorks)ThisSW;
            swApp.AddMenuItem("Send to Jalvotia", this, "SendToJalvotia");
            return true;
        }

        public bool DisconnectFromSW()
        {
            swFunctions.Logout();
            return true;
        }

        public void SendToJalvotia()
        {
            swFunctions.TraverseActive(swApp);
        }
    }
}
