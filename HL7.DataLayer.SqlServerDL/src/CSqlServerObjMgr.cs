using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Specialized;
using BelriBex.Common;
using BelriBex.Common.Utilities;
using BelriBex.Common.Logging;
using System.Collections.Generic;
using BelriBex.Common.DataSets.SharedDb;
using System.Linq;
// Dataset Namespaces
using SDB = BelriBex.Common.DataSets.SharedDb;
using BelriBex.Common.DataSets;

namespace HL7.DataLayer.SqlServerDL
{
    /// <summary>
    /// Summary description for CSqlServer.
    /// </summary>
    public partial class CSqlServer : System.ComponentModel.Component
        , IHL7Data, IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting
        , IHL7PostBack, IHL7SyncLibraries
    {
        private System.Data.SqlClient.SqlConnection sqlPracticeConnection;
        private System.Data.SqlClient.SqlConnection sqlSharedConnection;
        private System.Data.SqlClient.SqlCommand sqlSelectMessageDataByID;
        private System.Data.SqlClient.SqlCommand sqlInsertMessageDataByID;
        private System.Data.SqlClient.SqlCommand sqlUpdateMessageDataByID;
        private System.Data.SqlClient.SqlCommand sqlDeleteMessageDataByID;
        private System.Data.SqlClient.SqlDataAdapter daMessages;
        #region SQL Update Statements
        private System.Data.SqlClient.SqlCommand sqlSelectMessagesByStatusIgnoreDirection;
        private System.Data.SqlClient.SqlCommand sqlInsertMessages;
        private System.Data.SqlClient.SqlCommand sqlUpdateMessages;
        private System.Data.SqlClient.SqlCommand sqlDeleteMessage;
        private System.Data.SqlClient.SqlDataAdapter daTrigger;
        private System.Data.SqlClient.SqlCommand sqlSelectTrigger;
        private System.Data.SqlClient.SqlCommand sqlInsertTrigger;
        private System.Data.SqlClient.SqlCommand sqlUpdateTrigger;
        private System.Data.SqlClient.SqlCommand sqlDeleteTrigger;
        private System.Data.SqlClient.SqlDataAdapter daTriggerByID;
        private System.Data.SqlClient.SqlCommand sqlSelectTriggerByID;
        private System.Data.SqlClient.SqlCommand sqlInsertTriggerByID;
        private System.Data.SqlClient.SqlCommand sqlUpdateTriggerByID;
        private System.Data.SqlClient.SqlCommand sqlDeleteTriggerByID;
        private System.Data.SqlClient.SqlDataAdapter daMessageDataByID;
        private System.Data.SqlClient.SqlDataAdapter daMessageData;
        private System.Data.SqlClient.SqlCommand sqlSelectMessageData;
        private System.Data.SqlClient.SqlCommand sqlInsertMessageData;
        private System.Data.SqlClient.SqlCommand sqlUpdateMessageData;
        private System.Data.SqlClient.SqlCommand sqlDeleteMessageData;
        private System.Data.SqlClient.SqlDataAdapter daMessagesByID;
        private System.Data.SqlClient.SqlCommand sqlSelectMessagesByID;
        private System.Data.SqlClient.SqlCommand sqlInsertMessagesByID;
        private System.Data.SqlClient.SqlCommand sqlUpdateMessagesByID;
        private System.Data.SqlClient.SqlCommand sqlDeleteMessagesByID;
        private System.Data.SqlClient.SqlDataAdapter daMessagesByTriggerID;
        private System.Data.SqlClient.SqlCommand sqlSelectMessagesByTriggerID;
        private System.Data.SqlClient.SqlCommand sqlDeleteMessagesByTriggerID;
        #endregion

        #region Int Trigger Object related Sql object
        /// <summary>
        /// Added for having Int Object functionality
        /// </summary>
        private System.Data.SqlClient.SqlCommand sqlSelectTriggerByIntID;
        private System.Data.SqlClient.SqlCommand sqlInsertTriggerByIntID;
        private System.Data.SqlClient.SqlCommand sqlUpdateTriggerByIntID;
        private System.Data.SqlClient.SqlCommand sqlDeleteTriggerByIntID;
        private System.Data.SqlClient.SqlDataAdapter daTriggerByIntID;
        private System.Data.SqlClient.SqlCommand sqlSelectMessageByTriggerIntID;
        private System.Data.SqlClient.SqlDataAdapter daMessageByTriggerIntID;
        private System.Data.SqlClient.SqlCommand sqlSelectMessageDataByTriggerIntID;
        private System.Data.SqlClient.SqlDataAdapter daMessageDataByTriggerIntID;
        #endregion   

        /// <summary>
        /// Select TriggerID from trigger for the
        /// </summary>
        private System.Data.SqlClient.SqlCommand sqlSelectMessageDataByTriggerID;
        private System.Data.SqlClient.SqlDataAdapter daMessageDataByTriggerID;
        /// <summary>
        /// Select TriggerID not by text id from logged in ID.
        /// </summary>
        private System.Data.SqlClient.SqlCommand sqlSelectTriggerNOTByID;
        /// <summary>
        /// DataAdapter selecting data from logged in ID
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter daTriggerNOTByID;
        #region Pre 2009 Sql DataAdapters
        /// <summary>
        /// Pre 2009 data adapter for triggerbyid.
        /// Executes using Database version 5.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter daTriggerByIdPre2009;
        private System.Data.SqlClient.SqlCommand sqlDeleteTriggerByIdPre2009;
        private System.Data.SqlClient.SqlCommand sqlInsertTriggerByIdPre2009;
        private System.Data.SqlClient.SqlCommand sqlSelectTriggerByIdPre2009;
        private System.Data.SqlClient.SqlCommand sqlUpdateTriggerByIdPre2009;

        /// <summary>
        /// Pre 2009 Data adapter for TriggerTable
        /// Executed using Database version 5.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter daTriggerPre2009;
        private System.Data.SqlClient.SqlCommand sqlDeleteTriggerPre2009;
        private System.Data.SqlClient.SqlCommand sqlInsertTriggerPre2009;
        private System.Data.SqlClient.SqlCommand sqlSelectTriggerPre2009;
        private System.Data.SqlClient.SqlCommand sqlUpdateTriggerPre2009;

        #endregion
        #region Connection Udpates

        /// <summary>
        /// Gets and sets the Connection Type from the Notifier 
        /// </summary>
        /// <value>The type of the connection.</value>
        public eTargetSystem ConnectionType
        {
            get;
            // GetAllProviders maps provider codes only when this is PVision.
            set;
        }

        /// <summary>
        /// This property will hold and publish the total connections in the Practice in which the connector has been deployed.
        /// This property will be published to notifier to create the event log .
        /// </summary>
        public int ConnectionsInPractice
        {
            get;
            set;

        }

        /// <summary>
        /// Increments and DEcrements the connection count in the given practice.
        /// If incremented need to determine where the connection is coming from
        /// because the same connection may have the back interface enabled and might
        /// be causing a false double count
        /// The status may also be "disabled" when removing a connection.
        /// </summary>
        public int CurrentConnectionCount
        {
            get;
            set;
        }
        #endregion

        /// <summary>
        /// This is an out-guess to force a heavy refresh of the 
        /// patientdata caching timer. By not allowing patient date ranges greater-then today.
        /// </summary>
        public DateTime CurrentTriggerProcessDate
        {
            get;
            set;
        }

        /// <summary>
        /// This caches vendor mapping values for GetAllProviders. It is reloaded before the row
        /// loop and after each newly stored mapping.
        /// </summary>
        private SDB.HL7SmackDataTable smackedValues;

        /// <summary>
        /// Set to true if you want mapping to be Enabled/Disabled by the user
        /// Set to false if you want mapping operations to be disabled by the user
        /// Set to null if you want no control over the Mapping of Libraries.
        /// When Enabled, mapping will be used when sending scheduling message to 
        /// PVISION. Enabled off by default (null).
        /// </summary>
        public bool? EnableMapping
        {
            get;
            // This is tri-state. Only an explicit true turns on provider mapping and lets Smacker
            // write back. Null and false both leave codes unmapped.
            set;
        }

        /// <summary>
        /// Setns and Gets the Smack Settings information from the Notifier
        /// </summary>
        public SDB.HL7SmackSettingsDataTable SmackSettings
        {
            get;
            // GetAllProviders overwrites this with the vendor settings whenever mapping runs.
            set;
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion
        private System.Data.SqlClient.SqlCommand sqlDeleteCommand;
        private System.Data.SqlClient.SqlCommand sqlUpdateCommand;
        private Utils.SetUpdateMessageEvent t;
        private bool log;

        /// <summary>
        /// Raises events for updating status information about the connector.
        /// </summary>
        public event Utils.SetUpdateMessageEvent UpdateMessageEvent
        {
            // Handlers are kept in t rather than a field-like event, so the combined delegate can
            // be handed to scheduling in GetRepeatingAppointmentList.
            add { t += value; }
            remove { t -= value; }
        }

        public CSqlServer()
        {
            //
            // Required for creating of components on startup
            //
            InitializeComponent();

            // This starts at DateTime.MaxValue until a caller assigns a real processing date.
            CurrentTriggerProcessDate = DateTime.MaxValue;

            //Ensures the presence of these objects.
            CPatientDemographics.GetPDem();
            CScheduling.GetSch();
            CSharedData.GetSharedData();
            CReports.GetReports();
            // This is read once at construction. Changing LogEvents later does not affect an
            // existing instance.
            log = ApplicationSettings.appSettings().LogEvents;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The connections and commands are
            // fields, not members of components.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Stubbed from SQL server which doesn't support ODBC
        /// </summary>
        /// <param name="li"></param>
        /// <returns></returns>
        public bool CheckAndCreateDSN(CConceptPracticeInfo li)
        {
            // This always returns true, because SQL Server connections need no DSN.
            return true;
        }

        /// <summary>
        /// Stubbed Function, Not Used but required by interface because Used by pvision Dlls.
        /// </summary>
        public void StartSynchronization()
        {

        }

        /// <summary>
        /// Gets the list of all the procedure codes.
        /// </summary>
        /// <returns></returns>
        public List<ProcedureCode> GetAllProcedureCodes()
        {

            // Every reader method here opens the single sqlPracticeConnection. SqlConnection.Open
            // throws if it is already open, so these calls must not overlap on one instance, and
            // the practice connection string must be set first.
            SqlCommand objComm = new SqlCommand(Resource.GetAllProcedureCodes, sqlPracticeConnection);
            SqlDataReader objReader = null;
            try
            {
                objComm.CommandType = CommandType.StoredProcedure;
                objComm.Connection.Open();
                objReader = objComm.ExecuteReader();
                List<BelriBex.Common.ProcedureCode> lstProceduresCode = new List<ProcedureCode>();
                while (objReader.Read())
                {
                    ProcedureCode code = new ProcedureCode();
                    code.OfficeCode = SQLUtilityFunctions.GetNullableStringSql(objReader, 0);
                    // OfficeCode and StandardCode are both filled from column 0, so they are
                    // always equal here.
                    code.StandardCode = SQLUtilityFunctions.GetNullableStringSql(objReader, 0);
                    code.ShortDesc = SQLUtilityFunctions.GetNullableStringSql(objReader, 1);
                    // Column 2 is read as a byte. A value of 1 means Inactive and any other value
                    // means Active. A NULL in that column makes GetByte throw, and the whole call
                    // fails.
                    code.Status = (objReader.GetByte(2) == 1) ? "Inactive" : "Active";
                    lstProceduresCode.Add(code);
                }
                // The connection is closed here and again in finally. Closing an already closed
                // SqlConnection does nothing.
                objComm.Connection.Close();
                return lstProceduresCode;
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                throw;
            }
            finally
            {
                if (objReader != null)
                    objReader = null;
                // The connection is closed on every path, including after a logged and rethrown
                // exception.
                if (objComm != null)
                {
                    objComm.Connection.Close();
                    objComm = null;
                }
            }
        }

        /// <summary>
        /// Gets all the diagnosis codes.
        /// </summary>
        /// <returns></returns>
        public List<DiagnosisCode> GetAllDiagnosisCodes()
        {
            SqlCommand objComm = new SqlCommand(Resource.GetAllDiagnosisCodes, sqlPracticeConnection);
            SqlDataReader objReader = null;
            try
            {
                objComm.CommandType = CommandType.StoredProcedure;
                objComm.Connection.Open();
                objReader = objComm.ExecuteReader();
                List<BelriBex.Common.DiagnosisCode> lstDiagnosisCode = new List<DiagnosisCode>();
                while (objReader.Read())
                {
                    DiagnosisCode code = new DiagnosisCode();
                    code.OfficeCode = SQLUtilityFunctions.GetNullableStringSql(objReader, 0);
                    code.StandardCode = SQLUtilityFunctions.GetNullableStringSql(objReader, 0);
                    code.ShortDesc = SQLUtilityFunctions.GetNullableStringSql(objReader, 1);
                    code.Status = (objReader.GetByte(2) == 1) ? "Inactive" : "Active";
                    lstDiagnosisCode.Add(code);
                }
                return lstDiagnosisCode;
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                throw;
            }
            finally
            {
                if (objReader != null)
                    objReader = null;
                if (objComm != null)
                {
                    objComm.Connection.Close();
                    objComm = null;
                }
            }
        }

        /// <summary>
        /// Gets all practice facilities.
        /// </summary>
        /// <returns></returns>
        public List<Facility> GetAllFacilities()
        {
            SqlCommand objComm = new SqlCommand(Resource.GetAllFacilities, sqlPracticeConnection);
            SqlDataReader objReader = null;
            try
            {
                objComm.CommandType = CommandType.StoredProcedure;
                objComm.Connection.Open();
                objReader = objComm.ExecuteReader();
                List<BelriBex.Common.Facility> lstFacilities = new List<Facility>();
                while (objReader.Read())
                {
                    Facility fac = new Facility();
                    fac.FacilityCode = SQLUtilityFunctions.GetNullableStringSql(objReader, 0);
                    fac.Name = SQLUtilityFunctions.GetNullableStringSql(objReader, 1);
                    fac.State = SQLUtilityFunctions.GetNullableStringSql(objReader, 6);
                    fac.Address1 = SQLUtilityFunctions.GetNullableStringSql(objReader, 3);
                    fac.Address2 = SQLUtilityFunctions.GetNullableStringSql(objReader, 4);
                    fac.City = SQLUtilityFunctions.GetNullableStringSql(objReader, 5);
                    fac.State = SQLUtilityFunctions.GetNullableStringSql(objReader, 6);
                    fac.Zip = SQLUtilityFunctions.GetNullableStringSql(objReader, 7);
                    fac.Phone = SQLUtilityFunctions.GetNullableStringSql(objReader, 8);
                    fac.AltPhone = SQLUtilityFunctions.GetNullableStringSql(objReader, 9);
                    fac.Fax = SQLUtilityFunctions.GetNullableStringSql(objReader, 10);
                    fac.Email = SQLUtilityFunctions.GetNullableStringSql(objReader, 11);
                    fac.ContactFirstName = SQLUtilityFunctions.GetNullableStringSql(objReader, 12);
                    fac.ContactLastName = SQLUtilityFunctions.GetNullableStringSql(objReader, 13);
                    fac.ContactMiddleInitial = SQLUtilityFunctions.GetNullableStringSql(objReader, 14);
                    // Type is read as Int32 from column 15. A NULL there throws and aborts the
                    // whole list.
                    fac.Type = objReader.GetInt32(15);
                    // Status uses byte column 2, as in the code lists. 1 means Inactive.
                    fac.Status = (objReader.GetByte(2) == 1) ? "Inactive" : "Active";
                    lstFacilities.Add(fac);
                }
                return lstFacilities;
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                throw;
            }
            finally
            {
                if (objReader != null)
                    objReader = null;
                if (objComm != null)
                {
                    objComm.Connection.Close();
                    objComm = null;
                }
            }
        }

        /// <summary>
        /// Gets all the providers from the current practice.
        /// perform mapping where possible.
        /// </summary>
        /// <returns></returns>
        public List<ProviderInfo> GetAllProviders()
        {

            SqlCommand objComm = new SqlCommand(Resource.GetAllProviders, sqlPracticeConnection);
            SqlDataReader objReader = null;
            try
            {
                objComm.CommandType = CommandType.StoredProcedure;
                objComm.Connection.Open();
                objReader = objComm.ExecuteReader();
                List<ProviderInfo> lstProviders = new List<ProviderInfo>();
                // Mapping tables for vendors are loaded once per call, before the row loop. This
                // happens only for PVision connections with mapping explicitly enabled and library
                // sync switched on. In every other case smackedValues and SmackSettings keep
                // whatever an earlier call left in them.
                if(ConnectionType == eTargetSystem.PVision &&
                    EnableMapping.HasValue && EnableMapping.Value &&
                    ApplicationSettings.appSettings().SyncLibraries)
                {
                    SmackSettings = CSharedData.GetSharedData().GetSmackSettings(eLibraries.Vendors);
                    smackedValues = CSharedData.GetSharedData().GetSmackValue(eLibraries.Vendors, EProducts.PrecisionConnect);
                }
                while (objReader.Read())
                {
                    ProviderInfo provider = new ProviderInfo();
                    // When using the Nonsmackwrapper the ResoureCode and ResourceFirstName
                    // when concatenated is the name of the mapping for vendors.
                    provider.ResourceCode = SQLUtilityFunctions.GetNullableStringSql(objReader, 0);  //Value used for name of mapping.
                    // Keep the unmapped code before mapping. SmackLibrary takes
                    // provider.ResourceCode by ref and may overwrite it, and SetSmackValue below
                    // needs the original as the key of the new pair.
                    string resourceCode = provider.ResourceCode;

                    // Update the resource code with the appropriate mapping
                    if (ConnectionType == eTargetSystem.PVision)
                    {
                        // A null EnableMapping skips mapping entirely, so ResourceCode stays as
                        // read from the database.
                        if (EnableMapping.HasValue)
                            if (EnableMapping.Value && ApplicationSettings.appSettings().SyncLibraries)
                            {
                                // This subscription is made on every row. It lets Smacker call
                                // back into Smacker_UpdateSmackTable while mapping this provider.
                                Smacker.SubscribeUpdateSmackTableEvent(Smacker_UpdateSmackTable); //Subscribed
                                // smackedValues is passed by ref, so after this call the field may
                                // point to a different table than the one loaded before the loop.
                                if (Smacker.SmackLibrary(ref provider.ResourceCode, ref smackedValues, SmackSettings,
                                    EProducts.PrecisionConnect, false, false))
                                {
                                    // This only runs when SmackLibrary returns true. The
                                    // original-to-mapped pair is stored, then smackedValues is
                                    // reloaded so later rows in this same read see the new
                                    // mapping.
                                    CSharedData.GetSharedData().SetSmackValue(resourceCode, provider.ResourceCode
                                        , eLibraries.Vendors);
                                    smackedValues =
                                        CSharedData.GetSharedData().GetSmackValue(eLibraries.Vendors,
                                        EProducts.PrecisionConnect);
                                }
                            }
                    }

                    //We are currently only invoking in a sync activity ensure unsubscription to be safe.
                    Smacker.UnSubscribeUpdateSmackTableEvent(Smacker_UpdateSmackTable); //Unsubscribed.
                    // Columns are read out of order on purpose: 14 and 15 are SSN and NPI, and 9
                    // is the work phone while 10 is the home phone.
                    provider.ResourceLastName = SQLUtilityFunctions.GetNullableStringSql(objReader, 1); //Value used for code.
                    provider.ResourceFirstName = SQLUtilityFunctions.GetNullableStringSql(objReader, 2);  //Value used for name of mapping - not displayed.
                    provider.ResourceMiddleName = SQLUtilityFunctions.GetNullableStringSql(objReader, 3);
                    provider.SSN = SQLUtilityFunctions.GetNullableStringSql(objReader, 14);
                    provider.NPI = SQLUtilityFunctions.GetNullableStringSql(objReader, 15);
                    provider.Address1 = SQLUtilityFunctions.GetNullableStringSql(objReader, 4);
                    provider.Address2 = SQLUtilityFunctions.GetNullableStringSql(objReader, 5);

                    provider.City = SQLUtilityFunctions.GetNullableStringSql(objReader, 6);
                    provider.State = SQLUtilityFunctions.GetNullableStringSql(objReader, 7);
                    provider.ZipCode = SQLUtilityFunctions.GetNullableStringSql(objReader, 8);
                    provider.HomePhone = SQLUtilityFunctions.GetNullableStringSql(objReader, 10);
                    provider.WorkPhone = SQLUtilityFunctions.GetNullableStringSql(objReader, 9);
                    provider.CellPhone = SQLUtilityFunctions.GetNullableStringSql(objReader, 11);
                    provider.FaxNumber = SQLUtilityFunctions.GetNullableStringSql(objReader, 12);
                    provider.Email = SQLUtilityFunctions.GetNullableStringSql(objReader, 13);
                    lstProviders.Add(provider);
                }
                return lstProviders;
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                throw;
            }
            finally
            {
                if (objReader != null)
                    objReader = null;
                if (objComm != null)
                {
                    objComm.Connection.Close();
                    objComm = null;
                }
            }
        }

        /// <summary>
        /// Invoked By Smacker Library when it needs to smack a value into the CSHAREDDATA Library
        /// </summary>
        /// <param name="updates">The data sent by the smacker for updating</param>
        /// <returns>The Smack Table</returns>
        private SDB.HL7SmackDataTable Smacker_UpdateSmackTable(UpdateSmackTableEventArgs updates)
        {
            // This returns null unless EnableMapping is explicitly true. With null or false,
            // Smacker gets no table back and nothing is written to the shared database.
            if (EnableMapping != null)
                if (EnableMapping.Value)
                {
                    //We must reset the Parent to objectmgr now so that the sql functions
                    //execute using objmgr methods.
                    //This is because the parentconnection is used for doing nonqueryies.
                    CSharedData.GetSharedData().Parent = this;
                    CSharedData.GetSharedData().SetSmackValues(updates);
                    // Return the refreshed mapping table for the library that was just updated, so
                    // the caller works with the stored values.
                    return CSharedData.GetSharedData().GetSmackValue(updates.Library, EProducts.PrecisionConnect);
                }
            return null;
        }

        //We are currently only invoking in a sync activity ensure unsubscription to be safe.
        private SDB.HL7SmackDataTable Smacker_UpdateSmackTableUnsubscribe(UpdateSmackTableEventArgs updates)
        {
            // This handler never updates anything and always returns null.
            return null;
        }

        public void SetPracticeConnectionString(CLoginInfo Info)
        {

            string strUserID = Info.User;
            string strPassword = Info.Pass;
            string strServer = Info.Server;
            string strDatabase = Info.Catalog;
            // Catalog is appended after the formatted part. For example, user "sa", server "srv01"
            // and catalog "Practice" give ...user id=sa;password="...";data source="srv01";persist
            // security info=True;initial catalog=Practice.
            string connectionString = string.Format("packet size=4096;user id={0};password=\"{1}\";data source=\"{2}\";persist security info=True;initial catalog=", strUserID, strPassword, strServer);
            connectionString = connectionString + strDatabase;

            // SqlConnection rejects a ConnectionString change while the connection is open. Call
            // this only when no query on the practice connection is running.
            sqlPracticeConnection.ConnectionString = connectionString;
            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CPatientDemographics.GetPDem().Parent = this;
            CPatientDemographics.GetPDem().SetConnection(connectionString);
            CScheduling.GetSch().Parent = this;
            CScheduling.GetSch().SetConnection(connectionString);
            CReports.GetReports().SetConnection(connectionString);

        }

        public void SetSharedDataConnectionString(CLoginInfo Info)
        {

            string strUserID = Info.User;
            string strPassword = Info.Pass;
            string strServer = Info.Server;
            string strCatalog = Info.Catalog;
            // Info.Catalog does not choose the database here. The shared database name always
            // comes from GetSharedDatabase, while user, password and server come from Info.
            string strDatabase = WelnenixDecrypt.GetSharedDatabase();

            string connectionString = string.Format("packet size=4096;user id={0};password=\"{1}\";data source=\"{2}\";persist security info=True;initial catalog=", strUserID, strPassword, strServer);
            connectionString = connectionString + strDatabase;

            sqlSharedConnection.ConnectionString = connectionString;

            // The shared data singleton gets its own copy of the string. Calling this again
            // repoints it along with sqlShared Connection.
            CSharedData.GetSharedData().SetConnection(connectionString);

        }

        /// <summary>
        /// This tests whatever connection string was last set on the practice connection. Any
        /// failure to open is logged and reported as false instead of thrown. Close in finally is
        /// harmless when Open failed.
        /// </summary>
        public bool TestPracticeConnection(CLoginInfo li)
        {

            try
            {
                sqlPracticeConnection.Open();

            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                return false;
            }
            finally
            {
                sqlPracticeConnection.Close();
            }
            return true;
        }

        /// <summary>
        /// This works like TestPracticeConnection but on the shared connection set by
        /// SetSharedDataConnectionString.
        /// </summary>
        public bool TestSharedConnection(CLoginInfo li)
        {
            try
            {
                sqlSharedConnection.Open();
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                return false;
            }
            finally
            {
                sqlSharedConnection.Close();
            }

            return true;
        }

        /// <summary>
        /// Gets the patient data
        /// </summary>
        /// <param name="PatientID">string It holds the Patient Id</param>
        /// <param name="CaseID">int It holds the case id</param>
        /// <param name="Patientds">Patient It holds the patient Dataset</param>
        public void GetPatient(string PatientID, int CaseID, Patient Patientds)
        {
            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CPatientDemographics.GetPDem().Parent = this;
            CPatientDemographics.GetPDem().GetPatient(PatientID, CaseID, Patientds);
        }
        
        /// <summary>
        /// To control caching of PatientData so all tables do not need to use patient objects to get
        /// the same data.
        /// </summary>
        /// <param name="bOn">if true will enable caching if false will disable</param>
        public void CachePatientData(bool bOn)
        {
            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CPatientDemographics.GetPDem().Parent = this;
            CPatientDemographics.GetPDem().CachePatientData(bOn);

        }
        
        public void GetPatientList(StringCollection Patients)
        {

            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CPatientDemographics.GetPDem().Parent = this;
            CPatientDemographics.GetPDem().GetPatientList(Patients);

        }

        public void GetPatientList(StringCollection Patients, DateTime dtStartFromDate)
        {

            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CPatientDemographics.GetPDem().Parent = this;
            CPatientDemographics.GetPDem().GetPatientList(Patients, dtStartFromDate);

        }

        public bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds)
        {

            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CScheduling.GetSch().Parent = this;
            return CScheduling.GetSch().GetSingleAppointment(AppointmentID, Appointmentds);

        }

        public bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo Info, Appointment Appointmentds)
        {

            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CScheduling.GetSch().Parent = this;
            return CScheduling.GetSch().GetRepeatingAppointment(AppointmentID, Info, Appointmentds);

        }

        public void GetSingleAppointmentList(DateTime StartDate, int WindowWidthDays, ArrayList AppointmentIDs)
        {

            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CScheduling.GetSch().Parent = this;
            CScheduling.GetSch().GetSingleAppointmentList(StartDate, WindowWidthDays, AppointmentIDs);

        }

        /// <summary>
        /// Only used for logging !!! Not used in actual processing (update and insert).
        /// Because gets used to get ALL appointments (unmapped for repeating.)
        /// </summary>
        /// <param name="RepeatID"></param>
        /// <param name="AppointmentIDs"></param>
        public void GetSingleRepeatAppointmentList(int RepeatID, ArrayList AppointmentIDs)
        {
            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CScheduling.GetSch().Parent = this;
            CScheduling.GetSch().GetSingleRepeatAppointmentList(RepeatID, AppointmentIDs);
        }

        public void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs)
        {

            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CScheduling.GetSch().Parent = this;
            // This passes the delegate currently held in t. Delegates are immutable, so handlers
            // added to UpdateMessageEvent after this call are not seen by scheduling until the
            // next call. If no handler is attached, null is passed.
            CScheduling.GetSch().SetUpdateMessageCallBack(t);
            CScheduling.GetSch().GetRepeatingAppointmentList(luDate, RptAppointmentIDs);

        }

