/*
 * Shows a fixed dialog with a progress bar while a caller-supplied delegate runs on a
 * BackgroundWorker. The work starts the first time the form is activated. The delegate sets
 * PercentComplete and StatusDescription, then calls UpdateTaskProgress, which passes both values
 * to the UI thread. When the work finishes, any exception is shown in a message box and the form
 * closes itself.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace BelriBex.Shared.Forms
{

    [ComVisible(false)]
    public delegate bool TaskProcessorDelegate();

    [ComVisible(false)]
    public partial class StatusForm : Form
    {
        public string StatusTitle
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        private TaskProcessorDelegate _taskProcessorDelegate;

        public TaskProcessorDelegate TaskProcessorDelegate
        {
            set
            {
                _taskProcessorDelegate = value;
            }
        }
        

        private string _statusDescription;

        public string StatusDescription
        {
            get
            {
                return _statusDescription;
            }
            set
            {
                _statusDescription = value;
            }
        }

        private int _percentComplete;
        public int PercentComplete
        {
            get
            {
                return _percentComplete;
            }
            set
            {
                _percentComplete = value;
            }
        }

        public StatusForm()
        {
            InitializeComponent();
            lblStatus.Text = string.Empty;
            _tasksCompleted = false;
        }
        
        /// <summary>
        /// Once set, this stays true, so later Activated events do not start the work again.
        /// </summary>
        private bool _tasksCompleted;

        /// <summary>
        /// Call this from the delegate on the worker thread. ProgressChanged then runs on the UI
        /// thread, where the controls can be updated.
        /// </summary>
        public void UpdateTaskProgress()
        {
            bgwStatus.ReportProgress(_percentComplete);
        }

        private void bgwStatus_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The bar keeps its default range of 0 to 100, so PercentComplete must stay within it.
            prgStatus.Value = e.ProgressPercentage;
            // The description is read when the event runs, so it may already be newer than the
            // percentage it is shown with.
            lblStatus.Text = _statusDescription;
        }

        private void bgwStatus_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_taskProcessorDelegate != null)
            {
                _taskProcessorDelegate.Invoke();
            }
        }

        private void StatusForm_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the form regains focus, such as after a message box
            // closes. Both checks keep the work to a single run.
            if (!bgwStatus.IsBusy && !_tasksCompleted)
            {
                Cursor = Cursors.WaitCursor;
                bgwStatus.RunWorkerAsync();
            }
        }

        private void bgwStatus_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _tasksCompleted = true;
            // An exception thrown by the delegate ends up here in e.Error instead of propagating.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, StatusTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Closing raises FormClosed, which restores the default cursor.
            Close();
        }

        private void StatusForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Cursor = Cursors.Default;
        }

    }
}
