using System.Windows.Forms;

namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// The model is already in projects. Yes: update those projects; No: make a new project;
    /// Cancel: stop the send.
    /// </summary>
    public partial class frmProjects : Form
    {
        public frmProjects()
        {
            InitializeComponent();
        }
    }
}
