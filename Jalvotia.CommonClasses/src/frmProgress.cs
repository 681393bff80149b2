using System;
using System.Windows.Forms;

namespace Jalvotia.CommonClasses
{
    /// <summary>
    /// Progress of a send: the total over the top-level components and the current step, each
    /// with its text, and a Cancel button that the traversal polls through IsCancelClicked.
    /// </summary>
    public partial class frmProgress : Form
    {
        private bool cancelClicked = false;

        public frmProgress()
        {
            InitializeComponent();
        }

        public bool IsCancelClicked()
        {
            // The send runs on the UI thread, so the click is only seen once pending messages are
            // handled.
            System.Windows.Forms.Application.DoEvents();
            return cancelClicked;
        }

        public void SetTotalProgress(string text, int progress, int maxProgress)
        {
            SetProgress(lblTotal, pbTotal, text, progress, maxProgress);
        }

        public void SetCurrentProgress(string text, int progress, int maxProgress)
        {
            SetProgress(lblCurrent, pbCurrent, text, progress, maxProgress);
        }

        private void SetProgress(Label label, ProgressBar bar, string text, int progress, int maxProgress)
        {
            label.Text = text;
            bar.Maximum = Math.Max(maxProgress, 0);
            bar.Value = Math.Max(0, Math.Min(progress, bar.Maximum));
            System.Windows.Forms.Application.DoEvents();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            cancelClicked = true;
            btnCancel.Enabled = false;
            lblCurrent.Text = "Cancelling...";
        }
    }
}
