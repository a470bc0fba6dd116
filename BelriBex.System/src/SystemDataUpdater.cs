/*
 * Pulls reference data from a web service and writes it into the local database through
 * SystemDataAccess, once for each data name the instance has been told to refresh. A caller first
 * runs LoadUpdateDataList, which fills the shared _requiredData list from the application ID,
 * version and component, and then UpdateSystemData, which walks that list and sends each name to
 * its own Perform method. Those methods share _lastDataUpdate, _dataVersion and _dataAccess, which
 * UpdateSystemData sets just before each call, and they report failure through UpdateErrorMessage
 * rather than by throwing. The Pomis update runs inside a modal StatusForm, and UpdateStatus feeds
 * its progress.
 */
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using BelriBex.Common;
using BelriBex.Shared.DataAccess;
using BelriBex.Shared.Forms;
using BelriBex.Shared.Web;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using BelriBex.System.Initializers;

namespace BelriBex.System
{
    public class SystemDataUpdater
    {
        /// <summary>
        /// Data format requested for Pomis updates; it is set to 1 or 2 from _dbVersion each time
        /// that entry is processed, and fixed at 2 for payer and template entries.
        /// </summary>
        private int _dataVersion;
        /// <summary>
        /// Schema version of the local database, passed to every write; the parameterless
        /// constructor uses 1.
        /// </summary>
        private int _dbVersion;
        /// <summary>
        /// Data names to refresh, in order; the list is empty until LoadUpdateDataList runs, so
        /// UpdateSystemData does nothing before then.
        /// </summary>
        private List<string> _requiredData;
        private SystemComponentType _systemComponent;
        private string _updateErrorMessage;
        /// <summary>
        /// Last-update point for the entry being processed, held as text and passed unchanged to
        /// that entry's web task.
        /// </summary>
        private string _lastDataUpdate;
        private SystemDataAccess _dataAccess;
        /// <summary>
        /// Non-null only while the Pomis status dialog is open; UpdateStatus checks it to decide
        /// whether progress can be shown.
        /// </summary>
        private StatusForm _statusForm;


        public SystemComponentType SystemComponent
        {
            get { return _systemComponent; }
            set { _systemComponent = value; }
        }
        public string UpdateErrorMessage
        {
            get { return _updateErrorMessage; }
            set { _updateErrorMessage = value; }
        }

        protected string SystemComponentName
        {
            get { return _systemComponent.ToString(); }
        }

        private BackgroundWorker workerBack;

        public BackgroundWorker Worker
        {
            get { return workerBack; }
            set { workerBack = value; }
        }

        /// <summary>
        /// Defaults to no component and database version 1, which makes Pomis requests ask for data
        /// version 1.
        /// </summary>
        public SystemDataUpdater() : this(SystemComponentType.NoComponent, 1)
        { }

        public SystemDataUpdater(SystemComponentType systemComponent, int dbVersion)
        {
            _dataVersion = 0;
            _dbVersion = dbVersion;
            _systemComponent = systemComponent;
            _updateErrorMessage = string.Empty;
            _requiredData = new List<string>();
        }

