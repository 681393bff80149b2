using System.Windows.Forms;

namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// Shown on the first send only: what the add-in does and what comes next.
    /// </summary>
    public partial class frmFirstTime : Form
    {
        public frmFirstTime()
        {
            InitializeComponent();
        }
    }
}
