/*
 * Shows the payers for one service type in an Infragistics grid, lets the user add, edit and
 * delete user-defined payers, and reports the chosen payer through the shared initializer's
 * SelectedPayerId. Initialize must run first: it wires the double-click handler, builds the
 * control and loads the table through ClearinghouseChecked, which also raises CheckCapario or
 * CheckRelayHealth. Edits pass through two grid events in order: EditModeEnded flags system rows
 * and clears duplicate ids, then RecordUpdating cancels or saves the row through the payer object
 * and reloads the table. Double-click and the F2/F3 hotkeys set SelectedPayerId and then raise
 * Close.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Markup;
using Infragistics.Windows.Controls.Events;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.DataPresenter.Events;
using Infragistics.Windows.Editors;

using PayerDataTable = BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsDataTable;
using ApplicationSettings = BelriBex.Common.Utilities.ApplicationSettings;
using Logger = BelriBex.Common.Logging.BelriBexLogging;

using Resource = BelriBex.Common.Resource;
using ServiceType = BelriBex.Common.eServiceType;

namespace BelriBex.Shared.Forms
{
    /// <summary>
    /// Interaction logic for Payers.xaml
    /// </summary>
    [ComVisible(false)]
    public partial class Payers : UserControl
    {
        #region=== PROPERTIES ======

        /// <summary>
        /// Raised by ClearinghouseChecked when the first loaded row has ReceiverID 0; always sent
        /// with a null sender and null arguments.
        /// </summary>
        public event EventHandler CheckCapario;
        /// <summary>
        /// Raised by ClearinghouseChecked when the first loaded row has any ReceiverID other than
        /// 0, with a null sender and null arguments.
        /// </summary>
        public event EventHandler CheckRelayHealth;
        /// <summary>
        /// Raised after SelectedPayerId has been set, from a double-click on a cell or from the
        /// hotkey path, with this control as sender.
        /// </summary>
        public event EventHandler Close;

        #region PROPERTY ServiceType
        /// <summary>
        /// Chosen in Initialize and passed to GetPayersWithDetails on every load and to UpdatePayer
        /// on every save.
        /// </summary>
        public ServiceType ServiceType
        {
            get{ return this._serviceType;}
            set{ this._serviceType = value; }
        }
        #endregion

        #region PROPERTY ParentAddButton
        /// <summary>
        /// Host button that is disabled while the grid is grouped and enabled again when no groups
        /// are left; it may stay null, and each use checks for that.
        /// </summary>
        public System.Windows.Forms.Button ParentAddButton
        {
            get{ return this._parentAddButton;}
            set{ this._parentAddButton = value; }
        }
        #endregion

        #region PROPERTY HasData
        /// <summary>
        /// True only while the most recently loaded table has at least one row; set by
        /// ClearinghouseChecked and Initialize.
        /// </summary>
        public bool HasData
        {
            get{ return this._hasData;}
            set{ this._hasData = value; }
        }
        #endregion

        #region PROPERTY IsGrouping
        /// <summary>
        /// Set on each ClearinghouseChecked call, true when the grid's top-level records are
        /// group-by records rather than data records.
        /// </summary>
        public bool IsGrouping
        {
            get{ return this._isGrouping;}
            set{ this._isGrouping = value; }
        }
        #endregion
        #endregion

        #region ===== VARIABLES ======
        /// <summary>
        /// Table bound to the grid; ClearinghouseChecked replaces it on every reload, and the
        /// duplicate checks and Loaded selection query it with DataTable.Select.
        /// </summary>
        private PayerDataTable payers;
        /// <summary>
        /// PayerId of the record whose cell was last activated with a non-empty value.
        /// </summary>
        private string selectedCellValue = String.Empty;
        /// <summary>
        /// Data-access object used for loading, updating and deleting payers.
        /// </summary>
        private BelriBex.PayerManagement.Payer payer = new BelriBex.PayerManagement.Payer();
        private ServiceType _serviceType;
        private System.Windows.Forms.Button _parentAddButton = null;
        /// <summary>
        /// Handoff flag between EditModeEnded, which sets it for a changed system payer cell, and
        /// RecordUpdating, which consumes and clears it.
        /// </summary>
        private bool editingSystem = false;
        private bool _hasData = false;
        private bool _isGrouping = false;
        /// <summary>
        /// Stays -1 until the first load; ClearinghouseChecked sets it to 3 or 0 from its argument,
        /// then overwrites it with the first loaded row's ReceiverID.
        /// </summary>
        private int receiverID = -1;
        #endregion

        #region === CONSTRUCTORS ======
        public Payers()
        {
        }
        #endregion

        #region === EVENT HANDLERS / METHODS ======

        #region METHOD Initialize
        /// <summary>
        /// Sets the log files, builds the control and loads the payers, then applies grid
        /// permissions only when the loaded table has rows. NullReferenceException and
        /// ArgumentException are swallowed, which leaves the control partly set up. Any other
        /// exception is logged with its message and stack trace and then thrown back to the caller.
        /// </summary>
        public void Initialize(ServiceType serviceType)
        {
            // Every Payers control points the shared logger at the eligibility log files, so the
            // log location does not depend on the service type.
            Logger.ErrorLogFile = Resource.EligibilityErrorLog;
            Logger.MessageLogFile = Resource.EligibilityMessageLog;
            Logger.EventLogFile = Resource.EligibilityEventLog;
            Logger.ErrorLogViewFile = Resource.EligibilityErrorLogView;
            Logger.ErrorLogFileArchive = Resource.EligibiltyErrorLogArchive;

            try
            {
                // The handler is added to this control only, so each Payers control routes its own
                // preview double-clicks to its OnMouseDoubleClick.
                AddHandler(PreviewMouseDoubleClickEvent, new RoutedEventHandler(OnMouseDoubleClick));
                // The handler is added before InitializeComponent, so it is in place by the time
                // the grid exists.
                InitializeComponent();
                ServiceType = serviceType;

                if (ApplicationSettings.appSettings().LogEvents)
                    Logger.WriteEventLogFile("ServiceType: " + ServiceType.ToString());

                // Passing null leaves receiverID as it is and lets GetPayersWithDetails choose
                // without a clearinghouse filter; this fills payers and binds the grid.
                ClearinghouseChecked(null);

                // ClearinghouseChecked has already bound the table; the DataSource is assigned
                // again here before the field settings are applied.
                if (payers != null && payers.Rows.Count > 0)
                {
                    HasData = true;

                    if (dgPayers != null)
                    {
                        dgPayers.DataSource = payers;
                        // IsSystem is read-only in the grid for every user, whatever the edit
                        // permission says.
                        dgPayers.FieldLayouts[0].Fields["IsSystem"].Settings.AllowEdit = false;

                        // AllowEdit follows CanEdit both ways.
                        dgPayers.FieldSettings.AllowEdit = BelriBex.Common.BelriBexInitializer.GetInitializer().CanEdit;

                        // Delete permission comes from the initializer, and RecordsDeleting still
                        // refuses system payers when it is granted.
                        dgPayers.FieldLayoutSettings.AllowDelete = BelriBex.Common.BelriBexInitializer.GetInitializer().CanDelete;

                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            Logger.WriteEventLogFile(String.Format("Can Add:    {0}", BelriBex.Common.BelriBexInitializer.GetInitializer().CanAdd));
                            Logger.WriteEventLogFile(String.Format("Can Edit:   {0}", BelriBex.Common.BelriBexInitializer.GetInitializer().CanEdit));
                            Logger.WriteEventLogFile(String.Format("Can Delete: {0}", BelriBex.Common.BelriBexInitializer.GetInitializer().CanDelete));
                        }

                        // Columns may be fixed to either edge; grouping, filtering and resizing
                        // are switched on for all fields.
                        dgPayers.FieldSettings.AllowFixing = Infragistics.Windows.DataPresenter.AllowFieldFixing.NearOrFar;

                        dgPayers.FieldSettings.AllowGroupBy = true;
                        dgPayers.FieldSettings.AllowRecordFiltering = true;
                        dgPayers.FieldSettings.AllowResize = true;
                    }
                }
                else
                {
                    HasData = false;
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLogFile("Error displaying list of payers: " + ex.Message + ex.StackTrace);
                throw ex;
            }
        }
        #endregion

        #region EVENT dgPayers_FieldLayoutInitialized
        /// <summary>
        /// Hides eight internal key and code columns and sorts by PayerId ascending. If any field
        /// lookup throws, the remaining steps are skipped and the exception is swallowed.
        /// </summary>
        private void dgPayers_FieldLayoutInitialized(object sender, Infragistics.Windows.DataPresenter.Events.FieldLayoutInitializedEventArgs e)
        {
            try
            {
                if (dgPayers.FieldLayouts != null && dgPayers.FieldLayouts.Count > 0)
                {
                    // Only the first field layout is changed, so the hidden columns and sort apply
                    // to the top-level payer records.
                    dgPayers.FieldLayouts[0].Fields["Id"].Visibility = Visibility.Collapsed;
                    dgPayers.FieldLayouts[0].Fields["ReceiverId"].Visibility = Visibility.Collapsed;
                    dgPayers.FieldLayouts[0].Fields["PayerTypeCode"].Visibility = Visibility.Collapsed;
                    dgPayers.FieldLayouts[0].Fields["PayerTypeId"].Visibility = Visibility.Collapsed;
                    dgPayers.FieldLayouts[0].Fields["ReceiverDescription"].Visibility = Visibility.Collapsed;
                    dgPayers.FieldLayouts[0].Fields["ServiceTypeCode"].Visibility = Visibility.Collapsed;
                    dgPayers.FieldLayouts[0].Fields["ServiceTypeDescription"].Visibility = Visibility.Collapsed;
                    dgPayers.FieldLayouts[0].Fields["SubsidiaryId"].Visibility = Visibility.Collapsed;

                    // The sort is added to SortedFields each time a layout is initialized.
                    FieldSortDescription sortDescription = new FieldSortDescription();
                    sortDescription.FieldName = "PayerId";
                    sortDescription.Direction = System.ComponentModel.ListSortDirection.Ascending;
                    dgPayers.FieldLayouts[0].SortedFields.Add(sortDescription);
                }
            }
            catch (ArgumentException)
            {
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region EVENT dgPayers_RecordUpdating
        /// <summary>
        /// Runs when the grid commits a row. It checks that PayerId is non-empty and unique across
        /// the whole table, system rows included, saves through UpdatePayer, then reloads the
        /// table. Cancelling with CancelUpdateDiscardChanges rolls the row back in the grid.
        /// </summary>
        private void dgPayers_RecordUpdating(object sender, Infragistics.Windows.DataPresenter.Events.RecordUpdatingEventArgs e)
        {
            // Set by EditModeEnded when a system payer cell was changed; the commit of that row is
            // cancelled and its changes discarded, so system payers never reach UpdatePayer.
            if (!(editingSystem))
            {
                if (e.Record != null
                    && e.Record.Cells.Count > 0)
                {
                    try
                    {
                        if (e.Record.RecordType == RecordType.DataRecord)
                        {
                            // A null PayerId skips every branch, so the grid commits the row
                            // without saving it through the payer object.
                            if (e.Record.Cells["PayerId"].Value != null)
                            {
                                if (e.Record.Cells["PayerId"].Value.ToString().Length > 0)
                                {
                                    string payerID = e.Record.Cells["PayerId"].Value.ToString();
                                    // Single quotes are doubled so the value fits a
                                    // DataTable.Select literal; for example PayerId O'Neil becomes
                                    // the filter PayerId = 'O''Neil'.
                                    DataRow[] dataRows = payers.Select("PayerId = '" + payerID.Replace("'", "''") + "'");
                                    // Any other row in the table that already has this PayerId
                                    // cancels the update; the row being saved is not counted.
                                    if (dataRows != null && dataRows.Any(r => r != ((DataRowView)e.Record.DataItem).Row))
                                    {
                                        MessageBox.Show("There is already a payer named: " + payerID + ". Duplicate payerId's are not allowed.", "Error",
                                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error, System.Windows.MessageBoxResult.OK);
                                        e.Action = RecordUpdatingAction.CancelUpdateDiscardChanges;
                                    }
                                    else
                                    {
                                        // A new row has a DBNull Id, and -1 is passed to
                                        // UpdatePayer in its place.
                                        if (e.Record.Cells["Id"] != null)
                                        {
                                            if (e.Record.Cells["Id"].Value.GetType() == typeof(DBNull))
                                            {
                                                e.Record.Cells["Id"].Value = -1;
                                            }
                                        }

                                        if (ApplicationSettings.appSettings().LogEvents)
                                            Logger.WriteEventLogFile("Adding or Updating payer: " + e.Record.Cells["PayerId"].Value.ToString());

                                        // The row is saved under the current service type and
                                        // receiverID, and the saved PayerId becomes the selected
                                        // payer.
                                        payer.UpdatePayer(e.Record, ServiceType, receiverID);
                                        BelriBex.Common.BelriBexInitializer.GetInitializer().SelectedPayerId = e.Record.Cells["PayerId"].Value.ToString();

                                        // Reloads the table for the clearinghouse just saved to:
                                        // receiverID 3 reloads with true, and every other value
                                        // reloads with false.
                                        ClearinghouseChecked(receiverID == 3 ? true : false);
                                    }
                                }
                                else
                                {
                                    // An empty PayerId is always cancelled, but the message
                                    // appears only when Description has text; a blank add row is
                                    // dropped without a message.
                                    if (e.Record.Cells["Description"].Value.ToString().Length > 0)
                                    {
                                        MessageBox.Show("Payer cannot be empty.", "Error",
                                        System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error, System.Windows.MessageBoxResult.OK);
                                    }
                                    e.Action = RecordUpdatingAction.CancelUpdateDiscardChanges;
                                }
                            }
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (IndexOutOfRangeException)
                    {
                    }
                    catch (Exception ex)
                    {
                        // Setting DataSource to null and back makes the grid rebuild its records
                        // from the payers table after the failure is shown.
                        MessageBox.Show("Error : " + ex.Message, "Error",
                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                        dgPayers.DataSource = null;
                        dgPayers.DataSource = payers;
                    }
                }
            }
            else
            {
                e.Action = RecordUpdatingAction.CancelUpdateDiscardChanges;
                editingSystem = false;
            }
        }
        #endregion

        #region EVENT OnMouseDoubleClick
        /// <summary>
        /// Preview double-click handler added in Initialize: a double-click anywhere inside a grid
        /// cell selects that row's payer and raises Close.
        /// </summary>
        private void OnMouseDoubleClick(object sender, RoutedEventArgs e)
        {//Let subscribers know we need to launch a payer
            try
            {
                DependencyObject originalSource = e.OriginalSource as DependencyObject;
                if (originalSource != null)
                {
                    // Walks up from the clicked element to its cell; clicks on headers or empty
                    // space have no cell ancestor and do nothing.
                    CellValuePresenter cellPresenter =
                        Infragistics.Windows.Utilities.GetAncestorFromType(originalSource, typeof(CellValuePresenter), true) as CellValuePresenter;
                    if (cellPresenter != null)
                    {
                        // Each record's DataItem is a DataRowView over a typed payer row, so the
                        // cast gives the PayerId to publish.
                        DataRowView rowView = (DataRowView)cellPresenter.Record.DataItem;
                        BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsRow row = (BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsRow)rowView.Row;
                        BelriBex.Common.BelriBexInitializer.GetInitializer().SelectedPayerId = row.PayerId;
                        // Any exception, including one from a Close with no subscribers, is
                        // swallowed.
                        Close(this, e);
                    }
                }
            }
            catch(ArgumentException)
            {
            }
            catch(Exception)
            {
            }
        }
        #endregion

        #region EVENT UserControl_Loaded
        /// <summary>
        /// Runs after load: if a payer is already selected, its first matching row is made active,
        /// selected and scrolled into view.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //highlight the current payer for user convenience
            if (BelriBex.Common.BelriBexInitializer.GetInitializer().SelectedPayerId != null
                && BelriBex.Common.BelriBexInitializer.GetInitializer().SelectedPayerId.Length > 0)
            {
                if (ApplicationSettings.appSettings().LogEvents)
                    Logger.WriteEventLogFile("SelectedPayer given: " + BelriBex.Common.BelriBexInitializer.GetInitializer().SelectedPayerId);

                // Same quote doubling as in RecordUpdating; the lookup reads payers, which
                // Initialize must have loaded first.
                string filter = "payerId = '" + BelriBex.Common.BelriBexInitializer.GetInitializer().SelectedPayerId.Replace("'", "''") + "'";

                DataRow[] foundRows = payers.Select(filter);
                if ((from row in foundRows select row).Count() > 0)
                {
                    // Only the first match is used when several rows share the PayerId.
                    dgPayers.ActiveRecord = dgPayers.GetRecordFromDataItem(foundRows[0], false);
                    dgPayers.BringRecordIntoView(dgPayers.ActiveRecord);
                    dgPayers.ActiveRecord.IsSelected = true;
                    dgPayers.ActiveRecord.IsActive = true;
                    // Executes the grid's RecordPageBelow command once the row has been selected.
                    dgPayers.ExecuteCommand(DataPresenterCommands.RecordPageBelow);
                }
            }
        }
        #endregion

        #region EVENT dgPayers_EditModeEnded
        /// <summary>
        /// Runs when a cell leaves edit mode with a changed value. A changed system row sets
        /// editingSystem so that RecordUpdating discards the commit. A changed Payer column on a
        /// user row is cleared when another user-defined row has the same PayerId. Every exception
        /// is swallowed.
        /// </summary>
        private void dgPayers_EditModeEnded(object sender, Infragistics.Windows.DataPresenter.Events.EditModeEndedEventArgs e)
        {
            try
            {
                if (e.Cell.IsDataChanged)
                {
                    if (e.Cell.Record != null)
                    {
                        if (e.Cell.Record.RecordType == RecordType.DataRecord)
                        {
                            DataRowView rowView = (DataRowView)e.Cell.Record.DataItem;
                            BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsRow row = (BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsRow)rowView.Row;
                            if (row != null)
                            {
                                try
                                {
                                    // A DBNull IsSystem, such as on a new row, throws
                                    // StrongTypingException from the typed row; the catch below
                                    // then runs the duplicate check whatever field was edited.
                                    if (row.IsSystem)
                                    {
                                        if (e.Cell.IsDataChanged)
                                        {
                                            MessageBox.Show("System Defined Payers cannot be edited.", "Error",
                                                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.OK);
                                        }
                                        // RecordUpdating cancels this row's commit and clears the
                                        // flag.
                                        editingSystem = true;
                                    }
                                    else
                                    {
                                        // Matched on the visible column label, not the field name.
                                        if (e.Cell.Field.Label.ToString() == "Payer")
                                        {
                                            // System rows are left out here, so a clash with a
                                            // system payer is caught only by RecordUpdating's
                                            // check over the whole table.
                                            string filter = "payerId = '" + row.PayerId.Replace("'", "''") + "' AND IsSystem = FALSE";
                                            DataRow[] dataRows = payers.Select(filter);
                                            // The edited row itself is not counted.
                                            if (dataRows != null && dataRows.Any(r => r != row))
                                            {
                                                MessageBox.Show("User defined payers must have unique payer ids.", "Warning",
                                                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information, System.Windows.MessageBoxResult.OK);
                                                // The cleared id then reaches RecordUpdating as an
                                                // empty PayerId, and the commit is cancelled there.
                                                e.Cell.Value = "";
                                            }
                                        }
                                    }
                                }
                                catch (System.Data.StrongTypingException)
                                {
                                    // Same duplicate check as the Payer-column branch, reached
                                    // when IsSystem is DBNull.
                                    string filter = "payerId = '" + row.PayerId.Replace("'", "''") + "' AND IsSystem = FALSE";
                                    DataRow[] dataRows = payers.Select(filter);
                                    if (dataRows != null && dataRows.Any(r => r != row))
                                    {
                                        MessageBox.Show("User defined payers must have unique payer ids.", "Warning",
                                            System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information, System.Windows.MessageBoxResult.OK);
                                        e.Cell.Value = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (System.Data.StrongTypingException)
            {
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region EVENT dgPayers_CellActivated
        /// <summary>
        /// Publishes the activated record's PayerId as the selected payer, but only when the
        /// activated cell itself has a non-empty value; the DataContext is reset to payers each
        /// time.
        /// </summary>
        private void dgPayers_CellActivated(object sender, Infragistics.Windows.DataPresenter.Events.CellActivatedEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    // The test reads the activated cell's own value, while the stored value is
                    // always taken from that record's PayerId cell.
                    if (e.Cell != null && e.Cell.Value != null && e.Cell.Value.ToString().Length > 0)
                    {
                        selectedCellValue = e.Cell.Record.Cells["PayerId"].Value.ToString();
                        BelriBex.Common.BelriBexInitializer.GetInitializer().SelectedPayerId = selectedCellValue;
                    }
                }
                // Runs even when the event arguments are null.
                dgPayers.DataContext = payers;
            }
            catch (ArgumentException)
            {
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region EVENT dgPayers_RecordDeleting
        /// <summary>
        /// Cancels the whole deletion when any selected record is a system payer; otherwise each
        /// record is passed to DeletePayer before the grid removes it. Other failures are logged
        /// and shown, and the grid deletion is not cancelled.
        /// </summary>
        private void dgPayers_RecordsDeleting(object sender, Infragistics.Windows.DataPresenter.Events.RecordsDeletingEventArgs e)
        {
            try 
            {
                if(e.Records != null && e.Records.Count > 0)
                {
                    // Each selected record is read through the row it shows, so a sorted grid finds
                    // the right rows; a system payer among them comes first and cancels the whole
                    // deletion.
                    BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsRow row = e.Records
                        .Select(record => (BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsRow)((DataRowView)record.DataItem).Row)
                        .OrderByDescending(r => r.IsSystem).First();

                    if(row != null)
                    {
                        if (row.IsSystem)
                        {
                            MessageBox.Show("System Defined Payers cannot be deleted.", "Error",
                                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning, System.Windows.MessageBoxResult.OK);
                            e.Cancel = true;
                        }
                        else
                        {
                            // DeletePayer gets the grid records in selection order, one call each.
                            foreach (DataRecord record in e.Records)
                                payer.DeletePayer(record);
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            catch (Exception ex)
            {
                Logger.WriteErrorLogFile("Error deleting records: " + ex.Message + ex.StackTrace);
                MessageBox.Show(ex.Message, "Error",
                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
        }
        #endregion

        #region EVENT dgPayers_RecordFilterDropDownPopulating
        /// <summary>
        /// Removes the (Custom) entries from the filter drop-down of string columns, so only the
        /// fixed choices remain.
        /// </summary>
        private void dgPayers_RecordFilterDropDownPopulating(
            object sender,
            Infragistics.Windows.DataPresenter.Events.RecordFilterDropDownPopulatingEventArgs e)
        {
            //Remove (Custom) filter selections
            if (e.Field.EditAsTypeResolved == typeof(string))
            {
                // The loop runs backwards so that RemoveAt does not shift entries still to be
                // checked; for example with 5 entries, removing index 3 leaves indexes 0 to 2
                // unchanged.
                for (int i = e.DropDownItems.Count - 1; 0 <= i; i--)
                {
                    if (((ComboBoxDataItem)e.DropDownItems[i]).DisplayText.StartsWith("(Custom)"))
                    {
                        e.DropDownItems.RemoveAt(i);
                    }
                }
            }
        }
        #endregion

        #region EVENT ShowAddRow
        /// <summary>
        /// Toggles the add row: an add record already open turns AllowAddNew off, otherwise
        /// AllowAddNew is turned on and the add record is activated, selected, expanded and enabled
        /// for typing.
        /// </summary>
        public void ShowAddRow()
        {
            // Each part is checked in turn, so the first branch needs a record manager and an
            // expanded add record.
            if (this.dgPayers.RecordManager != null
                && this.dgPayers.RecordManager.CurrentAddRecord != null
                && this.dgPayers.RecordManager.CurrentAddRecord.IsExpanded)
            {
                dgPayers.FieldLayoutSettings.AllowAddNew = false;
            }
            else
            {
                // The add record is used right after AllowAddNew is turned on.
                dgPayers.FieldLayoutSettings.AllowAddNew = true;

                this.dgPayers.RecordManager.CurrentAddRecord.IsActive = true;
                this.dgPayers.RecordManager.CurrentAddRecord.IsSelected = true;
                this.dgPayers.RecordManager.CurrentAddRecord.IsExpanded = true;
                this.dgPayers.RecordManager.CurrentAddRecord.IsEnabled = true;
            }
        }
        #endregion

        #region EVENT dgPayers_Grouped
        /// <summary>
        /// Keeps the host's add button in step with grouping: adding from the host is disabled
        /// while any group exists.
        /// </summary>
        private void dgPayers_Grouped(object sender, Infragistics.Windows.DataPresenter.Events.GroupedEventArgs e)
        {
            if (e.Groups.Count() > 0)
            {
                if (ParentAddButton != null)
                {
                    ParentAddButton.Enabled = false;
                }
            }
            else
            {
                if (ParentAddButton != null)
                {
                    // With no groups left the add button is enabled again.
                    ParentAddButton.Enabled = true;
                }
            }
        }
        #endregion

        #region FUNCTION ClearinghouseChecked
        /// <summary>
        /// Loads payers for the service type and rebinds the grid. Passing true or false also sets
        /// receiverID to 3 or 0 beforehand, and null leaves it as it is. After a non-empty load,
        /// receiverID comes from the first row and picks the event to raise. An empty or null
        /// result unbinds the grid and leaves receiverID as set before the load.
        /// </summary>
        public void ClearinghouseChecked(bool? isRelayHealth)
        {
            // The grouping state is read before the reload, from the records currently bound.
            if (dgPayers.Records is Infragistics.Windows.DataPresenter.GroupByRecordCollection)
                IsGrouping = true;
            else
                IsGrouping = false;

            if (isRelayHealth.HasValue)
            {
                if (isRelayHealth.Value)
                    receiverID = 3;
                else
                    receiverID = 0;
            }

            // The argument is passed through unchanged, so null requests payers for the service
            // type without choosing a clearinghouse.
            payers = payer.GetPayersWithDetails(ServiceType, isRelayHealth);

            if (payers != null)
            {
                if (payers.Rows.Count > 0)
                {
                    HasData = true;
                    // Only the first row's ReceiverID is read; for example a first row with
                    // ReceiverID 3 sets receiverID to 3 and raises CheckRelayHealth.
                    receiverID = int.Parse(payers.Rows[0]["ReceiverID"].ToString());
                    dgPayers.DataSource = payers;

                    // Exactly one of the two events is raised per non-empty load: 0 means
                    // CheckCapario, and every other value means CheckRelayHealth.
                    if (receiverID == 0)
                        CheckCapario(null, null);
                    else
                        CheckRelayHealth(null, null);
                }
                else
                {
                    // An empty table unbinds the grid, so an empty table is never bound.
                    dgPayers.DataSource = null;
                    HasData = false;
                }
            }
            else
            {
                dgPayers.DataSource = null;
                HasData = false;
            }
        }
        #endregion

        /// <summary>
        /// Hotkey handler: under the matching CoreProduct, F2 or F3 publishes the active cell's
        /// payer and raises Close.
        /// </summary>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // The handler is wired to PreviewKeyDown only, so one key press calls SaveAndClose
            // once.
            if ( e != null )
            {
                if ( e.IsDown )
                {
                    if ( e.Key == Key.F2 )
                    {
                        // The hotkey depends on the host product: F2 selects under Welnenix and F3
                        // under Quadero. Any other CoreProduct value ignores both keys, and a
                        // null CoreProduct throws on ToLower.
                        if (ApplicationSettings.appSettings().CoreProduct.ToLower() == "welnenix")
                        {
                            SaveAndClose();
                        }
                    }
                    // F3 is checked separately, so F2 and F3 are each tested on every key press.
                    if (e.Key == Key.F3)
                    {
                        if (ApplicationSettings.appSettings().CoreProduct.ToLower() == "quadero")
                        {
                            SaveAndClose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Publishes the payer of the active cell's record and raises Close; with no active cell,
        /// record or data item nothing happens.
        /// </summary>
        private void SaveAndClose()
        {
            try
            {
                // The selection follows the active cell, so a selected record without an active
                // cell is ignored.
                if (dgPayers.ActiveCell != null)
                {
                    if (dgPayers.ActiveCell.Record != null)
                    {
                        if (dgPayers.ActiveCell.Record.DataItem != null)
                        {
                            DataRowView rowView = (DataRowView)dgPayers.ActiveCell.Record.DataItem;
                            BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsRow row = (BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsRow)rowView.Row;
                            BelriBex.Common.BelriBexInitializer.GetInitializer().SelectedPayerId = row.PayerId;

                            if (ApplicationSettings.appSettings().LogEvents)
                                Logger.WriteEventLogFile("Selected PayerID from hotkey: " + BelriBex.Common.BelriBexInitializer.GetInitializer().SelectedPayerId);

                            // Close is raised with null arguments here, unlike the double-click
                            // path, which passes its routed event arguments.
                            Close(this, null);
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Only this fixed message is written; the exception details are not logged.
                Logger.WriteErrorLogFile("Error saving payer from hotkey press in Payers.xaml.cs.");
            }
        }
        #endregion
    }
}