        public void UpdateSystemData()
        {
            string dataName = string.Empty;

            if (_requiredData != null && _requiredData.Count > 0)
            {
                dataName = _requiredData[0];
            }

            try
            {
                SystemInitializerFactory initializerFactory = new SystemInitializerFactory();

                _dataAccess = new SystemDataAccess(initializerFactory.CreateDataAccessInitializer(BelriBexInitializer.GetInitializer()));
                // Every update reports its progress here; without a status dialog it goes nowhere.
                _dataAccess.UpdateStatusDelegate = UpdateStatus;
                // Placeholders only: the Pomis branch overwrites both through out parameters
                // before reading them, and the other branches never read them.
                int delayInMinutes = 720;
                DateTime lastUpdateDate = new DateTime();

                if (_requiredData.Count > 0)
                {
                    foreach (string updateDataName in _requiredData)
                    {
                        dataName = updateDataName;
                        switch (dataName)
                        {

                            case "BelriBexPomis":
                                {
                                    // Example: a database at version 3 or later asks the service
                                    // for data version 2, while the default version 1 asks for
                                    // version 1.
                                    if (_dbVersion >= 3)
                                    {
                                        // BelriBexPomis Version For Claim 3
                                        _dataVersion = 2;
                                    }
                                    else
                                    {
                                        _dataVersion = 1;
                                    }

                                    _dataAccess.GetLastDataUpdateConfiguration(dataName, out lastUpdateDate, out delayInMinutes);
                                    // Empty shared tables force an update by backdating the last
                                    // update to 1900, far past any configured delay.
                                    if (!_dataAccess.VerifySharedTablesHaveData())
                                    {
                                        lastUpdateDate = new DateTime(1900, 1, 1);
                                    }
                                    if (IsTimeToPerformDataUpdate(lastUpdateDate, delayInMinutes))
                                    {
                                        // Recorded only when an update is due; the Pomis task
                                        // passes this date to the service.
                                        _lastDataUpdate = lastUpdateDate.ToShortDateString();
                                        if (PerformBelriBexPomisDataUpdatesWithStatusForm())
                                        {
                                            // The timestamp is saved only when the task reports
                                            // success, so a failed or empty run is retried next
                                            // time; Pomis stores date and time, while the other
                                            // entries store only today's date.
                                            _dataAccess.UpdateLastDataUpdate(dataName, string.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now));
                                        }
                                    }
                                    else
                                    {
                                        if (ApplicationSettings.appSettings().LogEvents)
                                        {
                                            BelriBexLogging.WriteEventLogFile(string.Format("Updates are not necessary at this time."));
                                        }
                                    }
                                }
                                break;
                            case "BelriBexPayers":
                                {
                                    // Version 2 stays the same for Claim 3, so no check is required.
                                    _dataVersion = 2;
                                    // Payers and templates have no delay check and are fetched on
                                    // every run.
                                    _lastDataUpdate = _dataAccess.GetLastDataUpdate(dataName).ToString();
                                    if (PerformBelriBexPayerUpdates())
                                    {
                                        _dataAccess.UpdateLastDataUpdate(dataName, DateTime.Today.ToShortDateString());
                                    }
                                }
                                break;
                            case "BelriBexEDIPayerTemplates":
                                {
                                    // Version 2 stays the same for Claim 3, so no check is required.
                                    _dataVersion = 2;
                                    _lastDataUpdate = _dataAccess.GetLastDataUpdate(dataName).ToString();
                                    if (PerformBelriBexEDIPayerTemplateUpdates())
                                    {
                                        _dataAccess.UpdateLastDataUpdate(dataName, DateTime.Today.ToShortDateString());
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception that escapes a branch lands here and ends the loop, so later
                // entries in the list are skipped for this call; the message replaces any earlier
                // one.
                _updateErrorMessage = "Error Connecting to www.updates.example, failed to get updates from METRO webservice.";
            }
        }

        /// <summary>
        /// An update is due only when strictly more minutes than the delay have passed. With a
        /// 720-minute delay, a last update 10 hours ago (600 minutes) is not due, one 13 hours ago
        /// (780) is, and exactly 12 hours is not. A future date gives a negative span and is never
        /// due.
        /// </summary>
        private bool IsTimeToPerformDataUpdate(DateTime lastUpdateDate, int dataUpdateDelayInMinutes)
        {
            bool isTimeToUpdateData = false;
            TimeSpan rawUpdateDiff = DateTime.Now - lastUpdateDate;

            if (rawUpdateDiff.TotalMinutes > dataUpdateDelayInMinutes)
            {
                isTimeToUpdateData = true;
            }

            return isTimeToUpdateData;
        }

        /// <summary>
        /// Rebuilds the list from scratch, so calling it twice leaves no duplicates; every key,
        /// listed or not, currently yields the single entry BelriBexPomis, and payer or template
        /// entries are not added here.
        /// </summary>
        public void LoadUpdateDataList()
        {
            string[] updateCodes;
            // The key is upper-cased, so application ID, version and component name match
            // regardless of case.
            switch (string.Format("{0}|{1}|{2}", BelriBexInitializer.GetInitializer().ApplicationID, BelriBexInitializer.GetInitializer().ApplicationVersion, SystemComponentName).ToUpper())
            {
                case "QUADERO|V14|BELRIBEXFRAMEWORK":
                case "QUADERO|V14SP1|BELRIBEXFRAMEWORK":
                case "WELNENIX|2008|BELRIBEXFRAMEWORK":
                case "WELNENIX|2009|BELRIBEXFRAMEWORK":
                case "WELNENIX|2010|BELRIBEXFRAMEWORK":
                case "WELNENIX|2011|BELRIBEXFRAMEWORK":
                case "WELNENIX|2013|BELRIBEXFRAMEWORK":
                case "QUADERO|V15|BELRIBEXFRAMEWORK":
                case "QUADERO|V16|BELRIBEXFRAMEWORK":
                case "QUADERO|V17|BELRIBEXFRAMEWORK":
                case "QUADERO|V18|BELRIBEXFRAMEWORK":
                    // For BelriBexStandardRelease Version 1.16 or higher
                    updateCodes = new string[] { "BelriBexPomis" };
                    break;
                default:
                    updateCodes = new string[] { "BelriBexPomis" };
                    break;

            }

            _requiredData.Clear();
            for (int i = 0; i < updateCodes.Length; i++)
            {
                string updateData = updateCodes[i];
                _requiredData.Add(updateData);
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Adding data to be updated: " + updateData);
                }
            }
        }

        /// <summary>
        /// Lists the pending data names, for example a header, a dashed line and then BelriBexPomis
        /// on its own line; the header uses \n while each name ends with Environment.NewLine.
        /// </summary>
        public override string ToString()
        {
            string output = "No Data Updates";

            if (_requiredData.Count > 0)
            {
                StringBuilder builder = new StringBuilder();

                builder.Append("Data Updates: \n--------------\n");

                foreach (string element in _requiredData)
                {
                    builder.AppendLine(element);
                }

                output = builder.ToString();
            }

            return output;
        }

        /// <summary>
        /// Returns true only when the service returned a data set that was then written. Exceptions
        /// from the fetch or the write are caught, recorded in UpdateErrorMessage and turned into
        /// false, so UpdateSystemData goes on to the next entry.
        /// </summary>
        protected bool PerformBelriBexPayerUpdates()
        {
            bool result = false;

            try
            {
                DataSet returnSet = null;

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Updating Payers Only from METRO.");
                }

                returnSet = WebTasks.GetPayerUpdates(_lastDataUpdate);
                // When the service returns nothing, nothing is written and the update does not
                // count as done.
                if (returnSet != null)
                {
                    _dataAccess.UpdatePayerManagementDataSet(returnSet, _dbVersion);
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile(string.Format("Payer Update complete."));
                }

                result = returnSet != null;
                return result;
            }
            catch (Exception ex)
            {
                _updateErrorMessage = "Error performing BelriBex Payer Updates: Failure retrieving data from METRO: " + ex.Message;
                result = false;
                return result;
            }
        }

        /// <summary>
        /// Mirrors the payer update with the template fetch and write; success still means only
        /// that a data set came back and was written without an exception.
        /// </summary>
        protected bool PerformBelriBexEDIPayerTemplateUpdates()
        {
            bool result = false;

            try
            {
                DataSet returnSet = null;

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Updating EDI Payer Templates only from METRO.");
                }

                returnSet = WebTasks.GetEDIPayerTemplateUpdates(_lastDataUpdate);
                // As with payers, a null result skips the write and returns false.
                if (returnSet != null)
                {
                    _dataAccess.UpdateAllEDIPayerTemplateData(returnSet, _dbVersion);
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile(string.Format("EDI Payer Template update complete."));
                }

                result = returnSet != null;
                return result;
            }
            catch (Exception ex)
            {
                _updateErrorMessage = "Error performing BelriBex EDIPayerTemplate Updates: Failure retrieving data from METRO: " + ex.Message;
                result = false;
                return result;
            }
        }

        /// <summary>
        /// Builds a modal StatusForm and hands it the Pomis update as its task; ShowDialog blocks
        /// until the form closes.
        /// </summary>
        protected bool PerformBelriBexPomisDataUpdatesWithStatusForm()
        {
            bool updated = false;
            try
            {
                _statusForm = new StatusForm();
                _statusForm.StatusTitle = string.Format("{0} System Data Update", BelriBexInitializer.GetInitializer().ApplicationID);
                // The anonymous method writes the captured local, so its result is visible here
                // after the dialog closes; if the form never invokes the task, false is returned.
                _statusForm.TaskProcessorDelegate = delegate { return updated = PerformBelriBexPomisDataUpdates(); };

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Beginning update from METRO.");
                }

                _statusForm.ShowDialog();

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Update complete.");
                }
            }
            finally
            {
                // Clearing the field afterwards turns later UpdateStatus calls into no-ops; there
                // is no catch, so an exception from the form reaches the handler in
                // UpdateSystemData.
                _statusForm = null;
            }
            // The result of the dialog's task; a failure inside it is also reported through
            // UpdateErrorMessage.
            return updated;
        }

