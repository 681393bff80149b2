using System.Windows.Forms;

namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// Tells the user that a newer add-in is out. OK: get the new version and stop this send;
    /// Cancel: carry on with the installed one.
    /// </summary>
    public partial class frmNewVersion : Form
    {
        public frmNewVersion(CadSystem cadSystem, string installedVersion, string latestVersion)
        {
            InitializeComponent();
            lblMessage.Text = "A new version of the Jalvotia add-in for " + cadSystem.ToString() + " is available.\n\n" +
                "Installed version: " + installedVersion + "\nLatest version: " + latestVersion + "\n\n" +
                "Click OK to stop this send and install the new version, or Cancel to send with the installed one.";
        }
    }
}
