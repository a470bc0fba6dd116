/*
 * Loads the types into the list through ReportManager and shows the selected one in the fields.
 * Save and Delete hand the work to LocalReportType, whose returned text is empty on success or an
 * error to show. Each success sets _changed and reloads the list, which also clears the fields. A
 * failure leaves the list and the entered values as they were. _changed then decides what
 * ShowDialog returns, however the dialog is closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelriBex.Shared.Forms.Reports
{
    /// <summary>
    /// The Custom Report Types dialog of the Report Viewer: the practice's own report types, each
    /// a rule on the report file name (starts with, contains or ends with a text) that gives the
    /// report its type code. ShowDialog returns OK once a type was saved or deleted.
    /// </summary>
    public class ReportTypes : Form
    {
        private const string CLEARINGHOUSE = "RelayHealth";

        private readonly ReportManager _reportManager;
        /// <summary>
        /// Becomes true after the first successful save or delete and stays true until the dialog
        /// closes.
        /// </summary>
        private bool _changed;

        private ListBox lstTypes;
        private TextBox txtCode;
        private TextBox txtDescription;
        private ComboBox cboRule;
        private TextBox txtRuleText;
        private CheckBox chkOverride;
        private Button btnNew;
        private Button btnSave;
        private Button btnDelete;
        private Button btnClose;

        public ReportTypes(ReportManager reportManager)
        {
            _reportManager = reportManager;
            InitializeComponent();
            LoadTypes();
        }

        /// <summary>
        /// Reads the types again from the database and clears the fields for a new one.
        /// </summary>
        private void LoadTypes()
        {
            _reportManager.ClearLocalReportTypes();
            lstTypes.Items.Clear();
            foreach (LocalReportType type in _reportManager.GetLocalReportTypes())
            {
                lstTypes.Items.Add(type);
            }
            ShowType(null);
        }

        private void ShowType(LocalReportType type)
        {
            txtCode.Text = type == null ? string.Empty : type.Code;
            txtDescription.Text = type == null ? string.Empty : type.Description;
            // RuleNumber 1, 2 and 3 are the rule list's items in order.
            cboRule.SelectedIndex = type == null ? 0 : Math.Max(type.RuleNumber - 1, 0);
            txtRuleText.Text = type == null ? string.Empty : type.RuleText;
            chkOverride.Checked = type != null && type.Override;
            // Only a listed type can be deleted, so Delete is off while the fields hold a new one.
            btnDelete.Enabled = type != null;
        }

        private void lstTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowType(lstTypes.SelectedItem as LocalReportType);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            lstTypes.ClearSelected();
            // ClearSelected raises no SelectedIndexChanged when nothing was selected, so the
            // fields are cleared here as well.
            ShowType(null);
        }

        /// <summary>
        /// Saves the selected type, or a new one (ID 0) when none is selected.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // With a selection the listed object itself is edited; with none a new object is made.
            LocalReportType type = lstTypes.SelectedItem as LocalReportType ?? new LocalReportType(_reportManager);
            type.Code = txtCode.Text.Trim();
            type.Description = txtDescription.Text.Trim();
            type.ClearingHouse = CLEARINGHOUSE;
            // Index 0, 1 and 2 of the rule list store RuleNumber 1, 2 and 3, the reverse of
            // ShowType.
            type.RuleNumber = cboRule.SelectedIndex + 1;
            type.RuleText = txtRuleText.Text;
            type.Override = chkOverride.Checked;

            // Save runs only when Validate returned an empty text; either text then goes to
            // Finish.
            string error = type.Validate();
            if (error == string.Empty)
            {
                error = type.Save();
            }
            Finish(error);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            LocalReportType type = lstTypes.SelectedItem as LocalReportType;
            if (type != null)
            {
                Finish(type.Delete());
            }
        }

        private void Finish(string error)
        {
            // An error keeps the fields as entered so they can be corrected, and _changed is left
            // as it was.
            if (error != string.Empty)
            {
                MessageBox.Show(this, error, "Custom Report Types", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _changed = true;
            LoadTypes();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = _changed ? DialogResult.OK : DialogResult.Cancel;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_changed)
            {
                // Closing by the window's close box would otherwise report Cancel and hide a
                // change already made.
                DialogResult = DialogResult.OK;
            }
            base.OnFormClosing(e);
        }

        private void InitializeComponent()
        {
            lstTypes = new ListBox();
            txtCode = new TextBox();
            txtDescription = new TextBox();
            cboRule = new ComboBox();
            txtRuleText = new TextBox();
            chkOverride = new CheckBox();
            btnNew = new Button();
            btnSave = new Button();
            btnDelete = new Button();
            btnClose = new Button();
            SuspendLayout();

            lstTypes.Name = "lstTypes";
            lstTypes.SetBounds(12, 12, 200, 212);
            lstTypes.SelectedIndexChanged += new EventHandler(lstTypes_SelectedIndexChanged);

            AddField("Code:", txtCode, 12);
            txtCode.Name = "txtCode";
            txtCode.MaxLength = 10;
            AddField("Description:", txtDescription, 42);
            txtDescription.Name = "txtDescription";
            txtDescription.MaxLength = 100;
            AddField("File name:", cboRule, 72);
            cboRule.Name = "cboRule";
            cboRule.DropDownStyle = ComboBoxStyle.DropDownList;
            cboRule.Items.AddRange(new object[] { "Starts with", "Contains", "Ends with" });
            AddField("Text:", txtRuleText, 102);
            txtRuleText.Name = "txtRuleText";
            txtRuleText.MaxLength = 50;

            chkOverride.Name = "chkOverride";
            chkOverride.Text = "Override the clearinghouse's type";
            chkOverride.SetBounds(310, 132, 220, 20);

            AddButton(btnNew, "btnNew", "New", 228, new EventHandler(btnNew_Click));
            AddButton(btnSave, "btnSave", "Save", 310, new EventHandler(btnSave_Click));
            AddButton(btnDelete, "btnDelete", "Delete", 392, new EventHandler(btnDelete_Click));
            AddButton(btnClose, "btnClose", "Close", 474, new EventHandler(btnClose_Click));

            Controls.Add(lstTypes);
            Controls.Add(chkOverride);
            AcceptButton = btnSave;
            CancelButton = btnClose;
            ClientSize = new Size(562, 236);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ReportTypes";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Custom Report Types";
            ResumeLayout(false);
        }

        private void AddField(string label, Control field, int top)
        {
            Label caption = new Label();
            caption.Text = label;
            // Captions sit at x 228 and fields at x 310, 240 wide; top + 3 lines the caption up
            // with its field's text, and rows are 30 apart.
            caption.SetBounds(228, top + 3, 80, 20);
            field.SetBounds(310, top, 240, 20);
            Controls.Add(caption);
            Controls.Add(field);
        }

        private void AddButton(Button button, string name, string text, int left, EventHandler click)
        {
            button.Name = name;
            button.Text = text;
            button.SetBounds(left, 196, 76, 28);
            button.Click += click;
            Controls.Add(button);
        }
    }
}