        public bool HasRptAppointmentExpired(int ApptID)
        {

            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CScheduling.GetSch().Parent = this;
            return CScheduling.GetSch().HasRptAppointmentExpired(ApptID);

        }

        public void GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates)
        {

            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CScheduling.GetSch().Parent = this;
            CScheduling.GetSch().GetRepeatingAppointmentInstances(RptApptID, StartDate, EndDate, InstanceDates);

        }

        public void GetS12MessageData(CTrigger trigger, string ConnectionName, ArrayList Messages)
        {

            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CScheduling.GetSch().Parent = this;
            // Scheduling looks up messages by the trigger's IntID, not its text ID.
            CScheduling.GetSch().GetS12MessageData(trigger.IntID, ConnectionName, Messages);
        }

        public CMessage GetRecentChartIDFromMessageData(CTrigger trigger, string ConnectionName)
        {
            //Make sure wiring is properly set to objmgr if pointed elsewhere.
            CScheduling.GetSch().Parent = this;
            // This also keys on trigger.IntID.
            return CScheduling.GetSch().GetRecentChartIDFromMessageData(trigger.IntID, ConnectionName);
        }

        // CRUD functions
        #region ICRUD functions

        public void CreateHL7Tables(CLoginInfo Info)
        {
            // A new SqlCreateTables is made per call and gets all its connection details from
            // Info, not from this object's connections.
            SqlCreateTables sqlCT = new SqlCreateTables();
            sqlCT.CreateHL7Tables(Info);
        }
        #endregion

        public void CreateSharedHL7Tables(CLoginInfo Info)
        {
            SqlCreateTables sqlCT = new SqlCreateTables();
            sqlCT.CreateSharedHL7Tables(Info);
        }

        #region implement shared ICRUD
        // begin IShareData functions
        public void GetConnections(string DatabaseName, string Server, ArrayList Connections)
        {

            // Shared data calls also reset Parent every time, so its queries go through this
            // object.
            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().GetConnections(DatabaseName, Server, -1, Connections);

        }


        public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
        {

            CSharedData.GetSharedData().Parent = this;
            return CSharedData.GetSharedData().CheckPortConflicts(ci, ref OtherServer);

        }

        public void GetActivity(CActivityInfo Info)
        {

            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().GetActivity(Info);

        }

        public void SetActivity(CActivityInfo Info)
        {

            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().SetActivity(Info);

        }

        // CRUD functions
        public void GetConnection(int ID, ref CConnectionInfo ci)
        {

            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().GetConnection(ID, ref ci);

        }

        public void CreateConnection(CConnectionInfo ci)
        {

            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().InsertConnection(ci);

        }


        public void UpdateConnection(CConnectionInfo ci)
        {

            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().UpdateConnection(ci);

        }

        public void DeleteConnection(int ConnectionID)
        {

            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().DeleteConnection(ConnectionID);

        }


        public bool CheckConnectionUpdated(int ID, DateTime Time)
        {

            CSharedData.GetSharedData().Parent = this;
            return CSharedData.GetSharedData().CheckConnectionUpdated(ID, Time);

        }

        public bool PracticeIDExists(string ID)
        {

            CSharedData.GetSharedData().Parent = this;
            return CSharedData.GetSharedData().PracticeIDExists(ID);

        }
        #endregion

        /// <summary>
        /// trig is always replaced with a new CTrigger first. When no row matches, the caller gets
        /// an empty trigger, not null and not its old object.
        /// </summary>
        public void GetTrigger(String TriggerID, ref CTrigger trig)
        {
            DSHL7 dsHL7 = new DSHL7();
            trig = new CTrigger();
            try
            {
                // Parameter 0 of the select is the text trigger ID. Only the first returned row is
                // used.
                daTriggerByID.SelectCommand.Parameters[0].Value = TriggerID;
                daTriggerByID.Fill(dsHL7);

                if (dsHL7.HL7Trigger.Rows.Count == 0)
                {
                    return;
                }

                DSHL7.HL7TriggerRow dr = (DSHL7.HL7TriggerRow)dsHL7.HL7Trigger.Rows[0];
                FillTriggerObject(trig, dr);
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                // Any failure, including one from FillTriggerObject, is logged and rethrown
                // wrapped in HL7DBException with the method name.
                throw new HL7DBException("GetTrigger", ex);
            }

        }

        /// <summary>
        /// This copies one trigger row into trig. Nullable columns get fallbacks: ErrorMsg becomes
        /// empty, LastProcessedDt keeps its current value, and CreatedBy defaults to WelnenixPCS.
        /// </summary>
        private void FillTriggerObject(CTrigger trig, DSHL7.HL7TriggerRow row)
        {
            //Fill th ECTrigger Object
            trig.CaseID = row.CaseID;
            trig.CharID = row.CharID;
            trig.CreateDt = row.CreateDt;
            if (!row.IsErrorMsgNull())
            {
                trig.ErrorMsg = row.ErrorMsg;
            }
            else
            {
                trig.ErrorMsg = @"";
            }
            trig.EventType = (eHL7EventType)row.EventType;
            trig.HL7MsgType = (eHL7MessageType)row.HL7MsgType;
            trig.ID = row.ID;
            trig.IntID = row.IntID;
            if (!row.IsLastProcessedDtNull())
            {
                trig.LastProcessedDt = row.LastProcessedDt;
            }
            trig.Status = (eTriggerStatus)row.Status;
            trig.TableType = (eTriggerTableType)row.TableType;
            try
            {
                // Unboxing straight to the enum only succeeds when the column holds a boxed value
                // of the enum's underlying type. NULL or another type throws, which is logged and
                // turned into eMergeSequence.none.
                trig.MergeSequence = (eMergeSequence)(row["Merge Sequence"]);
            }
            catch (Exception ex)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + ex.Message + ex.StackTrace);
                trig.MergeSequence = eMergeSequence.none;
            }
            // DBNull.ToString() returns an empty string, so a NULL Merge Reference becomes "".
            trig.MergeReference = row["Merge Reference"].ToString();
            if (!row.IsCreatedByNull())
                trig.CreatedBy = (eTargetSystem)(int.Parse(row["CreatedBy"].ToString()));
            else
                trig.CreatedBy = eTargetSystem.WelnenixPCS;
        }
        /// <summary>
        /// Gets if there are any Cycle Appointment entry is made in the Message Table
        /// If so Then clean the trigger table and update the Pending Done
        /// This also checks the repeated appointment id if there is no Repeat id then having the two delete trigger in the save time period.
        /// </summary>
        /// <returns>True if Operation is success and have recently triggered from Repeated Appointment, 
        /// False if not.
        /// </returns>
        public bool CleanHL7TriggersWithInSameCycle(bool bHasDeleteApptTrigger)
        {
            //To Track whether to update to process for the next cycle
            bool doUpdate = false;
            //This will list the trigger during the Cycle and here we will check the trigger entry for the c_char_id of that row of the trigger entry is match the charentryinformation then we need to update trhe Pending to done
            // Checks the trigger table and the Messages records to find IDs that have repeated CharEntries.
            // If the data is found the IDs are pulled out and all Trigger and Message rows that have the char
            // are set to processed.
            //To get the Cycle of Appointments From the message details.
            if (GetAndUpdateCycleCharIDSqlTriggers() == true)
            {
                doUpdate = true;
            }
            //In Some cases Where the appointment is repeated to the next day then we need to update the record having the same intid on the time gap of 22 0 r 24 hours.
            //To get the Cycle of Appointments From the message details.
            if (bHasDeleteApptTrigger)
            {
                if (GetAndUpdateCycleIntIDSqlTriggers() == true)
                {
                    doUpdate = true;
                }
            }
            else
            {
                //If no delete appt message then process the following.
                if (GetAndUpdateCycleIntIDSqlTriggers2() == true)
                {
                    doUpdate = true;
                }
            }
            //Return the value for for next cycle or done
            return doUpdate;
        }
    }
}
