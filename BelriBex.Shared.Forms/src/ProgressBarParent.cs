/*
 * A Windows Forms window whose whole client area is an ElementHost holding a WPF CPProgressBar.
 * The constructor builds the controls and then subscribes to the bar's cancel button. Clicking
 * cancel asks the BackgroundWorker in ParentWorker to stop, if one was assigned, and then closes
 * the window.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Media;

namespace BelriBex.Shared.Forms
{
	/// <summary>
	/// This is essentially just a wrapper 
	/// around the xaml CPProgressBar class.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ProgressBarParent : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Integration.ElementHost elemHost;
		private CPProgressBar progressBar;
		/// <summary>
		/// Worker that the cancel button stops; it stays null until a caller sets ParentWorker, and
		/// then cancel only closes the window.
		/// </summary>
		private System.ComponentModel.BackgroundWorker i;

		public BelriBex.Shared.Forms.CPProgressBar BelriBexProgressBar
		{
			get { return this.progressBar; }
		}

		public System.ComponentModel.BackgroundWorker ParentWorker
		{
			get { return this.i; }
			set { this.i = value; }
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Constructor
		public ProgressBarParent()
		{
			this.InitializeComponent();
			// Must come after InitializeComponent, which is where progressBar is created; before
			// that call the field is null.
			this.progressBar.CancelButtonClick += new System.Windows.RoutedEventHandler(progressBar_CancelButtonClick);
		}
		#endregion Constructor

		private void progressBar_CancelButtonClick(object sender, System.Windows.RoutedEventArgs e)
		{
			if (this.ParentWorker != null) 
			{
				// CancelAsync only sets a request that the worker's own code must poll, and it
				// throws InvalidOperationException unless the worker has
				// WorkerSupportsCancellation set.
				this.ParentWorker.CancelAsync();
			}
			this.Close();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressBarParent));
            this.elemHost = new System.Windows.Forms.Integration.ElementHost();
            this.progressBar = new CPProgressBar();
            this.SuspendLayout();
            // 
            // elemHost
            // 
            this.elemHost.BackColor = System.Drawing.Color.Transparent;
            this.elemHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elemHost.Location = new System.Drawing.Point(0, 0);
            this.elemHost.Name = "elemHost";
            this.elemHost.Size = new System.Drawing.Size(389, 202);
            this.elemHost.TabIndex = 0;
            this.elemHost.Child = this.progressBar;
            // 
            // ProgressBarParent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 202);
            this.Controls.Add(this.elemHost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProgressBarParent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
		#endregion
	}
}