        /// <summary>
        /// Progress callback given to SystemDataAccess and used by the Pomis task; the percent is
        /// forwarded unchanged to the form, and calls made outside the dialog are dropped.
        /// </summary>
        protected void UpdateStatus(string status, int percent)
        {
            if (_statusForm != null)
            {
                _statusForm.StatusDescription = status;
                _statusForm.PercentComplete = percent;
                _statusForm.UpdateTaskProgress();
            }
        }

        /// <summary>
        /// Fetches Pomis data with the scope argument All, _lastDataUpdate and _dataVersion, then
        /// writes it for _dbVersion.
        /// </summary>
        protected bool PerformBelriBexPomisDataUpdates()
        {
            bool result = false;
            try
            {
                int rowCount = 0;

                DataSet returnSet = null;

                UpdateStatus("Retrieving System Data...", 0);
                returnSet = WebTasks.GetBelriBexDataUpdates("BelriBexPomis", "All", _lastDataUpdate, _dataVersion);
                if (returnSet != null)
                {
                    // The bar shows 19 before the write and the data access layer is given 20 as
                    // its PercentComplete, so the retrieve step covers 0 to 19.
                    _dataAccess.UpdateStatusDelegate = UpdateStatus;
                    _dataAccess.PercentComplete = 20;
                    UpdateStatus("Updating System Data...", 19);
                    rowCount = _dataAccess.UpdateBelriBexData(returnSet, _dbVersion);
                }
                // 100 is reported even when the service returned no data set, but only data
                // counts as an update.
                UpdateStatus("System Data Update Complete", 100);
                result = returnSet != null;
                return result;
            }
            catch (Exception ex)
            {
                // Errors are caught inside the task itself, so none reaches the status form; the
                // caller sees false plus this message.
                _updateErrorMessage = "Error performing BelriBex Pomis Data Update: Failure retrieving data from METRO: " + ex.Message;
                result = false;
                return result;
            }
        }
    }
}
