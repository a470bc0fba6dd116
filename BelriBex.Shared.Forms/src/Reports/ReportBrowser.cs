using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelriBex.Shared.Forms.Reports
{
    /// <summary>
    /// An empty 566 by 482 user control; InitializeComponent adds no child controls and never
    /// assigns components.
    /// </summary>
    public class ReportBrowser : UserControl
    {
        #region Private Attributes

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public ReportBrowser()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Hooked to Load in InitializeComponent but has no body.
        /// </summary>
        private void ReportBrowser_Load(object sender, EventArgs e)
        {

        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null, so only the base class releases resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ReportBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ReportBrowser";
            this.Size = new System.Drawing.Size(566, 482);
            this.Load += new System.EventHandler(this.ReportBrowser_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
