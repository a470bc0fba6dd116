/*
 * A modal WinForms dialog that hosts the WPF Payers control in an ElementHost for picking a payer
 * ID. A bottom panel holds the clearinghouse radio buttons and the Add Payer, Save and Cancel
 * buttons. The constructor applies optional skinning, sets the logging files and icons, then
 * builds and wires Payers. The radio buttons and the Payers control keep each other in step:
 * selecting a radio calls payers.ClearinghouseChecked, rbRelay as true and rbCapario as false.
 * Events raised by payers set the radios back, with checkedLocal blocking the echo. The Add Payer
 * button is shown only when payers.HasData and the initializer's CanAdd are both true.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Windows;
using BelriBex.Common;
using XtremeSkinFramework;
using BelriBex.Common.Utilities;
using BelriBex.Common.Logging;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace BelriBex.Shared.Forms
{
    [ComVisible(false)]
    public class PayerIdLookupParent : Form
    {
        /// <summary>
        /// Passed unchanged to the skin framework in OnVisibleChanged. The second is cast to
        /// XTPColorManagerColor for GetColor.
        /// </summary>
        private const int SKIN_CHILDREN = 6;
        private const int COLOR_BTNFACE = 15;
        /// <summary>
        /// The hosted control, used by every handler below. payersClose sets it to null.
        /// </summary>
        private Payers payers;
        /// <summary>
        /// The same button is handed to payers as ParentAddButton, so both this form and the
        /// control can change it.
        /// </summary>
        public Button AddPayer
        {
            get
            {
                return btnAddPayer;
            }
        }


        /// <summary>
        /// While false, the two radio CheckedChanged handlers do nothing. This lets the form set
        /// the radios from code without calling back into payers.
        /// </summary>
        private bool checkedLocal = true;

        private System.ComponentModel.IContainer components = null;

        public PayerIdLookupParent(BelriBex.Common.eServiceType serviceType)
        {
            try
            {
                // The skin framework control is added before InitializeComponent, so it enters
                // Controls ahead of the designer's controls.
                if (Skinnerr.GetSkinner().UseSkinning)
                {
                    Skinnerr.GetSkinner().SkinFramework.BeginInit();
                    this.Controls.Add(Skinnerr.GetSkinner().SkinFramework);
                    Skinnerr.GetSkinner().SkinFramework.EndInit();
                    Skinnerr.GetSkinner().SkinFramework.LoadSkin(Skinnerr.GetSkinner().SkinLocation, Skinnerr.GetSkinner().SkinIni);
                }

                // The designer sets rbRelay.Checked before it attaches the CheckedChanged
                // handlers, so no handler runs here while payers is still null.
                InitializeComponent();

                // set the file locations
                BelriBexLogging.ErrorLogFile = Resource.EligibilityErrorLog;
                BelriBexLogging.MessageLogFile = Resource.EligibilityMessageLog;
                BelriBexLogging.EventLogFile = Resource.EligibilityEventLog;
                BelriBexLogging.ErrorLogViewFile = Resource.EligibilityErrorLogView;
                BelriBexLogging.ErrorLogFileArchive = Resource.EligibiltyErrorLogArchive;

                DisplayUtils du = new DisplayUtils(eBelriBexs.PayerManagement);
                du.IconToSet = Icon;
                du.Version = ApplicationSettings.appSettings().Version;
                bool _success = du.SetBackgroundAndIcons(ApplicationSettings.appSettings().CoreProduct);
                // A failure to set the background or icons is only logged. Construction continues
                // with whatever icon du returns.
                if (!_success) { BelriBexLogging.WriteErrorLogFile(du.Error); }
                Icon = du.IconToSet;

                payers = new Payers();
                payers.ParentAddButton = btnAddPayer;
                // The handlers are subscribed before Initialize, so any of these events raised
                // from then on reach the form.
                payers.CheckCapario += new EventHandler(payers_CheckCapario);
                payers.CheckRelayHealth += new EventHandler(payers_CheckRelayHealth);
                payers.Close += new EventHandler(payersClose);

                payers.Initialize(serviceType);
                if (payers != null)
                {
                    elementHost1.Child = payers;
                    // No data hides and disables Add Payer. With data, CanAdd alone decides
                    // whether it is shown and enabled.
                    if (!payers.HasData)
                    {
                        btnAddPayer.Enabled = false;
                        btnAddPayer.Visible = false;
                    }
                    else
                    {
                        if (BelriBexInitializer.GetInitializer().CanAdd)
                        {
                            btnAddPayer.Enabled = true;
                            btnAddPayer.Visible = true;
                        }
                        else
                        {
                            btnAddPayer.Enabled = false;
                            btnAddPayer.Visible = false;
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
                // do nothing as the Skinnner will give an Argument type exception when trying to 
                // change themes from within the application
            }
            catch (IndexOutOfRangeException)
            {
                // do nothing as the Skinnner can give an IndexOutOfRangeException exception when trying to 
                // change themes from within the application
            }
            catch (System.Reflection.TargetInvocationException)
            {
                // do nothing as the Skinnner can give an TargetInvocationException exception when trying to 
                // change themes from within the application
            }
            catch (System.NullReferenceException)
            {
                // do nothing as the Skinnner can give an NullReferenceException exception when trying to 
                // change themes from within the application
            }
            catch (Exception e)
            {
                // LoadPayerLookup catches the rethrown exception and reports it as a
                // BelriBexError.
                BelriBexLogging.WriteErrorLogFile("Error in PayerIdLookupParent: " + e.Message + e.StackTrace);
                // Any other exception is logged with its stack trace and passed on to the caller.
                throw e;
            }
        }

        /// <summary>
        /// A change made from inside payers. With checkedLocal false, rbRelay_CheckedChanged
        /// returns at once instead of calling payers.ClearinghouseChecked again from inside the
        /// payers event. The flag is restored afterwards so later user clicks are handled.
        /// </summary>
        private void payers_CheckRelayHealth(object sender, EventArgs e)
        {
            checkedLocal = false;
            rbRelay.Checked = true;
            rbCapario.Checked = false;
            checkedLocal = true;
        }

        /// <summary>
        /// Mirror of payers_CheckRelayHealth for rbCapario.
        /// </summary>
        private void payers_CheckCapario(object sender, EventArgs e)
        {
            checkedLocal = false;
            rbCapario.Checked = true;
            rbRelay.Checked = false;
            checkedLocal = true;
        }

        /// <summary>
        /// Raised by payers to close the lookup. It drops the control, removes the skin framework
        /// control when skinning is on, then disposes the form. An ArgumentException is ignored,
        /// and any other exception is logged rather than thrown.
        /// </summary>
        private void payersClose(object sender, EventArgs e)
        {            
            try
            {
                if (payers != null)
                {
                    payers = null;
                }
                if (Skinnerr.GetSkinner().UseSkinning)
                {
                    this.Controls.Remove(Skinnerr.GetSkinner().SkinFramework);
                }
                base.Dispose();
            }
            catch (ArgumentException)
            {
                // do nothing as the Skinnner will give an Argument type exception when trying to 
                // change themes from within the application
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error closing payers lookup: " + ex.Message + ex.StackTrace);
            }
        }        

        /// <summary>
        /// Runs on every visibility change, so the skin calls repeat each time the form becomes
        /// visible.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // The skin is applied only for Welnenix, and only once the form is visible, since it
                // needs the window handle. The product match ignores case.
                if (ApplicationSettings.appSettings().CoreProduct.ToLower() == "welnenix")
                {
                    Skinnerr.GetSkinner().SkinFramework.ApplyWindow(this.Handle.ToInt32());
                    Skinnerr.GetSkinner().SkinFramework.EnableThemeDialogTexture(this.Handle.ToInt32(), SKIN_CHILDREN);
                    this.BackColor = Skinnerr.GetSkinner().SkinFramework.GetColor((XTPColorManagerColor)COLOR_BTNFACE);
                }
            }
        }

        /// <summary>
        /// Passes the current radio to payers, then empties SelectedPayerId, so the event log
        /// records an empty selection and the caller sees no payer chosen.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (rbCapario.Checked)
            {
                payers.ClearinghouseChecked(false);
            }
            else if (rbRelay.Checked)
            {
                payers.ClearinghouseChecked(true);
            }
            BelriBexInitializer.GetInitializer().SelectedPayerId = "";
            if (ApplicationSettings.appSettings().LogEvents) 
            { 
                BelriBexLogging.WriteEventLogFile("Selected PayerId: " + BelriBexInitializer.GetInitializer().SelectedPayerId); 
            }

            Close();
        }

        /// <summary>
        /// Same as Cancel but leaves SelectedPayerId as payers set it. The designer also gives this
        /// button DialogResult.OK.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (rbCapario.Checked)
            {
                payers.ClearinghouseChecked(false);
            }
            else if (rbRelay.Checked)
            {
                payers.ClearinghouseChecked(true);
            }    
            if (ApplicationSettings.appSettings().LogEvents) 
            { 
                BelriBexLogging.WriteEventLogFile("Selected PayerId: " + BelriBexInitializer.GetInitializer().SelectedPayerId); 
            }
            Close();
        }

        /// <summary>
        /// Changes only Enabled. Visibility stays as the other code paths left it.
        /// </summary>
        public void ShowAddButton(bool show)
        {
            btnAddPayer.Enabled = show;
        }

        private void btnAddPayer_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors from the control are shown in a message box and are not passed on.
                payers.ShowAddRow();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// CheckedChanged fires on both radios when the selection switches. The inner Checked test
        /// acts only for the newly checked one. For example, a click on rbRelay while rbCapario was
        /// checked calls ClearinghouseChecked(true) once, and rbCapario's handler does nothing.
        /// With data and CanAdd, grouping disables Add Payer but leaves its visibility unchanged.
        /// </summary>
        private void rbRelay_CheckedChanged(object sender, EventArgs e)
        {
            if (checkedLocal)
            {
                if (rbRelay.Checked)
                {
                    payers.ClearinghouseChecked(true);
                    if (payers.HasData)
                    {
                        if (BelriBexInitializer.GetInitializer().CanAdd)
                        {
                            if (payers.IsGrouping)
                            {
                                btnAddPayer.Enabled = false;
                            }
                            else
                            {
                                btnAddPayer.Enabled = true;
                                btnAddPayer.Visible = true;
                            }
                        }
                        else
                        {
                            btnAddPayer.Enabled = false;
                            btnAddPayer.Visible = false;
                        }
                    }
                    else
                    {
                        btnAddPayer.Enabled = false;
                        btnAddPayer.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of rbRelay_CheckedChanged that calls ClearinghouseChecked(false).
        /// </summary>
        private void rbCapario_CheckedChanged(object sender, EventArgs e)
        {
            if (checkedLocal)
            {
                if (rbCapario.Checked)
                {
                    payers.ClearinghouseChecked(false);
                    if (payers.HasData)
                    {
                        if (BelriBexInitializer.GetInitializer().CanAdd)
                        {
                            if (payers.IsGrouping)
                            {
                                btnAddPayer.Enabled = false;
                            }
                            else
                            {
                                btnAddPayer.Enabled = true;
                                btnAddPayer.Visible = true;
                            }
                        }
                        else
                        {
                            btnAddPayer.Enabled = false;
                            btnAddPayer.Visible = false;
                        }
                    }
                    else
                    {
                        btnAddPayer.Enabled = false;
                        btnAddPayer.Visible = false;
                    }
                }
            }
        }

        private void PayerIdLookupParent_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Context help exists only for Quadero, with Mediwin.chm expected beside the
            // executable. Other products get no help on F1.
            if (ApplicationSettings.appSettings().CoreProduct.ToLower() == "quadero")
            {
                // The help file path is rebuilt from the executable's folder on each F1 press.
                helpProvider1.HelpNamespace = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\" + "Mediwin.chm";
                Help.ShowHelp(this, helpProvider1.HelpNamespace, HelpNavigator.TopicId, "1620");
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on the managed path. base.Dispose runs in every case.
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
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.btnAddPayer = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbCapario = new System.Windows.Forms.RadioButton();
            this.rbRelay = new System.Windows.Forms.RadioButton();
            this.gbClearinghouse = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.gbClearinghouse.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.elementHost1.Location = new System.Drawing.Point(-1, -1);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(693, 436);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // btnAddPayer
            // 
            this.btnAddPayer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddPayer.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddPayer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddPayer.Location = new System.Drawing.Point(306, 14);
            this.btnAddPayer.Name = "btnAddPayer";
            this.btnAddPayer.Size = new System.Drawing.Size(75, 23);
            this.btnAddPayer.TabIndex = 1;
            this.btnAddPayer.Text = "Add Payer";
            this.btnAddPayer.UseVisualStyleBackColor = true;
            this.btnAddPayer.Visible = false;
            this.btnAddPayer.Click += new System.EventHandler(this.btnAddPayer_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.SystemColors.Control;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(517, 14);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(598, 14);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rbCapario
            // 
            this.rbCapario.BackColor = System.Drawing.SystemColors.Control;
            this.rbCapario.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbCapario.Location = new System.Drawing.Point(113, 19);
            this.rbCapario.Name = "rbCapario";
            this.rbCapario.Size = new System.Drawing.Size(61, 17);
            this.rbCapario.TabIndex = 1;
            this.rbCapario.Text = "Capario";
            this.rbCapario.UseVisualStyleBackColor = true;
            this.rbCapario.CheckedChanged += new System.EventHandler(this.rbCapario_CheckedChanged);
            // 
            // rbRelay
            // 
            this.rbRelay.BackColor = System.Drawing.SystemColors.Control;
            this.rbRelay.Checked = true;
            this.rbRelay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.rbRelay.Location = new System.Drawing.Point(6, 19);
            this.rbRelay.Name = "rbRelay";
            this.rbRelay.Size = new System.Drawing.Size(83, 17);
            this.rbRelay.TabIndex = 0;
            this.rbRelay.TabStop = true;
            this.rbRelay.Text = "RelayHealth";
            this.rbRelay.UseVisualStyleBackColor = false;
            this.rbRelay.CheckedChanged += new System.EventHandler(this.rbRelay_CheckedChanged);
            // 
            // gbClearinghouse
            // 
            this.gbClearinghouse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbClearinghouse.Controls.Add(this.rbRelay);
            this.gbClearinghouse.Controls.Add(this.rbCapario);
            this.gbClearinghouse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbClearinghouse.Location = new System.Drawing.Point(13, 3);
            this.gbClearinghouse.Name = "gbClearinghouse";
            this.gbClearinghouse.Size = new System.Drawing.Size(187, 46);
            this.gbClearinghouse.TabIndex = 4;
            this.gbClearinghouse.TabStop = false;
            this.gbClearinghouse.Text = "Clearinghouse";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.gbClearinghouse);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnAddPayer);
            this.panel1.Location = new System.Drawing.Point(-1, 436);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(693, 52);
            this.panel1.TabIndex = 5;
            // 
            // PayerIdLookupParent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(692, 488);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.elementHost1);
            this.Name = "PayerIdLookupParent";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Payer ID Lookup";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PayerIdLookupParent_HelpRequested);
            this.gbClearinghouse.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Designer-created controls, assigned in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private System.Windows.Forms.Button btnAddPayer;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbCapario;
        private System.Windows.Forms.RadioButton rbRelay;
        private System.Windows.Forms.GroupBox gbClearinghouse;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
