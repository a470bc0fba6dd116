#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using System.Data.Common;
using System.ComponentModel;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using BelriBex.Common;
using BelriBex.Common.DataSets;
using BelriBex.Common.DataSets.SharedDb;
using BelriBex.Common.HL7;
using Advantage.Data.Provider;

#endregion

namespace HL7.DataLayer.AdvantageDL
{
    #region public class CAdvantage : System.ComponentModel.Component, IHL7Data...

    /// <summary>
    /// Summary description for CAdvantage.
    /// </summary>
    public class CAdvantage : System.ComponentModel.Component, IHL7Data, IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack, IHL7SyncLibraries
    {
        #region Ads Connections
        /// <summary>
        /// Connection to the shared database. Its string comes from SetSharedDataConnectionString,
        /// which also hands the same string to the CSharedData helper. This class itself opens it
        /// only in TestSharedConnection and during the temporary swap inside RunScalar(CLoginInfo,
        /// ...).
        /// </summary>
        private AdsConnection adsSharedConnection;
        /// <summary>
        /// Connection to the practice database, used by every queue query in this class. Methods
        /// open and close it around each statement rather than holding it open. Several methods
        /// copy its ConnectionString into a new AdsConnection for their readers, so those readers
        /// stay open while other statements open and close this one.
        /// </summary>
        private AdsConnection adsPracticeConnection;
        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        #region private enum HL7MessagesColumns

        /// <summary>
        /// These values are read positionally as reader ordinals, so their order must match the
        /// column order of every SELECT that feeds GetMessages. Inserting or reordering a member
        /// shifts every read after it.
        /// </summary>
        private enum HL7MessagesColumns
        {
            ID,
            TriggerID,
            MessageDataID,
            Connection,
            AptRepeatDate,
            ErrorMsg,
            xferDate,
            xferCount,
            Direction,
            Ignore,
            Status,
            /// <summary>
            /// Message is ordinal 11 because the public GetMessages selects HL7MessageData.Message
            /// as the twelfth column, after the eleven HL7Messages columns above. The private
            /// GetMessages overload, fed by SELECT * joins, finds it one position later.
            /// </summary>
            Message,
        }
        #endregion

        #region private enum HL7MessageDataColumns

        /// <summary>
        /// Ordinals for the queries handed to GetMessageData, which always select HL7MessageData.ID
        /// and then HL7MessageData.Message, in that order.
        /// </summary>
        private enum HL7MessageDataColumns
        {
            ID,
            Message,
        }
        #endregion

        #region private enum HL7TriggerColumns

        /// <summary>
        /// The member names become the SELECT list through BuildColumnList, and their positions
        /// become the reader ordinals in GetTriggerData. Adding or reordering members changes both
        /// the query and which column each field is read from.
        /// </summary>
        private enum HL7TriggerColumns
        {
            /// <summary>
            /// GetTriggerData is also fed SELECT * queries, so the HL7Trigger table itself must
            /// begin with these twelve columns in this order. CreateTrigger's unnamed VALUES list
            /// follows the same order, with five extra NULL columns after CreatedBy.
            /// </summary>
            ID,
            HL7MsgType,
            EventType,
            CreateDt,
            CharID,
            IntID,
            CaseID,
            TableType,
            ErrorMsg,
            Status,
            LastProcessedDt,
            CreatedBy,
        }
        #endregion

        #region private enum DiagnosisCodeColumns

        /// <summary>
        /// Ordinals into the result set of the diagnosis-code stored procedure. Code1 fills both
        /// code fields, and Inactive must be a boolean column because it is read with GetBoolean.
        /// </summary>
        private enum DiagnosisCodeColumns
        {
            Code1,
            Description,
            Inactive,
        }
        #endregion

        #region private enum ProcedureCodeColumns

        /// <summary>
        /// This has the same layout as DiagnosisCodeColumns, for the procedure-code stored
        /// procedure read in GetAllProcedureCodes.
        /// </summary>
        private enum ProcedureCodeColumns
        {
            Code1,
            Description,
            Inactive,
        }
        #endregion

        #region private enum FacilityColumns

        /// <summary>
        /// Ordinals into the result of the facility stored procedure, which must return these
        /// twelve columns in this order. Inactive arrives as text and is compared against FALSE
        /// rather than read as a boolean.
        /// </summary>
        private enum FacilityColumns
        {
            FacilityCode,
            Name,
            Street_1,
            Street_2,
            City,
            State,
            Zip_Code,
            Phone,
            Fax,
            Contact,
            Email,
            Inactive,
        }
        #endregion

        #region private enum ProviderColumns

        /// <summary>
        /// Ordinals into the result of the provider stored procedure, eighteen columns in all. Code
        /// is read first because it may be replaced by a mapped value before the other fields are
        /// filled.
        /// </summary>
        private enum ProviderColumns
        {
            Code,
            LastName,
            FirstName,
            MiddleName,
            Suffix,
            Street_1,
            Street_2,
            City,
            State,
            Zip_Code,
            HomePhone,
            WorkPhone,
            CellPhone,
            FaxNumber,
            Email,
            SSN,
            NPI,
            Inactive,
        }
        #endregion

        #region private HL7SmackDataTable smackedValues;

        /// <summary>
        /// Local copy of the provider mapping table. It starts null until it is first loaded.
        /// GetAllProviders and PostTransaction reload it before mapping, and it is passed by ref to
        /// Smacker.SmackLibrary, so that call can replace the reference.
        /// </summary>
        private HL7SmackDataTable smackedValues;
        #endregion

        #region private bool log;

        private bool log;
        #endregion

        #region public eTargetSystem ConnectionType

        /// <summary>
        /// The target system this instance serves. GetTriggerData drops triggers whose CreatedBy
        /// equals it, the public GetMessages excludes messages whose trigger it created, and only
        /// one target value turns on provider code mapping.
        /// </summary>
        public eTargetSystem ConnectionType
        {
            get;
            set;
        }
        #endregion

        #region public int ConnectionsInPractice

        /// <summary>
        /// Number of connections configured for the practice. When CurrentConnectionCount equals
        /// it, this instance acts as the last connection and may update or delete triggers.
        /// Synchronization messages also take it as their xferCount.
        /// </summary>
        public int ConnectionsInPractice
        {
            get;
            set;
        }
        #endregion

        #region public int CurrentConnectionCount

        /// <summary>
        /// Position of the connection currently being processed, set by the caller. Any value below
        /// ConnectionsInPractice keeps the trigger writes that are gated on the last connection
        /// from running.
        /// </summary>
        public int CurrentConnectionCount
        {
            get;
            set;
        }
        #endregion

        #region public DateTime CurrentTriggerProcessDate

        /// <summary>
        /// Upper bound for trigger CreateDt in GetTriggers and in the same-cycle collapse queries.
        /// Every method that uses it formats it from this one property, so changing it between
        /// calls changes which triggers each query sees.
        /// </summary>
        public DateTime CurrentTriggerProcessDate
        {
            get;
            set;
        }
        #endregion

        #region public bool? EnableMapping

        /// <summary>
        /// The mapping switch, where null and false both mean off. Every use tests for null before
        /// reading Value, so an unset switch never throws.
        /// </summary>
        public bool? EnableMapping
        {
            get;
            set;
        }
        #endregion

        #region public HL7SmackSettingsDataTable SmackSettings

        /// <summary>
        /// Mapping settings for the providers library. GetAllProviders and PostTransaction reload
        /// them from the shared database right before mapping runs and then pass them to
        /// Smacker.SmackLibrary.
        /// </summary>
        public HL7SmackSettingsDataTable SmackSettings
        {
            get;
            set;
        }
        #endregion

        #region public delegate void SetUpdateMessageEvent( string updatemessage);

        /// <summary>
        /// Receives progress text. GetTrigger and GetTriggers raise it only when a handler is
        /// attached, and GetRepeatingAppointmentList passes it on to the scheduling helper.
        /// SetUpdateMessageCallBack adds handlers without removing earlier ones.
        /// </summary>
        public event Utils.SetUpdateMessageEvent UpdateMessageEvent;
        #endregion

        #region public CAdvantage()

        /// <summary>
        /// The helper singletons are created first, then pointed back at this instance, so their
        /// calls can reach its settings and events.
        /// </summary>
        public CAdvantage()
        {
            // This must run first, because it creates both AdsConnection objects and every other
            // member dereferences them.
            InitializeComponent();

            CPatientDemographics.GetPDem();
            CScheduling.GetSch();
            CSharedData.GetSharedData();

            CReports.GetReports();

            // Parent is a single slot on objects that every CAdvantage shares, so the helper calls
            // back into whichever instance set it last.
            CPatientDemographics.GetPDem().Parent = this;
            CScheduling.GetSch().Parent = this;
            CSharedData.GetSharedData().Parent = this;

            log = ApplicationSettings.appSettings().LogEvents;
        }
        #endregion

        #region protected override void Dispose(bool disposing)

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // With disposing false, as when called from a finalizer, only the base cleanup runs
            // and the designer container is not touched.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region public Boolean CheckAndCreateDSN( CConceptPracticeInfo li )

        /// <summary>
        /// This always reports success, so callers that gate on the result go on without any check
        /// being made.
        /// </summary>
        public Boolean CheckAndCreateDSN(CConceptPracticeInfo li)
        {
            return (true);
        }
        #endregion

        #region public void StartSynchronization()

        public void StartSynchronization()
        {
        }
        #endregion

        #region public List<DiagnosisCode> GetAllDiagnosisCodes()

        /// <summary>
        /// This runs the diagnosis-code stored procedure on the practice connection and maps each
        /// row to a DiagnosisCode. An empty result gives an empty list. A failure to open or read
        /// is logged with its stack trace and rethrown to the caller unchanged.
        /// </summary>
        public List<DiagnosisCode> GetAllDiagnosisCodes()
        {
            AdsCommand cmd = new AdsCommand(Resource.GetAllDiagnosisCodes, this.adsPracticeConnection);
            AdsDataReader dr = null;
            try
            {
                // Resource.GetAllDiagnosisCodes therefore holds a procedure name, not SQL text.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection.Open();

                dr = cmd.ExecuteReader();

                List<DiagnosisCode> result = new List<DiagnosisCode>();

                while (dr.Read())
                {
                    DiagnosisCode dcode = default(DiagnosisCode);

                    // Both office and standard codes come from Code1.
                    dcode.OfficeCode = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)DiagnosisCodeColumns.Code1);
                    dcode.StandardCode = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)DiagnosisCodeColumns.Code1);
                    dcode.ShortDesc = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)DiagnosisCodeColumns.Description);
                    // Inactive is read as a boolean here. In GetAllFacilities and GetAllProviders
                    // it is compared as text instead.
                    dcode.Status = dr.GetBoolean((int)DiagnosisCodeColumns.Inactive) ? "Inactive" : "Active";

                    result.Add(dcode);
                }
                // The connection is also closed in finally, which covers the path where an
                // exception skips this line.
                cmd.Connection.Close();
                return result;
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + exc.Message + exc.StackTrace);
                throw;
            }
            finally
            {
                if (dr != null)
                {
                    dr = null;
                }
                if (cmd != null)
                {
                    cmd.Connection.Close();
                    cmd = null;
                }
            }
        }
        #endregion

        #region public List<ProcedureCode> GetAllProcedureCodes()

        /// <summary>
        /// This follows the same pattern as GetAllDiagnosisCodes against the procedure-code stored
        /// procedure. It builds one ProcedureCode per row, with Code1 copied into both OfficeCode
        /// and StandardCode.
        /// </summary>
        public List<ProcedureCode> GetAllProcedureCodes()
        {
            AdsCommand cmd = new AdsCommand(Resource.GetAllProcedureCodes, this.adsPracticeConnection);
            AdsDataReader dr = null;
            try
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection.Open();

                dr = cmd.ExecuteReader();

                List<ProcedureCode> result = new List<ProcedureCode>();

                while (dr.Read())
                {
                    ProcedureCode pcode = default(ProcedureCode);

                    pcode.OfficeCode = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProcedureCodeColumns.Code1);
                    pcode.StandardCode = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProcedureCodeColumns.Code1);
                    pcode.ShortDesc = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProcedureCodeColumns.Description);
                    // True gives "Inactive" and false gives "Active". ProcedureCode carries the
                    // text, not the flag.
                    pcode.Status = dr.GetBoolean((int)ProcedureCodeColumns.Inactive) ? "Inactive" : "Active";

                    result.Add(pcode);
                }
                cmd.Connection.Close();
                return result;
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + exc.Message + exc.StackTrace);
                throw;
            }
            finally
            {
                if (dr != null)
                {
                    dr = null;
                }
                if (cmd != null)
                {
                    cmd.Connection.Close();
                    cmd = null;
                }
            }
        }
        #endregion

        #region public List<Facility> GetAllFacilities()

        /// <summary>
        /// This runs the facility stored procedure and maps each row by FacilityColumns ordinal.
        /// Unlike the code lists, the status comes from a text column, so any value other than
        /// FALSE reads as Inactive.
        /// </summary>
        public List<Facility> GetAllFacilities()
        {
            AdsCommand cmd = new AdsCommand(Resource.GetAllFacilities, this.adsPracticeConnection);
            AdsDataReader dr = null;
            try
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection.Open();

                dr = cmd.ExecuteReader();

                List<Facility> result = new List<Facility>();

                while (dr.Read())
                {
                    Facility facility = default(Facility);

                    // Every field is read through GetNullableStringAdv, including the phone and
                    // zip columns, so they stay text.
                    facility.FacilityCode = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.FacilityCode);
                    facility.Name = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.Name);
                    facility.State = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.State);
                    facility.Address1 = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.Street_1);
                    facility.Address2 = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.Street_2);
                    facility.City = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.City);
                    facility.State = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.State);
                    facility.Zip = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.Zip_Code);
                    facility.Phone = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.Phone);
                    facility.Fax = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.Fax);
                    facility.Email = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.Email);
                    // Only the text "FALSE" (case and spaces ignored) counts as Active. Any other
                    // value, including an empty one, yields Inactive.
                    facility.Status = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.Inactive).ToUpper().Trim() == "FALSE" ? "Active" : "Inactive";
                    // The single Contact column fills only ContactFirstName. No last-name part is
                    // split out of it.
                    facility.ContactFirstName = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)FacilityColumns.Contact);

                    result.Add(facility);
                }
                cmd.Connection.Close();
                return result;
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + exc.Message + exc.StackTrace);
                throw;
            }
            finally
            {
                if (dr != null)
                {
                    dr = null;
                }
                if (cmd != null)
                {
                    cmd.Connection.Close();
                    cmd = null;
                }
            }
        }
        #endregion

        #region public List<ProviderInfo> GetAllProviders()

        /// <summary>
        /// This runs the provider stored procedure and maps each row. When mapping is on for the
        /// mapped target, each provider code goes through the mapping library. A new mapping is
        /// saved to the shared database and the local table is reloaded before the next row is
        /// read.
        /// </summary>
        public List<BelriBex.Common.ProviderInfo> GetAllProviders()
        {
            AdsCommand cmd = new AdsCommand(Resource.GetAllProviders, this.adsPracticeConnection);
            AdsDataReader dr = null;
            try
            {
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection.Open();

                dr = cmd.ExecuteReader();

                List<BelriBex.Common.ProviderInfo> result = new List<BelriBex.Common.ProviderInfo>();

                // The mapping tables are loaded once before the loop and refreshed only when a new
                // mapping is added. Per-row lookups then reuse the local table.
                if (this.ConnectionType == eTargetSystem.AllConceptEHR && this.EnableMapping != null && this.EnableMapping.Value)
                {
                    // TFS 14210
                    this.SmackSettings = this.GetSmackSettings(eLibraries.Providers);
                    // The table is loaded once here, so rows that produce no new mapping reuse the
                    // same table instead of reading the shared database for each row.
                    this.smackedValues = this.GetSmackValue(eLibraries.Providers, EProducts.AllScripts);
                }

                while (dr.Read())
                {
                    BelriBex.Common.ProviderInfo provinfo = default(BelriBex.Common.ProviderInfo);

                    provinfo.ResourceCode = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.Code);

                    // SmackLibrary rewrites ResourceCode through its ref argument, so the unmapped
                    // code is kept here for SetSmackValue. For example, if "A12" maps to "9001",
                    // the pair ("A12", "9001") is saved.
                    string coreValue = provinfo.ResourceCode;

                    // This repeats the condition checked before the loop, so mapping runs on a row
                    // only when the mapping tables were loaded above.
                    if (this.ConnectionType == eTargetSystem.AllConceptEHR)
                    {
                        if (this.EnableMapping != null)
                        {
                            // The update handler is attached just before SmackLibrary and removed
                            // again after every row below, so it is registered only around the
                            // mapping call for a single row.
                            if (this.EnableMapping.Value)
                            {
                                // TFS 14210
                                Smacker.SubscribeUpdateSmackTableEvent(this.Smacker_UpdateSmackTable);
                                // When SmackLibrary changes the code, the pair of original and
                                // mapped code is saved and the local table reloaded, so later rows
                                // with the same code reuse the mapping.
                                if (Smacker.SmackLibrary(ref provinfo.ResourceCode, 
                                    ref this.smackedValues, this.SmackSettings, EProducts.AllScripts, false, false))
                                {
                                    // This is reached only when SmackLibrary returned true. It
                                    // stores the original code from coreValue together with the
                                    // mapped code now held in ResourceCode, under the providers
                                    // library.
                                    this.SetSmackValue(coreValue, provinfo.ResourceCode, eLibraries.Providers);
                                    this.smackedValues = this.GetSmackValue(eLibraries.Providers, EProducts.AllScripts); // Refresh our local table
                                }
                            }
                        }
                    }
                    // This runs for every row, whether or not mapping was used, and removes the
                    // handler subscribed above.
                    Smacker.UnSubscribeUpdateSmackTableEvent(this.Smacker_UpdateSmackTable);

                    // The remaining fields are read after the mapping step, so only ResourceCode
                    // is ever mapped. Names, address and identifiers come straight from the row.
                    provinfo.ResourceLastName = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.LastName);
                    provinfo.ResourceFirstName = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.FirstName);
                    provinfo.ResourceMiddleName = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.MiddleName);
                    // The Suffix column is stored as the provider's credentials.
                    provinfo.ResourceCredentials = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.Suffix);
                    provinfo.SSN = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.SSN);
                    provinfo.NPI = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.NPI);
                    provinfo.Address1 = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.Street_1);
                    provinfo.Address2 = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.Street_2);
                    provinfo.City = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.City);
                    provinfo.State = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.State);
                    provinfo.ZipCode = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.Zip_Code);
                    provinfo.HomePhone = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.HomePhone);
                    provinfo.WorkPhone = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.WorkPhone);
                    provinfo.CellPhone = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.CellPhone);
                    provinfo.FaxNumber = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.FaxNumber);
                    provinfo.Email = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.Email);
                    // This follows the same rule as facilities: only "FALSE" means Active.
                    provinfo.Inactive = SQLUtilityFunctions.GetNullableStringAdv(dr, (int)ProviderColumns.Inactive).ToUpper().Trim() == "FALSE" ? "Active" : "Inactive";

                    result.Add(provinfo);
                }
                cmd.Connection.Close();
                return result;
            }
            catch (Exception exc)
            {
                // Mapping or shared-database errors raised inside the loop also land here, so one
                // failing row stops the whole list.
                BelriBexLogging.WriteErrorLogFile("Error: " + exc.Message + exc.StackTrace);
                throw;
            }
            finally
            {
                if (dr != null)
                {
                    dr = null;
                }
                if (cmd != null)
                {
                    cmd.Connection.Close();
                    cmd = null;
                }
            }
        }
        #endregion

        #region private HL7SmackDataTable Smacker_UpdateSmackTable(UpdateSmackTableEventArgs updates)

        /// <summary>
        /// This handler answers the Smacker's update request only while mapping is enabled, saving
        /// the changes and returning the refreshed table. With mapping off it returns null.
        /// </summary>
        private HL7SmackDataTable Smacker_UpdateSmackTable(UpdateSmackTableEventArgs updates)
        {
            // Both checks are needed because EnableMapping is nullable, and null counts as off.
            if (this.EnableMapping != null)
            {
                if (this.EnableMapping.Value)
                {
                    CSharedData.GetSharedData().Parent = this;
                    // The updates are stored first, so the read that follows returns a table that
                    // already contains them.
                    CSharedData.GetSharedData().SetSmackValues(updates);
                    return CSharedData.GetSharedData().GetSmackValue(updates.Library, EProducts.AllScripts);
                }
            }
            // With mapping off, the updates are dropped without touching the shared database.
            return null;
        }
        #endregion

        #region private HL7SmackDataTable Smacker_UpdateSmackTableUnsubscribe(UpdateSmackTableEventArgs updates)

        private HL7SmackDataTable Smacker_UpdateSmackTableUnsubscribe(UpdateSmackTableEventArgs updates)
        {
            return (null);
        }
        #endregion

        #region public void SetPracticeConnectionString( CLoginInfo Info )

        /// <summary>
        /// This builds one Advantage connection string from the login's user, password, server and
        /// server type. It stores the string on the practice connection and pushes the same string
        /// to the patient, scheduling and report helpers. Nothing is opened here;
        /// TestPracticeConnection is what tries the string.
        /// </summary>
        public void SetPracticeConnectionString(CLoginInfo Info)
        {
            string userid = Info.User;
            string password = Info.Pass;
            string server = Info.Server;
            string database = Info.Catalog;
            string servertype = Info.ServerType;

            // The same connection string goes to this component and to the patient, scheduling and
            // report helpers, so they all read the same database. Info.Catalog is read but not
            // used in the string.
            string practiceInfo = @"Data Source = ""{0}""; User ID = ""{1}""; Password = ""{2}""; TableType = ADT; ServerType = {3}";
            // The placeholder order is server, user, password, server type. For example, server
            // "srv1" with server type REMOTE gives Data Source = "srv1"; ...; TableType = ADT;
            // ServerType = REMOTE.
            string connStr = string.Format(practiceInfo, server, userid, password, servertype);
            this.adsPracticeConnection.ConnectionString = connStr;

            CPatientDemographics.GetPDem().SetConnection(connStr);
            CScheduling.GetSch().SetConnection(connStr);
            CReports.GetReports().SetConnection(connStr);
        }
        #endregion

        #region public void SetSharedDataConnectionString( CLoginInfo Info )

        /// <summary>
        /// This uses the same string format as the practice connection, but applies it only to the
        /// shared connection and the shared-data helper. The patient, scheduling and report helpers
        /// keep their practice string.
        /// </summary>
        public void SetSharedDataConnectionString(CLoginInfo Info)
        {
            string userid = Info.User;
            string password = Info.Pass;
            string server = Info.Server;
            string servertype = Info.ServerType;

            string sharedInfo = @"Data Source = ""{0}""; User ID = ""{1}""; Password = ""{2}""; TableType = ADT; ServerType = {3}";

            // Only the shared-data helper gets this string.
            string connStr = string.Format(sharedInfo, server, userid, password, servertype);
            this.adsSharedConnection.ConnectionString = connStr;

            CSharedData.GetSharedData().SetConnection(connStr);
        }
        #endregion

        #region public bool TestPracticeConnection( CLoginInfo li )

        /// <summary>
        /// The li argument is not used. The test opens whatever connection string was set last, and
        /// the connection is closed in every case.
        /// </summary>
        public bool TestPracticeConnection(CLoginInfo li)
        {
            try
            {
                // Opening with the string last set by SetPracticeConnectionString is the whole
                // test. No query is run.
                this.adsPracticeConnection.Open();
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                return false;
            }
            finally
            {
                this.adsPracticeConnection.Close();
            }
            return true;
        }
        #endregion

        #region public bool TestSharedConnection( CLoginInfo li )

        /// <summary>
        /// Advantage errors are logged with their error number, and others with their message.
        /// Either way the result is false, and the connection is closed.
        /// </summary>
        public bool TestSharedConnection(CLoginInfo li)
        {
            try
            {
                // The AdsException clause must stay before the general one, because C# rejects a
                // specific catch placed after a catch that already takes every exception.
                this.adsSharedConnection.Open();
            }
            catch (Advantage.Data.Provider.AdsException e)
            {
                BelriBexLogging.WriteErrorLogFile("Error " + e.Number.ToString() + " in TestSharedConnection: " + e.Message + e.StackTrace);
                return false;
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error in TestSharedConnection: " + e.Message + e.StackTrace);
                return false;
            }
            finally
            {
                this.adsSharedConnection.Close();
            }
            return true;
        }
        #endregion

        #region public void GetPatient( string PatientID, int CaseID, Patient Patientds)

        public void GetPatient(string PatientID, int CaseID, Patient Patientds)
        {
            // The singletons are shared, so each wrapper re-points Parent to this instance before
            // delegating.
            CPatientDemographics.GetPDem().Parent = this;
            CPatientDemographics.GetPDem().GetPatient(PatientID, CaseID, Patientds);
        }
        #endregion

        #region public void CachePatientData( bool bOn )

        public void CachePatientData(bool bOn)
        {
            CPatientDemographics.GetPDem().Parent = this;
            CPatientDemographics.GetPDem().CachePatientData(bOn);
        }
        #endregion

        #region public void GetPatientList( StringCollection PatientList )

        public void GetPatientList(System.Collections.Specialized.StringCollection PatientList)
        {
            CPatientDemographics.GetPDem().Parent = this;
            CPatientDemographics.GetPDem().GetPatientList(PatientList);
        }
        #endregion

        #region public void GetPatientList(StringCollection PatientList, DateTime dtStartFromDate)

        public void GetPatientList(System.Collections.Specialized.StringCollection PatientList, DateTime dtStartFromDate)
        {
            CPatientDemographics.GetPDem().Parent = this;
            CPatientDemographics.GetPDem().GetPatientList(PatientList, dtStartFromDate);
        }
        #endregion

        #region public bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds)

        public bool GetSingleAppointment(int AppointmentID, Appointment Appointmentds)
        {
            CScheduling.GetSch().Parent = this;
            return (CScheduling.GetSch().GetSingleAppointment(AppointmentID, Appointmentds));
        }
        #endregion

        #region public bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo ri, Appointment Appointmentds)

        public bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo ri, Appointment Appointmentds)
        {
            CScheduling.GetSch().Parent = this;
            return (CScheduling.GetSch().GetRepeatingAppointment(AppointmentID, ri, Appointmentds));
        }
        #endregion

        #region public void GetSingleAppointmentList(DateTime StartTime, int WindowWidthDays, ArrayList AppointmentIDs)

        public void GetSingleAppointmentList(DateTime StartTime, int WindowWidthDays, ArrayList AppointmentIDs)
        {
            CScheduling.GetSch().Parent = this;
            CScheduling.GetSch().GetSingleAppointmentList(StartTime, WindowWidthDays, AppointmentIDs);
        }
        #endregion

        #region public void GetSingleRepeatAppointmentList(int RepeatID, ArrayList AppointmentIDs)

        public void GetSingleRepeatAppointmentList(int RepeatID, ArrayList AppointmentIDs)
        {
        }
        #endregion

        #region public void GetRepeatingAppointmentList(ArrayList RptAppointmentIDs)

        /// <summary>
        /// Unlike the other scheduling wrappers, this one also hands the progress event to the
        /// helper, so the helper can report while it builds the repeating list. The delegate is
        /// passed as it stands now, so handlers attached to this instance afterwards are not part
        /// of the copy passed.
        /// </summary>
        public void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs)
        {
            CScheduling.GetSch().Parent = this;
            CScheduling.GetSch().SetUpdateMessageCallBack(this.UpdateMessageEvent);
            CScheduling.GetSch().GetRepeatingAppointmentList(luDate, RptAppointmentIDs);
        }
        #endregion

        #region public void GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates)

        public void GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, System.Collections.Specialized.StringCollection InstanceDates)
        {
            CScheduling.GetSch().Parent = this;
            CScheduling.GetSch().GetRepeatingAppointmentInstances(RptApptID, StartDate, EndDate, InstanceDates);
        }
        #endregion

        #region public void GetS12MessageData(CTrigger trigger, string ConnectionName, ArrayList Messages)

        public void GetS12MessageData(CTrigger trigger, string ConnectionName, ArrayList Messages)
        {
            CScheduling.GetSch().Parent = this;
            CScheduling.GetSch().GetS12MessageData(trigger, ConnectionName, Messages);
        }
        #endregion

        #region public CMessage GetRecentChartIDFromMessageData(CTrigger trigger, string ConnectionName)

        /// <summary>
        /// Only the trigger's IntID and the connection name reach the helper.
        /// </summary>
        public CMessage GetRecentChartIDFromMessageData(CTrigger trigger, string ConnectionName)
        {
            CScheduling.GetSch().Parent = this;
            return (CScheduling.GetSch().GetRecentChartIDFromMessageData(trigger.IntID, ConnectionName));
        }
        #endregion

        #region public bool HasRptAppointmentExpired(int ApptID)

        public bool HasRptAppointmentExpired(int ApptID)
        {
            CScheduling.GetSch().Parent = this;
            return (CScheduling.GetSch().HasRptAppointmentExpired(ApptID));
        }
        #endregion

        #region public void CreateHL7Tables( CLoginInfo Info )

        /// <summary>
        /// Each call builds a new AdsCreateTables and passes the login details straight through, so
        /// table creation does not receive the connection strings stored on this instance.
        /// </summary>
        public void CreateHL7Tables(CLoginInfo Info)
        {
            AdsCreateTables advCreateTables = new AdsCreateTables();
            advCreateTables.CreateHL7Tables(Info);
        }
        #endregion

        #region public void CreateSharedHL7Tables( CLoginInfo Info )

        public void CreateSharedHL7Tables(CLoginInfo Info)
        {
            AdsCreateTables advCreateTables = new AdsCreateTables();
            advCreateTables.CreateSharedHL7Tables(Info);
        }
        #endregion

        #region public void GetConnections(string DatabaseName,string Server, ArrayList Connections)

        /// <summary>
        /// CleanHL7Tables calls this with the practice connection's Database and DataSource to list
        /// the connections it cleans. The helper's third argument is always -1 from here.
        /// </summary>
        public void GetConnections(string DatabaseName, string Server, System.Collections.ArrayList Connections)
        {
            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().GetConnections(DatabaseName, Server, -1, Connections);
        }
        #endregion

        #region public bool CheckPortConflicts( CConnectionInfo ci, ref string OtherServer )

        public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
        {
            CSharedData.GetSharedData().Parent = this;
            return (CSharedData.GetSharedData().CheckPortConflicts(ci, ref OtherServer));
        }
        #endregion

        #region public void GetActivity( CActivityInfo Info )

        /// <summary>
        /// Unlike the neighbouring wrappers, this one leaves the helper's Parent as it is, so the
        /// helper uses whichever instance set it last.
        /// </summary>
        public void GetActivity(CActivityInfo Info)
        {
            CSharedData.GetSharedData().GetActivity(Info);
        }
        #endregion

        #region public void SetActivity( CActivityInfo Info )

        public void SetActivity(CActivityInfo Info)
        {
            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().SetActivity(Info);
        }
        #endregion

        #region public void GetConnection( Int32 ID, ref CConnectionInfo ci )

        public void GetConnection(Int32 ID, ref CConnectionInfo ci)
        {
            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().GetConnection(ID, ref ci);
        }
        #endregion

        #region public void CreateConnection( CConnectionInfo ci )

        /// <summary>
        /// Creating a connection maps to the helper's InsertConnection.
        /// </summary>
        public void CreateConnection(CConnectionInfo ci)
        {
            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().InsertConnection(ci);
        }
        #endregion

        #region public void UpdateConnection( CConnectionInfo ci )

        public void UpdateConnection(CConnectionInfo ci)
        {
            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().UpdateConnection(ci);
        }
        #endregion

        #region public void DeleteConnection( Int32 ConnectionID )

        public void DeleteConnection(Int32 ConnectionID)
        {
            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().DeleteConnection(ConnectionID);
        }
        #endregion

        #region public bool CheckConnectionUpdated( Int32 ID, DateTime Time )

        public bool CheckConnectionUpdated(Int32 ID, DateTime Time)
        {
            CSharedData.GetSharedData().Parent = this;
            return (CSharedData.GetSharedData().CheckConnectionUpdated(ID, Time));
        }
        #endregion

        #region public bool PracticeIDExists( string ID )

        public bool PracticeIDExists(string ID)
        {
            CSharedData.GetSharedData().Parent = this;
            return (CSharedData.GetSharedData().PracticeIDExists(ID));
        }
        #endregion

        #region public void GetTrigger( string TriggerID, ref CTrigger trig )

        /// <summary>
        /// This reads one trigger by ID through GetTriggerData. Because GetTriggerData drops
        /// triggers created by this same target system, such a trigger is never returned here, and
        /// trig keeps its incoming value.
        /// </summary>
        public void GetTrigger(string TriggerID, ref CTrigger trig)
        {
            System.Collections.ArrayList tempAL = new System.Collections.ArrayList();

            StringBuilder SB_SQL = new StringBuilder("SELECT ");
            // BuildColumnList turns the twelve HL7TriggerColumns names into the SELECT list in
            // declaration order, which is the ordinal order that GetTriggerData reads.
            SB_SQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(CAdvantage.HL7TriggerColumns))));
            SB_SQL.Append(" FROM [HL7Trigger] ");
            // SqlText doubles quotes, so an ID such as ab'c is sent as 'ab''c'.
            SB_SQL.Append(" WHERE [ID]='" + SqlText(TriggerID) + "'");

            string StrSQL = SB_SQL.ToString();

            if (this.UpdateMessageEvent != null)
            {
                this.UpdateMessageEvent("Getting trigger: " + TriggerID + ".");
            }
            GetTriggerData(StrSQL, tempAL);

            // trig is left as passed in unless exactly one row matches.
            if (tempAL.Count == 1)
            {
                trig = (CTrigger)tempAL[0];
            }
        }
        #endregion

        #region public bool HasDeleteApptTrigger()

        public bool HasDeleteApptTrigger()
        {
            // not needed for advantage database. only for sqlserver locking databases
            return false;
        }
        #endregion

        #region public bool CleanHL7TriggersWithInSameCycle(bool bHasDeleteApptTrigger)

        /// <summary>
        /// This returns true if either pass hit a database error, and false when both ran cleanly,
        /// including when there was nothing to collapse. Blank IDs are normalised first because
        /// both passes key on CharID being empty and IntID being -1.
        /// </summary>
        public bool CleanHL7TriggersWithInSameCycle(bool bHasDeleteApptTrigger)
        {
            // resetting any blank fields that need to be null or empty
            UpdateTriggerTableForBlanks();

            bool bIsErrors = false;

            // The chart pass runs first. The integer pass runs even when the chart pass failed,
            // because a failure only sets the flag.
            if (GetAndUpdateCycleCharIDADVTriggers() == true)
            {
                bIsErrors = true;
            }
            if (GetAndUpdateCycleIntIDADVTriggers() == true)
            {
                bIsErrors = true;
            }
            return bIsErrors;
        }
        #endregion

        #region public bool GetAndUpdateCycleCharIDADVTriggers()

        /// <summary>
        /// This returns true only when the query or its per-ID updates threw. Errors inside
        /// UpdateCycleTriggersByCharID are logged and swallowed there, so they do not set the flag.
        /// </summary>
        public bool GetAndUpdateCycleCharIDADVTriggers()
        {
            AdsDataReader dr = null;
            string charID = "";
            bool bDbError = false;
            DateTime CurrentDateTrigger;
            int intMonth, intDay;
            string strMonth, strDay;
            int intHour, intMinute, intSecond;
            string strHour, strMinute, strSecond;
            string strCreateQueryDt;

            StringBuilder builder;
            string SQL;
            AdsConnection ADVConnection;
            AdsCommand cmd;

            CurrentDateTrigger = CurrentTriggerProcessDate;
            intMonth = CurrentDateTrigger.Month;
            intDay = CurrentDateTrigger.Day;
            strMonth = CurrentDateTrigger.Month.ToString();
            strDay = CurrentDateTrigger.Day.ToString();
            // '0' is a char and ToString() returns a string, so + concatenates them. Month 3
            // becomes "03", not a character code plus 3.
            if (intMonth < 10)
            {
                strMonth = '0' + intMonth.ToString();
            }
            if (intDay < 10)
            {
                strDay = '0' + intDay.ToString();
            }

            CurrentDateTrigger = CurrentTriggerProcessDate;

            intHour = CurrentTriggerProcessDate.Hour;
            intMinute = CurrentTriggerProcessDate.Minute;
            intSecond = CurrentTriggerProcessDate.Second;
            strHour = CurrentTriggerProcessDate.Hour.ToString();
            strMinute = CurrentTriggerProcessDate.Minute.ToString();
            strSecond = CurrentTriggerProcessDate.Second.ToString();
            // Hour, minute and second are padded the same way, so 9 becomes "09" while 12 stays
            // "12".
            if (intHour < 10)
            {
                strHour = '0' + intHour.ToString();
            }
            if (intMinute < 10)
            {
                strMinute = '0' + intMinute.ToString();
            }
            if (intSecond < 10)
            {
                strSecond = '0' + intSecond.ToString();
            }
            // This builds an Advantage SQL_TimeStamp literal, zero-padding each field to two
            // digits and the milliseconds to three. For example, 3/7 at 9:05:04 with 5 ms gives
            // "YYYY-03-07 09:05:04.005".
            strCreateQueryDt = CurrentTriggerProcessDate.Year + "-" + strMonth + "-" + strDay + " " + strHour + ":" + strMinute + ":" + strSecond + "." + CurrentTriggerProcessDate.Millisecond.ToString("000");

            // This finds chart IDs with more than one pending (Status 0), unprocessed trigger
            // created no later than the cycle time. IntID = -1 marks a chart-keyed trigger, and
            // only those take part here.
            builder = new StringBuilder("SELECT [CharID] FROM [HL7Trigger]");
            builder.Append(" WHERE [IntID] = -1 AND [Status] = 0");
            builder.Append(" AND ([CreateDt] <= CONVERT('" + strCreateQueryDt + "', SQL_TimeStamp))");
            builder.Append(" AND ([LastProcessedDt] IS NULL)");
            builder.Append(" GROUP BY [CharID]");
            builder.Append(" HAVING COUNT(*) > 1");
            SQL = builder.ToString();

            // This uses a separate connection because UpdateCycleTriggersByCharID opens and closes
            // the shared practice connection while this reader is still open.
            ADVConnection = new AdsConnection();
            ADVConnection.ConnectionString = adsPracticeConnection.ConnectionString;
            cmd = new AdsCommand(SQL, ADVConnection);

            try
            {
                ADVConnection.Open();
                dr = cmd.ExecuteReader();

                // Each CharID is collapsed as soon as it is read, while this reader is still open
                // on its own connection.
                while (dr.Read())
                {
                    // Triggers with a NULL CharID group together under NULL, and that group is
                    // skipped here.
                    if (dr.IsDBNull(0) == false)
                    {
                        charID = dr.GetString(0);

                        UpdateCycleTriggersByCharID(charID);
                    }
                }
            }
            catch (Exception)
            {
                // Only the flag survives. The exception itself is not logged here, unlike failures
                // inside the per-ID updates.
                bDbError = true;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                // The private connection is closed in every case, after the reader.
                ADVConnection.Close();
            }

            // True means the grouping query or its reading failed. An empty group list returns
            // false.
            return (bDbError);
        }
        #endregion

        #region public bool GetAndUpdateCycleIntIDADVTriggers()

        public bool GetAndUpdateCycleIntIDADVTriggers()
        {
            AdsDataReader dr = null;
            string IntID = "";
            bool bDbError = false;
            DateTime CurrentDateTrigger;
            int intMonth, intDay;
            string strMonth, strDay;
            int intHour, intMinute, intSecond;
            string strHour, strMinute, strSecond;
            string strCreateQueryDt;

            StringBuilder builder;
            string SQL;
            AdsConnection ADVConnection;
            AdsCommand cmd;

            CurrentDateTrigger = this.CurrentTriggerProcessDate;
            intMonth = CurrentDateTrigger.Month;
            intDay = CurrentDateTrigger.Day;
            strMonth = CurrentDateTrigger.Month.ToString();
            strDay = CurrentDateTrigger.Day.ToString();
            if (intMonth < 10)
            {
                strMonth = '0' + intMonth.ToString();
            }
            if (intDay < 10)
            {
                strDay = '0' + intDay.ToString();
            }

            CurrentDateTrigger = CurrentTriggerProcessDate;

            intHour = this.CurrentTriggerProcessDate.Hour;
            intMinute = CurrentTriggerProcessDate.Minute;
            intSecond = CurrentTriggerProcessDate.Second;
            strHour = this.CurrentTriggerProcessDate.Hour.ToString();
            strMinute = CurrentTriggerProcessDate.Minute.ToString();
            strSecond = CurrentTriggerProcessDate.Second.ToString();
            if (intHour < 10)
            {
                strHour = '0' + intHour.ToString();
            }
            if (intMinute < 10)
            {
                strMinute = '0' + intMinute.ToString();
            }
            if (intSecond < 10)
            {
                strSecond = '0' + intSecond.ToString();
            }
            // This uses the same zero-padded timestamp format as
            // GetAndUpdateCycleCharIDADVTriggers.
            strCreateQueryDt = CurrentTriggerProcessDate.Year + "-" + strMonth + "-" + strDay + " " + strHour + ":" + strMinute + ":" + strSecond + "." + CurrentTriggerProcessDate.Millisecond.ToString("000");

            // This finds integer IDs with more than one pending trigger that has no CharID,
            // leaving out TableType 2. Each of these IDs is then collapsed to its newest trigger.
            builder = new StringBuilder("SELECT [IntID] FROM [HL7Trigger]");
            builder.Append(" WHERE ([CharID] IS NULL OR [CharID] = '') AND [Status] = 0  AND [TableType] <> 2");
            builder.Append(" AND ([CreateDt] <= CONVERT('" + strCreateQueryDt + "', SQL_TimeStamp))");
            builder.Append(" AND ([LastProcessedDt] IS NULL)");
            builder.Append(" GROUP BY [IntID]");
            builder.Append(" HAVING COUNT(*) > 1");
            SQL = builder.ToString();

            // This uses a separate connection so the per-ID updates can use the practice
            // connection while this reader stays open.
            ADVConnection = new AdsConnection();
            ADVConnection.ConnectionString = adsPracticeConnection.ConnectionString;
            cmd = new AdsCommand(SQL, ADVConnection);

            try
            {
                ADVConnection.Open();
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr.IsDBNull(0) == false)
                    {
                        // The integer is turned into its text form here, so 4521 becomes "4521",
                        // and that text is placed unquoted in the update.
                        IntID = dr.GetInt32(0).ToString();

                        UpdateCycleTriggersByIntID(IntID);
                    }
                }
            }
            catch (Exception)
            {
                bDbError = true;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                ADVConnection.Close();
            }

            return (bDbError);
        }
        #endregion

        #region private void UpdateCycleTriggersByCharID( string CharID )

        /// <summary>
        /// This marks the older pending duplicates for one chart ID as processed and keeps the
        /// newest one. Errors are logged and swallowed, so one failing CharID does not stop the
        /// caller's loop over the others.
        /// </summary>
        private void UpdateCycleTriggersByCharID(string CharID)
        {
            AdsCommand cmd = new AdsCommand();

            try
            {
                int intMonth, intDay;
                string strMonth, strDay;
                int intHour, intMinute, intSecond;
                string strHour, strMinute, strSecond;
                string SQL;
                string strCreateQueryDt;

                // The timestamp literal is rebuilt from CurrentTriggerProcessDate rather than
                // passed in, so it matches the caller's literal only while that property is
                // unchanged.
                intMonth = this.CurrentTriggerProcessDate.Month;
                intDay = this.CurrentTriggerProcessDate.Day;
                strMonth = this.CurrentTriggerProcessDate.Month.ToString();
                strDay = this.CurrentTriggerProcessDate.Day.ToString();

                if (intMonth < 10)
                {
                    strMonth = '0' + intMonth.ToString();
                }
                if (intDay < 10)
                {
                    strDay = '0' + intDay.ToString();
                }

                intHour = this.CurrentTriggerProcessDate.Hour;
                intMinute = this.CurrentTriggerProcessDate.Minute;
                intSecond = this.CurrentTriggerProcessDate.Second;
                strHour = this.CurrentTriggerProcessDate.Hour.ToString();
                strMinute = this.CurrentTriggerProcessDate.Minute.ToString();
                strSecond = this.CurrentTriggerProcessDate.Second.ToString();
                if (intHour < 10)
                {
                    strHour = '0' + intHour.ToString();
                }
                if (intMinute < 10)
                {
                    strMinute = '0' + intMinute.ToString();
                }
                if (intSecond < 10)
                {
                    strSecond = '0' + intSecond.ToString();
                }
                // This uses the same timestamp literal as the selecting query, so the update sees
                // exactly the set of rows that was counted there.
                strCreateQueryDt = this.CurrentTriggerProcessDate.Year + "-" + strMonth + "-" + strDay + " " + strHour + ":" + strMinute + ":" + strSecond + "." + this.CurrentTriggerProcessDate.Millisecond.ToString("000");

                // The newest matching trigger, picked by TOP 1 ordered by CreateDt descending, is
                // excluded. Every older pending duplicate for this CharID is marked Status 1 with
                // a LastProcessedDt, so only one change per chart is processed in this cycle. The
                // inner query uses CreateDt < while the outer query uses <=.
                SQL = "UPDATE [HL7Trigger] SET [Status] = 1, [LastProcessedDt] = Now() WHERE [ID] NOT IN ( SELECT TOP 1 T1.[ID] FROM [HL7Trigger] T1 WHERE T1.[CharID] = '" + CharID.Replace("'", "''") + "' AND (T1.[IntID] = -1) AND T1.[Status] = 0 AND (T1.[CreateDt] < CONVERT('" + strCreateQueryDt + "', SQL_TimeStamp)) AND (T1.[LastProcessedDt] IS NULL) ORDER BY T1.[CreateDt] DESC ) AND [CharID] = '" + CharID.Replace("'", "''") + "' AND ([IntID] = -1) AND [Status] = 0 AND ([CreateDt] <= CONVERT('" + strCreateQueryDt + "', SQL_TimeStamp)) AND ([LastProcessedDt] IS NULL) ";

                // With event logging on, the full statement is written to the event log before it
                // runs.
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Updating from HL7Trigger table for messages: " + SQL);
                }

                // Example: chart C1 has pending triggers created at 09:00, 09:05 and 09:10, and
                // the cycle time is 09:15. The subquery picks the 09:10 trigger. The 09:00 and
                // 09:05 rows get Status 1 and a LastProcessedDt, and only the 09:10 trigger stays
                // pending.
                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error Updating from HL7Trigger table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }
        #endregion

        #region private void UpdateCycleTriggersByIntID( string IntID )

        /// <summary>
        /// This is the integer-ID counterpart of UpdateCycleTriggersByCharID. It keeps the newest
        /// pending trigger for IntID, marks the rest processed, and logs and swallows any error.
        /// </summary>
        private void UpdateCycleTriggersByIntID(string IntID)
        {
            AdsCommand cmd = new AdsCommand();

            try
            {
                int intMonth, intDay;
                string strMonth, strDay;
                int intHour, intMinute, intSecond;
                string strHour, strMinute, strSecond;
                string SQL;
                string strCreateQueryDt;

                intMonth = this.CurrentTriggerProcessDate.Month;
                intDay = this.CurrentTriggerProcessDate.Day;
                strMonth = this.CurrentTriggerProcessDate.Month.ToString();
                strDay = this.CurrentTriggerProcessDate.Day.ToString();
                if (intMonth < 10)
                {
                    strMonth = '0' + intMonth.ToString();
                }
                if (intDay < 10)
                {
                    strDay = '0' + intDay.ToString();
                }

                intHour = this.CurrentTriggerProcessDate.Hour;
                intMinute = this.CurrentTriggerProcessDate.Minute;
                intSecond = this.CurrentTriggerProcessDate.Second;
                strHour = this.CurrentTriggerProcessDate.Hour.ToString();
                strMinute = this.CurrentTriggerProcessDate.Minute.ToString();
                strSecond = this.CurrentTriggerProcessDate.Second.ToString();
                if (intHour < 10)
                {
                    strHour = '0' + intHour.ToString();
                }
                if (intMinute < 10)
                {
                    strMinute = '0' + intMinute.ToString();
                }
                if (intSecond < 10)
                {
                    strSecond = '0' + intSecond.ToString();
                }
                strCreateQueryDt = this.CurrentTriggerProcessDate.Year + "-" + strMonth + "-" + strDay + " " + strHour + ":" + strMinute + ":" + strSecond + "." + this.CurrentTriggerProcessDate.Millisecond.ToString("000");

                // This keeps the newest pending trigger for the IntID and marks the older
                // duplicates processed. Rows with TableType 2 are never touched here. IntID is
                // concatenated as a number, so it must be the numeric text produced by
                // GetAndUpdateCycleIntIDADVTriggers.
                SQL = "UPDATE [HL7Trigger] SET [Status] = 1, [LastProcessedDt] = Now() WHERE [ID] NOT IN ( SELECT TOP 1 T1.[ID] FROM [HL7Trigger] T1 WHERE T1.[IntID] = " + IntID + " AND (T1.[CharID] IS NULL OR T1.[CharID] = '') AND T1.[Status] = 0  AND T1.[TableType] <> 2 AND (T1.[CreateDt] <= CONVERT('" + strCreateQueryDt + "', SQL_TimeStamp)) AND (T1.[LastProcessedDt] IS NULL) ORDER BY T1.[CreateDt] DESC ) AND [IntID] = " + IntID + " AND ([CharID] IS NULL OR [CharID] = '') AND [Status] = 0 AND [TableType] <> 2 AND ([CreateDt] <= CONVERT('" + strCreateQueryDt + "', SQL_TimeStamp)) AND ([LastProcessedDt] IS NULL) ";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Updating from HL7Trigger table for messages: " + SQL);
                }

                // Example: appointment 4521 has pending triggers created at 08:00 and 08:30, with
                // a cycle time of 09:00. The 08:30 trigger stays pending and the 08:00 one is
                // marked Status 1. Both the subquery and the outer filter use <= here, so a
                // trigger created exactly at the cycle time counts as the newest.
                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error Updating from HL7Trigger table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }
        #endregion

        #region public void GetTriggers(eTriggerStatus Status, ArrayList Triggers, bool bProcessDeleteMsgFirst)

        /// <summary>
        /// Triggers come back in CreateDt order. bProcessDeleteMsgFirst does not change the query.
        /// </summary>
        public void GetTriggers(eTriggerStatus Status, ArrayList Triggers, bool bProcessDeleteMsgFirst)
        {

            string SQLDate = "";
            string Time = "";

            StringBuilder SB_SQL = new StringBuilder("SELECT ");
            SB_SQL.Append(Utils.BuildColumnList(Enum.GetNames(typeof(CAdvantage.HL7TriggerColumns))));
            SB_SQL.Append(" FROM [HL7Trigger] ");

            // Status All applies no filter at all. Any other status is limited to triggers created
            // by the current process date.
            if (Status != eTriggerStatus.All)
            {
                // (int)Status puts the enum's numeric value into the filter, so the stored Status
                // column must use the same numbering as eTriggerStatus.
                SB_SQL.Append(" WHERE ( [Status]=" + (int)Status);
                // The date is month/day/year without padding, and the time is
                // TimeOfDay.ToString(). For example, 9:05:04 on March 7 gives "3/7/" plus the
                // year, then " 09:05:04". A nonzero fraction of a second adds seven digits after a
                // dot, as in 09:05:04.0050000.
                SQLDate = this.CurrentTriggerProcessDate.Month + "/" + this.CurrentTriggerProcessDate.Day + "/" + this.CurrentTriggerProcessDate.Year;
                Time = this.CurrentTriggerProcessDate.TimeOfDay.ToString();

                // CreateDt is a sql timestamp, so the current process date is cast to one for the comparison
                if (Status == eTriggerStatus.WaitForRetry)
                {
                    // Both branches use the same date bound. They differ only in the OR clause
                    // that the else branch appends.
                    SB_SQL.Append(" AND [CreateDt] <= CAST ('" + SQLDate + " " + Time + "' AS SQL_TIMESTAMP) )");
                }
                else
                {
                    SB_SQL.Append(" AND [CreateDt] <= CAST ('" + SQLDate + " " + Time + "' AS SQL_TIMESTAMP) )");
                    // In the non-retry case, unprocessed triggers with TableType 2 and EventType 6
                    // are returned regardless of status or date. This is because of the OR outside
                    // the closing parenthesis.
                    SB_SQL.Append(" OR ([TableType] = 2 AND [EventType] = 6 AND [LastProcessedDt] IS NULL) ");
                }
            }

            // Oldest first, so callers process and search the list in creation order.
            SB_SQL.Append(" ORDER BY [CreateDt]");

            string strSQLTriggers = SB_SQL.ToString();

            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Getting triggers ready to process with query: " + strSQLTriggers);
            }

            if (this.UpdateMessageEvent != null)
            {
                this.UpdateMessageEvent("Adding triggers with status: " + Status + ".");
            }

            // Rows created by this same target system are dropped inside GetTriggerData, so
            // Triggers can end up shorter than the query's result.
            GetTriggerData(strSQLTriggers, Triggers);
        }
        #endregion

        #region private void GetTriggerData( string SQL, ArrayList Triggers )

        /// <summary>
        /// Each column falls back to a default when it is NULL or unreadable: "" for text, -1 for
        /// IDs, UNKNOWN for types, All for status, OpenBracket for CreatedBy. A bad column
        /// therefore never drops the row. Reader errors outside these fields are wrapped in
        /// HL7DBException.
        /// </summary>
        private void GetTriggerData(string SQL, ArrayList Triggers)
        {
            AdsDataReader dr = null;
            // Only spaces are trimmed. ID and ErrorMsg lose them at both ends, and CharID only at
            // the end.
            char[] charsToTrim = { ' ' };
            AdsCommand cmd = new AdsCommand(SQL, this.adsPracticeConnection);
            try
            {
                cmd = new AdsCommand(SQL, this.adsPracticeConnection);

                cmd.Connection.Open();
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A new CTrigger is made for each row, so fallback values never carry over
                    // from the previous row.
                    CTrigger trig = new CTrigger();
                    // set the defaults
                    if (dr.IsDBNull((int)HL7TriggerColumns.ID) == false)
                    {
                        try
                        {
                            trig.ID = dr.GetString((int)HL7TriggerColumns.ID);
                            if (trig.ID.Length > 0)
                                trig.ID = trig.ID.Trim(charsToTrim);
                        }
                        catch (Exception)
                        {
                            trig.ID = "";
                        }
                    }
                    else
                    {
                        trig.ID = "";
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.HL7MsgType) == false)
                    {
                        try
                        {
                            // Integer columns are cast to enums without a range check. A stored
                            // number with no matching member becomes an unnamed enum value rather
                            // than UNKNOWN_MESSAGE; only NULL or an unreadable column falls back.
                            trig.HL7MsgType = (eHL7MessageType)dr.GetInt32((int)HL7TriggerColumns.HL7MsgType);
                        }
                        catch (Exception)
                        {
                            trig.HL7MsgType = eHL7MessageType.UNKNOWN_MESSAGE;
                        }
                    }
                    else
                    {
                        trig.HL7MsgType = eHL7MessageType.UNKNOWN_MESSAGE;
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.EventType) == false)
                    {
                        try
                        {
                            trig.EventType = (eHL7EventType)dr.GetInt32((int)HL7TriggerColumns.EventType);
                        }
                        catch (Exception)
                        {
                            trig.EventType = eHL7EventType.UNKNOWN_EVENT;
                        }
                    }
                    else
                    {
                        trig.EventType = eHL7EventType.UNKNOWN_EVENT;
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.CreateDt) == false)
                    {
                        try
                        {
                            trig.CreateDt = dr.GetDateTime((int)HL7TriggerColumns.CreateDt);
                        }
                        catch (Exception)
                        {
                            // An unreadable CreateDt becomes the read time, but a NULL one stays
                            // null. RemoveDeletedAppointment returns early on null.
                            trig.CreateDt = DateTime.Now;
                        }
                    }
                    else
                    {
                        trig.CreateDt = null;
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.CharID) == false)
                    {
                        try
                        {
                            trig.CharID = dr.GetString((int)HL7TriggerColumns.CharID).TrimEnd(charsToTrim);
                        }
                        catch (Exception)
                        {
                            trig.CharID = "";
                        }
                    }
                    else
                    {
                        trig.CharID = "";
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.IntID) == false)
                    {
                        try
                        {
                            // -1 is the same marker the chart-keyed queries use for IntID, so an
                            // unreadable IntID makes the trigger look chart-keyed.
                            trig.IntID = dr.GetInt32((int)HL7TriggerColumns.IntID);
                        }
                        catch (Exception)
                        {
                            trig.IntID = -1;
                        }
                    }
                    else
                    {
                        trig.IntID = -1;
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.CaseID) == false)
                    {
                        try
                        {
                            trig.CaseID = dr.GetInt32((int)HL7TriggerColumns.CaseID);
                        }
                        catch (Exception)
                        {
                            trig.CaseID = -1;
                        }
                    }
                    else
                    {
                        trig.CaseID = -1;
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.TableType) == false)
                    {
                        try
                        {
                            trig.TableType = (eTriggerTableType)dr.GetInt32((int)HL7TriggerColumns.TableType);
                        }
                        catch (Exception)
                        {
                            trig.TableType = eTriggerTableType.Other;
                        }
                    }
                    else
                    {
                        trig.TableType = eTriggerTableType.Other;
                    }
                    if (dr.IsDBNull((int)HL7TriggerColumns.ErrorMsg) == false)
                    {
                        try
                        {
                            trig.ErrorMsg = dr.GetString((int)HL7TriggerColumns.ErrorMsg);
                            if (trig.ErrorMsg.Length > 0)
                                trig.ErrorMsg = trig.ErrorMsg.Trim(charsToTrim);
                        }
                        catch (Exception)
                        {
                            trig.ErrorMsg = "";
                        }
                    }
                    else
                    {
                        trig.ErrorMsg = "";
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.Status) == false)
                    {
                        try
                        {
                            // A NULL Status becomes All, the same value that GetTriggers uses to
                            // mean no filter.
                            trig.Status = (eTriggerStatus)dr.GetInt32((int)CAdvantage.HL7TriggerColumns.Status);
                        }
                        catch (Exception)
                        {
                            trig.Status = eTriggerStatus.All;
                        }
                    }
                    else
                    {
                        trig.Status = eTriggerStatus.All;
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.LastProcessedDt) == false)
                    {
                        try
                        {
                            // When LastProcessedDt is NULL, nothing is assigned, so the field
                            // keeps what new CTrigger() gave it. This is the only column without
                            // an explicit fallback.
                            trig.LastProcessedDt = dr.GetDateTime((int)HL7TriggerColumns.LastProcessedDt);
                        }
                        catch (Exception)
                        {
                            trig.LastProcessedDt = DateTime.Now;
                        }
                    }

                    if (dr.IsDBNull((int)HL7TriggerColumns.CreatedBy) == false)
                    {
                        try
                        {
                            trig.CreatedBy = (eTargetSystem)dr.GetInt32((int)HL7TriggerColumns.CreatedBy);
                        }
                        catch (Exception)
                        {
                            trig.CreatedBy = eTargetSystem.OpenBracket; // because CreatedBy is storing the app connection enum type value in the database, if it has one, might as well use it
                        }
                    }
                    else
                    {
                        trig.CreatedBy = eTargetSystem.OpenBracket; // because CreatedBy is storing the app connection enum type value in the database, if it has one, might as well use it
                    }

                    // TFS 9235 -- Add processing of self-generated messages if this is not what is generating. This is to process messages in queue after
                    // database changes there are run
                    if (this.ConnectionType == trig.CreatedBy)
                    {
                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("GetTriggerData()->ConnectionType == trig.CreatedBy " + this.ConnectionType + " trig.CreatedBy = " + trig.CreatedBy);
                        }
                        // Skipped rows are not marked in the database. They are only left out of
                        // this list.
                        continue;
                    }

                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("GetTriggerData()->Add == trig.EventType " + trig.EventType + " trig.IntID = " + trig.IntID + " trig.TableType = " + trig.TableType);
                    }

                    Triggers.Add(trig);
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                // The HL7DBException always carries the label GetTriggers, whichever method
                // supplied the SQL.
                throw (new HL7DBException("GetTriggers", e));
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                // Disposing the command does not dispose the shared practice connection, which the
                // next call reuses.
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }
        #endregion

        #region public void SetTriggerStatus( string triggerID, eTriggerStatus status )

        /// <summary>
        /// This writes a trigger's status directly by ID. Calls made before the last connection in
        /// the practice return without touching the database and give the caller no sign of it. For
        /// example, with three connections only the call made while CurrentConnectionCount is 3
        /// writes.
        /// </summary>
        public void SetTriggerStatus(string triggerID, eTriggerStatus status)
        {
            // only set it right now if this is the last connection
            if (this.CurrentConnectionCount == this.ConnectionsInPractice)
            {
                StringBuilder query = new StringBuilder("UPDATE [HL7Trigger] SET Status=");
                query.Append((int)status);
                if (status == eTriggerStatus.Processed)
                {
                    // Only Processed also stamps LastProcessedDt with the current time. Other
                    // statuses leave that column as it was.
                    query.Append(", LastProcessedDt='" + BelriBex.Common.Utilities.Utils.AdvDTString(DateTime.Now) + "'");
                }
                query.Append(" WHERE [ID]='" + SqlText(triggerID) + "'");

                string SQL = query.ToString();

                AdsCommand cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                try
                {
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                    throw (new HL7DBException("SetTriggerStatus", e));
                }
                finally
                {
                    cmd.Connection.Close();
                    cmd.Dispose();
                }
            }
        }
        #endregion

        #region public void SetS12RepeatTriggerToProcessed( int AptID )

        /// <summary>
        /// This loads Ready triggers up to the cycle time, plus the rows added by the OR clause in
        /// GetTriggers, and marks the first S12 match for AptID. If nothing matches, nothing is
        /// written.
        /// </summary>
        public void SetS12RepeatTriggerToProcessed(int AptID)
        {
            ArrayList tempAL = new ArrayList();

            // Get only the trigger records with Ready status
            GetTriggers(eTriggerStatus.Ready, tempAL, false);
            // Only the earliest Ready S12 trigger for the appointment is changed. UpdateTrigger
            // keeps S12 schedule-response rows rather than deleting them.
            foreach (CTrigger trig in tempAL)
            {
                if (trig.IntID == AptID && trig.EventType == eHL7EventType.SchedulingScheduleRecordResponse)
                {
                    trig.Status = eTriggerStatus.Processed;
                    // UpdateTrigger keeps the row only when its TableType is also ScheduledEvents.
                    // An S12 trigger of any other table type is deleted together with its messages
                    // and data.
                    UpdateTrigger(trig);
                    break;
                }
            }
        }
        #endregion

        #region public void GetS12Trigger(Int32 IntID, ref CTrigger trig)

        /// <summary>
        /// Status All applies no WHERE clause, so this reads the whole trigger table and searches
        /// it in memory. The first S12 trigger for IntID in creation order wins, and trig stays
        /// unchanged when none is found.
        /// </summary>
        public void GetS12Trigger(Int32 IntID, ref CTrigger trig)
        {
            ArrayList tempAL = new ArrayList();

            // Get only the trigger records with All status. An S12 message cannot get its data out of the message data table because
            // it never becomes a message in hl7messages table, thus not getting created into an actual message data instance.
            // Its data is in the S12 trigger row itself. This also means it can be created twice.
            GetTriggers(eTriggerStatus.All, tempAL, false);
            foreach (CTrigger trig0 in tempAL)
            {
                if (trig0.IntID == IntID && trig0.EventType == eHL7EventType.SchedulingScheduleRecordResponse)
                {
                    trig = trig0;
                    break;
                }
            }
        }
        #endregion

        #region public void UpdateTrigger( CTrigger Trigger )

        /// <summary>
        /// Processed triggers are either kept with their new status or deleted together with their
        /// messages and data. Any other status rewrites the trigger's columns. All failures are
        /// logged and rethrown wrapped in HL7DBException, so an inner HL7DBException arrives
        /// wrapped a second time.
        /// </summary>
        public void UpdateTrigger(CTrigger Trigger)
        {
            StringBuilder query = new StringBuilder("UPDATE [HL7Trigger] SET ");
            try
            {
                // A processed trigger is deleted together with its messages and data rows. Only
                // processed S12 schedule-response triggers are kept, so the scheduled messages can
                // still be ordered later.
                if (Trigger.Status == eTriggerStatus.Processed)
                {
                    if (Trigger.TableType == eTriggerTableType.ScheduledEvents && Trigger.EventType == eHL7EventType.SchedulingScheduleRecordResponse)
                    {
                        // we need to keep this so CSC can put all the messages in order and wait for an UPDATE before processing.
                        // The row stays, but its new status is written so it is no longer read as Ready.
                        AdsCommand cmdStatus = new AdsCommand("UPDATE [HL7Trigger] SET [Status] = ? WHERE [ID] = ?", this.adsPracticeConnection);
                        // The ? markers are positional, so parameter 0 binds Status and parameter
                        // 1 binds ID.
                        cmdStatus.Parameters.Add(0, (int)Trigger.Status);
                        cmdStatus.Parameters.Add(1, Trigger.ID);
                        try
                        {
                            // This block has no catch, so a failure goes to the outer catch, which
                            // logs and wraps it.
                            cmdStatus.Connection.Open();
                            cmdStatus.ExecuteNonQuery();
                        }
                        finally
                        {
                            cmdStatus.Connection.Close();
                            cmdStatus.Dispose();
                        }
                    }
                    else
                    {
                        // let's clear this trigger from the databases, kinda tired of the boat anchor triggers. Also need to clear all
                        // its message data table and hl7messages rows. There will be a lot of sob messages for processed messages
                        // and not many outbounds

                        string strSQL = "SELECT HL7MessageData.ID, HL7MessageData.Message FROM HL7MessageData INNER JOIN HL7Messages ON HL7MessageData.ID = HL7Messages.MessageDataID INNER JOIN HL7Trigger ON HL7Messages.TriggerID = HL7Trigger.ID WHERE (HL7Trigger.ID = '" + SqlText(Trigger.ID) + "')";
                        // Message data IDs are collected before any delete, because once the
                        // HL7Messages rows are gone the join can no longer find them.
                        ArrayList messageData = GetMessageData(strSQL);

                        strSQL = "SELECT ID, TriggerID, MessageDataID, Connection, AptRepeatDate, ErrorMsg, xferDate, xferCount, Direction, Ignore, Status FROM HL7Messages WHERE (TriggerID = '" + SqlText(Trigger.ID) + "')";
                        // This query names only the eleven HL7Messages columns, so GetMessages
                        // skips the message text for these rows.
                        ArrayList messages = GetMessages(strSQL);

                        // string to store our query in
                        string SQL = string.Empty;

                        // Delete the message data table row
                        if (messageData != null & messageData.Count > 0)
                        {
                            // Each row is deleted with its own statement through Execute. A
                            // failure stops the sequence, and rows already deleted stay deleted.
                            foreach (CMessageData data in messageData)
                            {
                                SQL = "DELETE FROM [HL7MessageData] WHERE [ID]='" + SqlText(data.ID) + "'";

                                Execute(SQL);
                            }
                        }

                        // Delete the message table row
                        if (messages != null & messages.Count > 0)
                        {
                            foreach (CMessage msg in messages)
                            {
                                // msg.ID is an integer, so it goes into the statement unquoted.
                                SQL = "DELETE FROM [HL7Messages] WHERE [ID]=" + msg.ID;

                                Execute(SQL);
                            }
                        }

                        // Delete the trigger table row
                        SQL = "DELETE FROM [HL7Trigger] WHERE [ID]='" + SqlText(Trigger.ID) + "'";

                        Execute(SQL);

                        // clear our query string now
                        SQL = string.Empty;
                    }
                }
                else
                {
                    // An unset LastProcessedDt (DateTime.MinValue) leaves the column unchanged.
                    if (Trigger.LastProcessedDt != DateTime.MinValue)
                    {
                        // The enum member's name supplies the column name, so
                        // HL7TriggerColumns.LastProcessedDt becomes [LastProcessedDt].
                        query.Append("[" + HL7TriggerColumns.LastProcessedDt + "] = '" + Utils.AdvDTString(Trigger.LastProcessedDt) + "', ");
                    }

                    // CharID, IntID, CaseID, TableType and Status are always written. Only
                    // LastProcessedDt and ErrorMsg are optional.
                    query.Append("[" + HL7TriggerColumns.CharID + "] = '" + Trigger.CharID.Replace("'", "''") + "', ");
                    query.Append("[" + HL7TriggerColumns.IntID + "] = " + Trigger.IntID + ", ");
                    query.Append("[" + HL7TriggerColumns.CaseID + "] = " + Trigger.CaseID + ", ");
                    query.Append("[" + HL7TriggerColumns.TableType + "] = " + (int)Trigger.TableType + ", ");
                    if (Trigger.ErrorMsg != null)
                    {
                        // Errors mentioning Synchronization are stored but not written to the
                        // error log.
                        if (!Trigger.ErrorMsg.Contains("Synchronization"))
                            BelriBexLogging.WriteErrorLogFile("Error: " + Trigger.ErrorMsg + " in UpdateTrigger( CTrigger Trigger )." + Environment.NewLine);

                        // ErrorMsg is cut to 80 characters before it is written. For example, a
                        // 120-character error is stored as its first 80 characters.
                        if (Trigger.ErrorMsg.Length > 80)
                        {
                            query.Append("[" + HL7TriggerColumns.ErrorMsg + "] = '" + Trigger.ErrorMsg.Substring(0, 80).Replace("'", "''") + "', ");
                        }
                        else
                        {
                            query.Append("[" + HL7TriggerColumns.ErrorMsg + "] = '" + Trigger.ErrorMsg.Replace("'", "''") + "', ");   
                        }
                    }
                    // Status is the one clause without a trailing comma, so it must stay last in
                    // the SET list.
                    query.Append("[" + HL7TriggerColumns.Status + "] = " + (int)Trigger.Status + " ");
                    query.Append(" WHERE [ID]='" + SqlText(Trigger.ID) + "'");

                    string SQL = query.ToString();
                    AdsCommand cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                    try
                    {
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                        throw new HL7DBException("UpdateTrigger. Query being Executed: " + query.ToString(), e);
                    }
                    finally
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                throw (new HL7DBException("UpdateTrigger - Update", e));
            }
        }
        #endregion

        /// <summary>
        /// Every ad-hoc statement goes through here with a 10-second timeout. Failures are logged
        /// and rethrown as HL7DBException with the query text.
        /// </summary>
        private void Execute(string query)
        {
            string SQL = query;


            // The logged statement is the same text that is put into the exception on failure.
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Executing query: " + SQL);
            }

            AdsCommand cmd = new AdsCommand(SQL, this.adsPracticeConnection);
            try
            {
                cmd.CommandTimeout = 10;
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                throw (new HL7DBException("Execute: " + e.Message + Environment.NewLine + "Query to execute: " + query, e));
            }
            finally
            {
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Single quotes are doubled for embedding inside a quoted literal. Null becomes an empty
        /// string, so null and "" match the same rows.
        /// </summary>
        private static string SqlText(string value)
        {
            // For example, a'b becomes a''b, which SQL reads back as a'b inside quotes.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// This parses to an int and formats it back, so only digits with an optional sign reach
        /// the SQL. Whitespace is trimmed, and anything else throws a FormatException.
        /// </summary>
        private static string SqlNumber(string value)
        {
            // NumberStyles.Integer, the default for Int32.Parse, allows surrounding whitespace and
            // a leading sign. So " 42 " gives "42", "+7" gives "7" and "-3" stays "-3", while "4x"
            // or an empty string throws. A null value throws at Trim.
            return Int32.Parse(value.Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        #region public void CreateTrigger( CTrigger Trigger )

        /// <summary>
        /// This inserts one trigger row with an unnamed VALUES list. A new GUID is used when the ID
        /// is empty, and CreateDt is the insert time. A database failure is logged and rethrown as
        /// HL7DBException.
        /// </summary>
        public void CreateTrigger(CTrigger Trigger)
        {
            StringBuilder qry = new StringBuilder();
            // add the guid
            if (Trigger.ID == "")
            {
                // Only an empty ID gets a GUID. A null ID takes the other branch, where SqlText
                // turns it into an empty string, and that empty string is stored as the ID.
                qry.Append("'" + Utils.CreateGUID() + "', ");
            }
            else
            {
                qry.Append("'" + SqlText(Trigger.ID) + "', ");
            }
            // Enums are written as their integer values, the same values that GetTriggerData casts
            // back.
            qry.Append((int)Trigger.HL7MsgType + ", ");
            qry.Append((int)Trigger.EventType + ", ");
            // CreateDt is always the insert time, whatever Trigger.CreateDt holds.
            qry.Append("'" + Utils.AdvDTString(DateTime.Now) + "', ");
            qry.Append("'" + Trigger.CharID.Replace("'", "''") + "', ");
            qry.Append(Trigger.IntID + ", ");
            qry.Append(Trigger.CaseID + ", ");
            qry.Append((int)Trigger.TableType + ", ");
            // A null ErrorMsg is stored as NULL, while an empty one is stored as an empty string.
            if (Trigger.ErrorMsg == null)
            {
                qry.Append("NULL, ");
            }
            else
            {
                qry.Append("'" + Trigger.ErrorMsg.Replace("'", "''") + "', ");
            }
            qry.Append((int)Trigger.Status + ", ");
            // DateTime.MinValue stands for "never processed" and is stored as NULL.
            if (Trigger.LastProcessedDt == DateTime.MinValue)
            {
                qry.Append("NULL, ");
            }
            else
            {
                qry.Append(" '" + Utils.AdvDTString(Trigger.LastProcessedDt) + "', ");
            }
            // The five trailing NULLs fill the remaining HL7Trigger columns. The VALUES list has
            // no column names, so it must match the table's full column count and order.
            qry.Append((int)Trigger.CreatedBy + ",");
            qry.Append("NULL, ");
            qry.Append("NULL, ");
            qry.Append("NULL, ");
            qry.Append("NULL, ");
            qry.Append("NULL");

            StringBuilder temp = new StringBuilder("INSERT INTO [HL7Trigger] ");
            temp.Append(" VALUES (" + qry.ToString() + ")");

            string SQL = temp.ToString();

            AdsCommand cmd = new AdsCommand(SQL, this.adsPracticeConnection);
            try
            {
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                throw (new HL7DBException("Error inserting new Connection.", e));
            }
            finally
            {
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }
        #endregion

        #region public bool HasFailedMessages( string ConnectionName )

        /// <summary>
        /// Status values above 1 count as failed.
        /// </summary>
        public bool HasFailedMessages(string ConnectionName)
        {
            StringBuilder temp = new StringBuilder("select count(*) from [HL7Messages] ");
            temp.Append(" WHERE [Connection]='" + SqlText(ConnectionName) + "'");
            temp.Append(" AND [Status]>1");
            string SQL = temp.ToString();
            // RunScalar casts COUNT(*) to Int32, so zero gives false and any positive count gives
            // true. A null ConnectionName is compared as an empty string.
            int count = this.RunScalar(SQL);
            if (count > 0)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }
        #endregion

        #region public void GetFailedMessagesForConnection( string ConnectionName, int Direction, ArrayList Messages )

        /// <summary>
        /// This fetches every status from AcceptedBack up for the direction, then keeps only rows
        /// whose connection name matches ConnectionName exactly.
        /// </summary>
        public void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection Direction, ArrayList Messages, Int32 ConCount, string Name)
        {
            ArrayList tempAL = new ArrayList();
            // Status All and Ignore false go into the query, and Name becomes its connection
            // filter. ConnectionName then filters again in memory, so both names must match for a
            // message to be kept.
            this.GetMessages(eMessageStatus.All, Direction, false, tempAL, ConCount, Name);

            foreach (CMessage msg in tempAL)
            {
                // The direction check repeats the SQL filter and changes nothing when the query
                // ran as built.
                if (msg.Connection == ConnectionName && msg.Direction == Direction)
                {
                    Messages.Add(msg);
                }
            }
        }
        #endregion

        #region public void GetMessages( eMessageStatus Status, eMessageDirection Direction, bool Ignore, ArrayList Messages )

        /// <summary>
        /// This loads messages joined to their data and their trigger for one connection, status,
        /// direction and Ignore flag, in ID order. The inner joins leave out any message that has
        /// no data row or no trigger row. Any read failure is logged and rethrown as
        /// HL7DBException.
        /// </summary>
        public void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, ArrayList Messages, Int32 ConCount, string Name)
        {
            AdsDataReader dr = null;
            char[] charsToTrim = { ' ' };

            // for sql server new TFS 9235, before at the end rows with the same creatdt & sequenceid would not get synchronized
            string strOrderByClause = " ORDER BY HL7Messages.[ID]";

            // The column list follows HL7MessagesColumns exactly, with the message text last at
            // ordinal 11.
            StringBuilder temp = new StringBuilder("SELECT HL7Messages.[ID],");
            temp.Append("HL7Messages.[TriggerID],");
            temp.Append("HL7Messages.[MessageDataID],");
            temp.Append("HL7Messages.[Connection],");
            temp.Append("HL7Messages.[AptRepeatDate],");
            temp.Append("HL7Messages.[ErrorMsg],");
            temp.Append("HL7Messages.[xferDate],");
            temp.Append("HL7Messages.[xferCount],");
            temp.Append("HL7Messages.[Direction],");
            temp.Append("HL7Messages.[Ignore],");
            temp.Append("HL7Messages.[Status],");
            temp.Append("HL7MessageData.[Message]");
            temp.Append(" FROM [HL7Messages] inner join [HL7MessageData]");
            temp.Append(" ON HL7Messages.MessageDataID = HL7MessageData.ID");
            // The join to HL7Trigger is what makes the CreatedBy filter below possible.
            temp.Append(" INNER JOIN [HL7Trigger] ON [HL7Trigger].ID = [HL7Messages].TriggerID");


            // Status All starts at AcceptedBack; any other status is matched exactly.
            if (Status == eMessageStatus.All)
            {
                temp.Append(" WHERE HL7Messages.[Status]>=" + (int)eMessageStatus.AcceptedBack);
            }
            else
            {
                temp.Append(" WHERE HL7Messages.[Status]=" + (int)Status);
            }

            temp.Append(" AND HL7Messages.[Direction]=" + (int)Direction);

            // Ignore true matches a stored 1, and false matches a stored 0.
            string ignore = "0";
            if (Ignore)
            {
                ignore = "1";
            }
            temp.Append(" AND HL7Messages.[Ignore]=" + ignore);
            // Messages whose trigger was created by this same target system are left out here, so
            // a connection does not send its own changes back to itself.
            temp.Append(" AND HL7Trigger.[CreatedBy] <> " + (int)this.ConnectionType);

            temp.Append(" AND HL7Messages.[Connection] = '" + SqlText(Name) + "'" + strOrderByClause); //TFS 9235


            string SQL = temp.ToString();
            AdsCommand cmd = new AdsCommand(SQL, adsPracticeConnection);

            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    CMessage msg = new CMessage();
                    // ID, Status and xferCount are read as Int32, and Direction and Ignore as
                    // Int16. The column types must match those getters, or reading the row fails.
                    msg.ID = dr.GetInt32((int)HL7MessagesColumns.ID);

                    if (dr.IsDBNull((int)HL7MessagesColumns.AptRepeatDate) == false)
                    {
                        msg.AptRepeatDate = dr.GetDateTime((int)HL7MessagesColumns.AptRepeatDate);
                    }
                    msg.Connection = dr.GetString((int)HL7MessagesColumns.Connection).TrimEnd(charsToTrim);
                    msg.Direction = (eMessageDirection)dr.GetInt16((int)HL7MessagesColumns.Direction);

                    if (dr.IsDBNull((int)HL7MessagesColumns.ErrorMsg) == false)
                    {
                        msg.ErrorMsg = dr.GetString((int)HL7MessagesColumns.ErrorMsg).TrimEnd(charsToTrim);
                    }
                    msg.Ignore = (byte)dr.GetInt16((int)HL7MessagesColumns.Ignore);
                    msg.MessageDataID = (string)dr.GetString((int)HL7MessagesColumns.MessageDataID);

                    msg.Status = (eMessageStatus)dr.GetInt32((int)HL7MessagesColumns.Status);
                    if (dr.IsDBNull((int)HL7MessagesColumns.TriggerID) == false)
                    {
                        msg.TriggerID = dr.GetString((int)HL7MessagesColumns.TriggerID);
                    }

                    msg.xferCount = dr.GetInt32((int)HL7MessagesColumns.xferCount);
                    if (dr.IsDBNull((int)HL7MessagesColumns.xferDate) == false)
                    {
                        msg.xferDate = dr.GetDateTime((int)HL7MessagesColumns.xferDate);
                    }

                    msg.CompressedMessageData = dr.GetString((int)HL7MessagesColumns.Message).TrimEnd(charsToTrim);

                    Messages.Add(msg);
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                throw (new HL7DBException("GetMessages", e));
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// This runs a query that selects a data ID and then the message text, and returns one
        /// CMessageData per row. A comma is in the trim set here, so trailing commas as well as
        /// spaces are cut from the stored text.
        /// </summary>
        private ArrayList GetMessageData(string sqlQuery)
        {

            char[] charsToTrim = { ' ', ',' };
            AdsDataReader dr = null;
            ArrayList Data = new ArrayList();

            AdsCommand cmd = new AdsCommand(sqlQuery, this.adsPracticeConnection);
            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    CMessageData msgData = new CMessageData();
                    msgData.ID = dr.GetString((int)HL7MessageDataColumns.ID);
                    msgData.CompressedMessageData = dr.GetString((int)HL7MessageDataColumns.Message).TrimEnd(charsToTrim);
                    Data.Add(msgData);
                }
                // The return inside try still runs the finally block, which closes the reader and
                // the connection.
                return (Data);
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                throw (new HL7DBException("GetMessageData", e));
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// This reads messages for any query whose first eleven columns follow HL7MessagesColumns,
        /// such as SELECT * on HL7Messages alone or joined to HL7MessageData. Text fields lose
        /// trailing spaces and commas.
        /// </summary>
        private ArrayList GetMessages(string sqlQuery)
        {
            char[] charsToTrim = { ' ', ',' };
            AdsDataReader dr=null;
            ArrayList messages=new ArrayList();
		
            AdsCommand cmd=new AdsCommand(sqlQuery,this.adsPracticeConnection);

            try
            {
                cmd.Connection.Open();
                dr=cmd.ExecuteReader();
                while(dr.Read())
                {
                    CMessage msg=new CMessage();
                    msg.ID=dr.GetInt32((int)HL7MessagesColumns.ID);
                    if(dr.IsDBNull((int)HL7MessagesColumns.AptRepeatDate)==false)
                    {
                        msg.AptRepeatDate=dr.GetDateTime((int)HL7MessagesColumns.AptRepeatDate);
                    }
                    msg.Connection=dr.GetString((int)HL7MessagesColumns.Connection).TrimEnd(charsToTrim);
                    msg.Direction=(eMessageDirection)dr.GetInt16((int)HL7MessagesColumns.Direction);

                    if(dr.IsDBNull((int)HL7MessagesColumns.ErrorMsg)==false)
                    {
                        msg.ErrorMsg=dr.GetString((int)HL7MessagesColumns.ErrorMsg).TrimEnd(charsToTrim);
                    }
                    msg.Ignore=(byte)dr.GetInt16((int)HL7MessagesColumns.Ignore);
                    msg.MessageDataID=(string)dr.GetString((int)HL7MessagesColumns.MessageDataID);

                    msg.Status=(eMessageStatus)dr.GetInt32((int)HL7MessagesColumns.Status);
                    if(dr.IsDBNull((int)HL7MessagesColumns.TriggerID)==false)
                    {
                        msg.TriggerID=dr.GetString((int)HL7MessagesColumns.TriggerID);
                    }
                    msg.xferCount=dr.GetInt32((int)HL7MessagesColumns.xferCount);
                    if(dr.IsDBNull((int)HL7MessagesColumns.xferDate)==false)
                    {
                        msg.xferDate=dr.GetDateTime((int)HL7MessagesColumns.xferDate);
                    }

                    // A SELECT * over HL7Messages joined to HL7MessageData returns 11 message
                    // columns, then the data ID, then Message. So Message sits at index 12, which
                    // is HL7MessagesColumns.Message (11) + 1. Queries that select only the 11
                    // message columns skip this read.
                    if (dr.VisibleFieldCount >= 12)
                    {
                        msg.CompressedMessageData = dr.GetString((int)HL7MessagesColumns.Message + 1).TrimEnd(charsToTrim);
                    }

                    messages.Add(msg);
                }
                return(messages);
            }
            catch(Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                throw(new HL7DBException("GetMessages",e));
            }
            finally
            {
                if(dr != null)
                {
                    dr.Close();
                }
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }


        #region public Int32 CreateBigAssMessage(ArrayList messages)

        /// <summary>
        /// This inserts each message in the list the way CreateMessage does and returns the ID of
        /// the last one, or 0 for an empty list. The loop stops at the first failure and leaves
        /// earlier messages in the database. Each CMessage is changed in place when it receives a
        /// new MessageDataID.
        /// </summary>
        public Int32 CreateBigAssMessage(ArrayList messages)
        {
            StringBuilder SB; 
            AdsCommand cmd = null;
            string SQL = "";
            string Prefix = "";
            Int32 RetVal = 0;

            foreach (CMessage Message in messages)
            {
                cmd = null;
                SQL = "";

                // MessageData GUID
                if (Message.MessageDataID == null || Message.MessageDataID == "")
                {
                    // The prefix is reset for every message, so one message's type never leaks
                    // into the next ID.
                    Prefix = "";
                    // The ID is prefixed with the three characters after the first "SIU^" (or
                    // "ADT^" if there is none). For "SIU^S12" the prefix is "S12", so the ID is
                    // "S12" plus the GUID cut to 32 characters in total. Without a match, the ID
                    // is the first 32 characters of the GUID.
                    if (Message.MessageData.Length > 0)
                    {
                        int findMSH = Message.MessageData.IndexOf("SIU^");
                        if (findMSH == -1)
                        {
                            findMSH = Message.MessageData.IndexOf("ADT^");
                        }
                        if (findMSH != -1)
                        {
                            // Substring needs three characters after the marker. A message that
                            // ends within three characters of SIU^ or ADT^ throws
                            // ArgumentOutOfRangeException.
                            Prefix = Message.MessageData.Substring(findMSH + 4, 3);
                        }
                    }
                    string ID = Prefix + Utils.CreateGUID();
                    ID = ID.Substring(0, 32);
                    Message.MessageDataID = ID;

                    // add the messagedata
                    SB = new StringBuilder("INSERT INTO HL7MessageData VALUES(");
                    SB.Append("'" + SqlText(Message.MessageDataID) + "',");
                    // The compressed text is escaped by FixNamesForSql, not by SqlText.
                    SB.Append("'" + SQLUtilityFunctions.FixNamesForSql(Message.CompressedMessageData) + "')");

                    SQL = SB.ToString();
                    cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                    try
                    {
                        cmd.Connection.Open();
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                        throw (new HL7DBException("CreateMessage - MessageData", e));
                    }
                    finally
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                    }
                }

                // add the message
                SB = new StringBuilder("INSERT INTO HL7Messages VALUES(DEFAULT,");
                // DEFAULT fills the ID column, which the select below reads back. The remaining
                // values follow the HL7Messages column order: TriggerID, MessageDataID,
                // Connection, AptRepeatDate, ErrorMsg, xferDate, xferCount, Direction, Ignore,
                // Status.
                SB.Append("'" + SqlText(Message.TriggerID) + "', ");
                SB.Append("'" + SqlText(Message.MessageDataID) + "', ");
                SB.Append("'" + SqlText(Message.Connection) + "', ");

                // DateTime.MinValue marks an unset date and is stored as NULL. xferDate follows
                // the same rule.
                if (Message.AptRepeatDate != DateTime.MinValue)
                {
                    SB.Append("'" + Utils.AdvDTString(Message.AptRepeatDate) + "', ");
                }
                else
                {
                    SB.Append("NULL, ");
                }

                if (Message.ErrorMsg != null)
                {
                    SB.Append("'" + Message.ErrorMsg.Replace("'", "''") + "', ");
                }
                else
                {
                    SB.Append("NULL, ");
                }

                if (Message.xferDate != DateTime.MinValue)
                {
                    SB.Append("'" + Utils.AdvDTString(Message.xferDate) + "', ");
                }
                else
                {
                    SB.Append("NULL, ");
                }

                SB.Append(Message.xferCount + ", ");
                SB.Append((int)Message.Direction + ", ");
                SB.Append(Message.Ignore + ", ");
                SB.Append((int)(Message.Status));
                SB.Append(") ");

                SQL = SB.ToString();
                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                try
                {
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                    throw (new HL7DBException("CreateMessage - Message", e));
                }
                finally
                {
                    cmd.Connection.Close();
                    cmd.Dispose();
                }

                // Get the identity returned to us
                SB = new StringBuilder("select ID from HL7Messages where ");
                SB.Append("MessageDataID='" + SqlText(Message.MessageDataID) + "' ");
                SB.Append("and Connection='" + SqlText(Message.Connection) + "'");
                SQL = SB.ToString();
                // The ID of the last message written is returned, as CreateMessage returns its own.
                RetVal = RunScalar(SQL);
            }
            return RetVal;
        }
        #endregion

        #region public Int32 CreateMessage( CMessage Message )

        /// <summary>
        /// This stores one message. A data row is inserted only when MessageDataID is empty. A
        /// message that already carries a MessageDataID adds just an HL7Messages row pointing at
        /// the existing data, so several message rows can share one data row. The new ID is then
        /// read back by MessageDataID and connection.
        /// </summary>
        public Int32 CreateMessage(CMessage Message)
        {
            StringBuilder SB = null;
            AdsCommand cmd = null;
            string SQL = "";
            string Prefix = "";

            // MessageData GUID
            if (Message.MessageDataID == null || Message.MessageDataID == "")
            {
                Prefix = "";
                // The prefix rule is the same as in CreateBigAssMessage: three characters after
                // "SIU^" or "ADT^", then the whole ID is cut to 32 characters. A MessageData
                // string shorter than 32 characters in total would make Substring throw.
                if (Message.MessageData.Length > 0)
                {
                    int findMSH = Message.MessageData.IndexOf("SIU^");
                    if (findMSH == -1)
                    {
                        findMSH = Message.MessageData.IndexOf("ADT^");
                    }
                    if (findMSH != -1)
                    {
                        // For a message containing SIU^S12 the prefix is S12. With neither marker
                        // present, the prefix stays empty.
                        Prefix = Message.MessageData.Substring(findMSH + 4, 3);
                    }
                }
                string ID = Prefix + Utils.CreateGUID();
                ID = ID.Substring(0, 32);
                Message.MessageDataID = ID;

                // add the messagedata
                SB = new StringBuilder("INSERT INTO HL7MessageData VALUES(");
                SB.Append("'" + SqlText(Message.MessageDataID) + "',");
                SB.Append("'" + SQLUtilityFunctions.FixNamesForSql(Message.CompressedMessageData) + "')");

                SQL = SB.ToString();
                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                try
                {
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                    throw (new HL7DBException("CreateMessage - MessageData", e));
                }
                finally
                {
                    cmd.Connection.Close();
                    cmd.Dispose();
                }
            }

            // add the message
            SB = new StringBuilder("INSERT INTO HL7Messages VALUES(DEFAULT,");
            // TriggerID, MessageDataID and Connection go through SqlText, so null values are
            // stored as empty strings. An empty TriggerID is what DeleteInboundMessages matches as
            // a triggerless message.
            SB.Append("'" + SqlText(Message.TriggerID) + "', ");
            SB.Append("'" + SqlText(Message.MessageDataID) + "', ");
            SB.Append("'" + SqlText(Message.Connection) + "', ");

            if (Message.AptRepeatDate != DateTime.MinValue)
            {
                SB.Append("'" + Utils.AdvDTString(Message.AptRepeatDate) + "', ");
            }
            else
            {
                SB.Append("NULL, ");
            }

            if (Message.ErrorMsg != null)
            {
                SB.Append("'" + Message.ErrorMsg.Replace("'", "''") + "', ");
            }
            else
            {
                SB.Append("NULL, ");
            }

            if (Message.xferDate != DateTime.MinValue)
            {
                SB.Append("'" + Utils.AdvDTString(Message.xferDate) + "', ");
            }
            else
            {
                SB.Append("NULL, ");
            }

            SB.Append(Message.xferCount + ", ");
            SB.Append((int)Message.Direction + ", ");
            SB.Append(Message.Ignore + ", ");
            SB.Append((int)(Message.Status));
            SB.Append(") ");

            SQL = SB.ToString();
            cmd = new AdsCommand(SQL, this.adsPracticeConnection);
            try
            {
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                throw (new HL7DBException("CreateMessage - Message", e));
            }
            finally
            {
                cmd.Connection.Close();
                cmd.Dispose();
            }

            // Get the identity returned to us
            SB = new StringBuilder("select ID from HL7Messages where ");
            // The new ID is found by MessageDataID and Connection, which assumes that pair is
            // unique in HL7Messages. RunScalar casts the first column to Int32 and throws if no
            // row comes back.
            SB.Append("MessageDataID='" + SqlText(Message.MessageDataID) + "' ");
            SB.Append("and Connection='" + SqlText(Message.Connection) + "'");
            SQL = SB.ToString();
            int RetVal = RunScalar(SQL);
            return RetVal;
        }
        #endregion

        #region public void UpdateMessage( CMessage Message )

        /// <summary>
        /// This writes a message's new status. For accepted messages outside synchronization, it
        /// also removes older processed rows for the same appointment or chart. UpdateStatusOnly is
        /// passed to SetMessageAndTriggerStatus unchanged.
        /// </summary>
        public void UpdateMessage(CMessage Message, bool UpdateStatusOnly)
        {
            // Only AcceptedBack messages trigger cleanup. Every other status just updates the
            // message row and, for the last connection, the synchronization trigger.
            if(Message.Status == eMessageStatus.AcceptedBack)
            {
                // dont need to delete the synchronization messages
                if (!Message.TriggerID.Contains("Synchronization"))
                {
                    // Scheduling messages (S12 to S15, S17) are cleaned up by appointment IntID.
                    // All other accepted messages are cleaned up by chart CharID.
                    if (Message.MessageData.Contains("SIU^S12") || Message.MessageData.Contains("SIU^S13") || Message.MessageData.Contains("SIU^S14") || Message.MessageData.Contains("SIU^S15") || Message.MessageData.Contains("SIU^S17"))
                    {
                        // For example, message text containing SIU^S14 takes this path, while an
                        // ADT^A08 message falls through to the chart path below.
                        this.SetMessageAndTriggerStatus(Message, UpdateStatusOnly);
                        this.RemoveDeletedAppointment2(Message);
                        return;
                    }

                    this.SetMessageAndTriggerStatus(Message, UpdateStatusOnly);
                    this.RemoveTriggerAndMessage2(Message);
                    return;
                }
                else
                {
                    this.SetMessageAndTriggerStatus(Message, UpdateStatusOnly);
                }
            }
            else
            {
                this.SetMessageAndTriggerStatus(Message, UpdateStatusOnly);
            }
        }
        #endregion

        #region private void UpdateMessage( CMessage message )

        /// <summary>
        /// Unset dates and a null ErrorMsg are left out of the SET list, so the stored values stay
        /// as they are.
        /// </summary>
        private void UpdateMessage(CMessage message)
        {
            // MessageDataID is not in the SET list, so the link to the data row never changes
            // here.
            string SQL="";

            StringBuilder query=new StringBuilder();
            // TriggerID, Connection, Direction, Ignore, xferCount and Status are always written.
            // Only AptRepeatDate, ErrorMsg and xferDate depend on being set.
            query.Append("TriggerID='" + SqlText(message.TriggerID) + "', ");
            query.Append("Connection='" + SqlText(message.Connection) + "', ");
            if(message.AptRepeatDate!=DateTime.MinValue)
            {
                query.Append("AptRepeatDate='" + Utils.AdvDTString(message.AptRepeatDate) + "', ");
            }
            query.Append("Direction=" + (int)message.Direction + ", ");
            query.Append("Ignore=" + message.Ignore + ", ");
            if(message.ErrorMsg!=null)
            {
                query.Append("ErrorMsg='" + message.ErrorMsg.Replace("'","''") + "', ");
            }
            if(message.xferDate!=DateTime.MinValue)
            {
                query.Append("xferDate='" + Utils.AdvDTString(message.xferDate) + "', ");
            }

            // Same rule as in SetMessageAndTriggerStatus: a synchronization message is stamped
            // with the full connection count.
            if (message.TriggerID.ToLower(System.Globalization.CultureInfo.CurrentCulture).Contains("synchronization"))
            {
                query.Append("xferCount=" + this.ConnectionsInPractice + ", "); // TFS 9235
            }
            else
            {
            query.Append("xferCount=" + message.xferCount + ", ");
            }

            query.Append("Status=" + (int)message.Status);

            StringBuilder SB=new StringBuilder("UPDATE [HL7Messages] ");
            SB.Append(" SET " + query.ToString());
            SB.Append(" WHERE ID=" + message.ID);

            SQL=SB.ToString();
            this.Execute(SQL);
        }
        #endregion

        #region private void RemoveTriggerAndMessage( CMessage Message )

        /// <summary>
        /// This is a bulk cleanup around one message. When other processed, error-free triggers
        /// exist, their data and messages are deleted with one statement each, and the triggers are
        /// then deleted one by one. Otherwise, every transferred inbound message and every
        /// qualifying outbound message is deleted, and the message's own trigger is removed.
        /// Trigger deletes happen only on the last connection.
        /// </summary>
        private void RemoveTriggerAndMessage(CMessage Message)
        {

            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Removing Trigger and Message for TriggerID: " + Message.TriggerID + " and message: " + Environment.NewLine + Message.MessageData + Environment.NewLine);
            }
            
            string SQL;
            ArrayList triggers;
            string ID = string.Empty;


            // This picks processed, error-free triggers other than the current one and
            // "Synchronization", whose LastProcessedDt is earlier than now. These are the rows a
            // bulk cleanup may remove.
            SQL = "SELECT ID, HL7MsgType, EventType, CreateDt, CharID, IntID, CaseID, TableType, ErrorMsg, Status, LastProcessedDt, CreatedBy FROM HL7Trigger WHERE (ID NOT LIKE '" + SqlText(Message.TriggerID) + "') AND (ID NOT LIKE 'Synchronization') AND (Status = 1) AND (ErrorMsg IS NULL) AND (HL7MsgType > 0) AND (EventType < 2 ) AND (LastProcessedDt < '" + Utils.AdvDTString(DateTime.Now) + "')";
            triggers = new ArrayList();
            ID = string.Empty;
            // GetTriggerData drops triggers created by this target system, so those are neither
            // counted for the branch nor deleted in the loop below.
            this.GetTriggerData(SQL, triggers);

            // With an empty TriggerID or no candidates, the else branch runs instead.
            if (Message.TriggerID.Length > 0 & triggers != null & triggers.Count > 0)
            {
                try
                {
                    // Data rows go first because this subquery finds them through HL7Messages.
                    SQL = "DELETE FROM [HL7MessageData] WHERE id IN (SELECT MessageDataID FROM [HL7Messages] INNER JOIN [HL7Trigger] ON HL7Trigger.ID = HL7Messages.TriggerID WHERE  (HL7Trigger.ID NOT LIKE '" + SqlText(Message.TriggerID) + "' ) AND (HL7Trigger.ID NOT LIKE 'Synchronization') AND (HL7Trigger.Status = 1) AND (HL7MsgType > 0) AND (EventType < 2 ) AND (HL7Trigger.ErrorMsg IS NULL) AND (HL7Trigger.LastProcessedDt < '" + Utils.AdvDTString(DateTime.Now) + "'))";

                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Deleting MessageData: " + SQL);
                    }

                    this.Execute(SQL);

                    // Unlike the data delete above, this one is limited to rows on
                    // Message.Connection.
                    SQL = "DELETE FROM [HL7Messages] WHERE TriggerID IN (SELECT ID FROM [HL7Trigger] WHERE (HL7Trigger.ID NOT LIKE '" + SqlText(Message.TriggerID) + "' ) AND (HL7Trigger.ID NOT LIKE 'Synchronization') AND (HL7Trigger.Status = 1) AND (HL7MsgType > 0) AND (EventType < 2 ) AND (HL7Messages.Connection = '" + SqlText(Message.Connection) + "' AND (HL7Trigger.ErrorMsg IS NULL) AND (HL7Trigger.LastProcessedDt < '" + Utils.AdvDTString(DateTime.Now) + "')))";

                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Deleting messages: " + SQL);
                    }

                    this.Execute(SQL);
                }
                catch (Exception)
                {
                    // On failure only the statement is logged, and the trigger deletes below still
                    // run.
                    BelriBexLogging.WriteErrorLogFile("Error deleting messages for: " + SQL);
                }
                // only check for this now so it only gets deleted in one go, and not before any other connections have cleared it out of the tables.
                if (this.CurrentConnectionCount == this.ConnectionsInPractice)
                {
                    foreach (CTrigger trg in triggers)
                    {
                        SQL = "DELETE FROM [HL7Trigger] WHERE [ID]='" + SqlText(trg.ID) + "'";
                        this.Execute(SQL);
                    }
                }
            }
            else
            {
                // Inbound runs before outbound. Both take all transferred rows in their direction,
                // not just the rows of this message.
                this.DeleteInboundsAndOutbounds(Message, eMessageDirection.INBOUND);
                this.DeleteInboundsAndOutbounds(Message, eMessageDirection.OUTBOUND);

                // Same last-connection rule as above: only the final connection deletes the
                // trigger row.
                if (this.CurrentConnectionCount == this.ConnectionsInPractice)
                {
                    SQL = "SELECT * FROM [HL7Trigger] WHERE [ID]='" + SqlText(Message.TriggerID) + "'";
                    triggers = new ArrayList();
                    this.GetTriggerData(SQL, triggers);
                    if (triggers != null & triggers.Count > 0)
                    {
                        foreach (CTrigger trg in triggers)
                        {
                            SQL = "DELETE FROM [HL7Trigger] WHERE [ID]='" + SqlText(trg.ID) + "'";
                            this.Execute(SQL);
                            SQL = string.Empty;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// This deletes every transferred message of one direction together with its data. Outbound
        /// rows qualify only through a trigger with HL7MsgType above 0 and EventType below 2. The
        /// rule applies across all connections and triggers.
        /// </summary>
        private void DeleteInboundsAndOutbounds(CMessage Message, eMessageDirection direction)
        {
            // - removing hl7Message and hl7MessageData rows for anything that was transfered

            ArrayList Messages = new ArrayList();
            string query = string.Empty;

            // Inbound messages are removed once transferred. Outbound ones also need a trigger
            // with HL7MsgType > 0 and EventType < 2.
            if (direction == eMessageDirection.INBOUND)
                query = "SELECT HL7Messages.* FROM HL7Messages WHERE (Direction = " + (int)direction + ") AND (HL7Messages.xFerDate IS NOT NULL)";
            else
                query = "SELECT HL7Messages.* FROM [HL7Messages] INNER JOIN [HL7Trigger] ON HL7Messages.TriggerID = HL7Trigger.ID WHERE (HL7Messages.Direction = " + (int)direction + ") AND (HL7Messages.xFerDate IS NOT NULL) AND (HL7Trigger.HL7MsgType > 0) AND (HL7Trigger.EventType < 2)";

            // Both lists are read before any delete, so the data-row join still finds its message
            // rows.
            Messages = GetMessages(query);

            ArrayList Data = new ArrayList();

            if (direction == eMessageDirection.INBOUND)
                query = "SELECT HL7MessageData.ID, HL7MessageData.Message FROM [HL7MessageData] INNER JOIN [HL7Messages] ON HL7MessageData.ID = HL7Messages.MessageDataID WHERE (HL7Messages.xFerDate IS NOT NULL) AND (HL7Messages.Direction = " + (int)direction + ")";
            else
                query = "SELECT HL7MessageData.ID, HL7MessageData.Message FROM [HL7MessageData] INNER JOIN [HL7Messages] ON HL7MessageData.ID = HL7Messages.MessageDataID INNER JOIN [HL7Trigger] ON HL7Trigger.ID = HL7Messages.TriggerID WHERE (HL7Messages.xFerDate IS NOT NULL) AND (HL7Messages.Direction = " + (int)direction + ") AND (HL7Trigger.HL7MsgType > 0) AND (HL7Trigger.EventType < 2)";

            Data = GetMessageData(query);

            // Delete the message data table row
            if (Data != null & Data.Count > 0)
            {
                // Data rows are deleted one ID at a time, and then the message rows by numeric ID.
                foreach (CMessageData data in Data)
                {
                    query = "DELETE FROM [HL7MessageData] WHERE [ID]='" + SqlText(data.ID) + "'";

                    Execute(query);
                    query = string.Empty;
                }
            }

            // empty out the non needed variables
            query = string.Empty;

            // Delete the message table row
            if (Messages != null & Messages.Count > 0)
            {
                foreach (CMessage data in Messages)
                {
                    query = "DELETE FROM [HL7Messages] WHERE [ID]=" + data.ID;
                    
                    Execute(query);
                    query = string.Empty;
                }
            }
        }

        #region private void RemoveDeletedAppointment2( CMessage Message )

        /// <summary>
        /// This cleans up after an accepted scheduling message. The message's trigger supplies the
        /// appointment IntID. Older processed messages for that appointment on this connection are
        /// deleted, and then older triggers with no messages left.
        /// </summary>
        private void RemoveDeletedAppointment2(CMessage Message)
        {
            ArrayList TriggerData = new ArrayList();
            string SQL = "Select * from [HL7Trigger] where [ID] = '" + SqlText(Message.TriggerID) + "'; ";

            // If the trigger was created by this target system, GetTriggerData drops it, and the
            // method returns below without cleaning anything.
            GetTriggerData(SQL, TriggerData);
            SQL = string.Empty;

            CTrigger trig = null;

            if (TriggerData != null && TriggerData.Count > 0)
            {
                // Only one row can match an ID, but if several did, the loop would keep the last.
                foreach (CTrigger trig1 in TriggerData)
                {
                    trig = trig1;
                }
            }

            if (TriggerData.Count == 0)
            {
                return;
            }

            TriggerData = new ArrayList();

            if (Message.TriggerID.Length > 0)
            {
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Removing previous Trigger and Message related to TriggerID = " + Message.TriggerID + " and Appt ID = " + trig.IntID + " and message: " + Environment.NewLine + Message.MessageData + Environment.NewLine);
                }

                // This removes older processed messages for the same appointment on this
                // connection, then drops triggers that no longer have messages. The current
                // trigger stays.
                this.GetAndDeleteAllRelatedMessageDataByTriggerID(Message.TriggerID, trig.IntID.ToString(), Message.Connection, 0);

                this.GetAndDeleteNonMessagesTriggers(trig.IntID.ToString(), 0);
            }
        }
        #endregion

        #region private void RemoveTriggerAndMessage2(CMessage Message)

        /// <summary>
        /// This is the chart counterpart of RemoveDeletedAppointment2, used for accepted messages
        /// that are not scheduling messages.
        /// </summary>
        private void RemoveTriggerAndMessage2(CMessage Message)
        {
            ArrayList TriggerData = new ArrayList();
            string SQL = "Select * from [HL7Trigger] where [ID] = '" + SqlText(Message.TriggerID) + "'; ";

            GetTriggerData(SQL, TriggerData);
            SQL = string.Empty;

            CTrigger trig = null;

            if (TriggerData != null && TriggerData.Count > 0)
            {
                foreach (CTrigger trig1 in TriggerData)
                {
                    trig = trig1;
                }
            }

            // Without a trigger row, the message is treated as a triggerless inbound message, and
            // only its own data and message rows are removed.
            if (TriggerData.Count == 0)
            {
                // Both values are trimmed before the delete.
                this.DeleteInboundMessages(Message.MessageDataID.Trim(), Message.Connection.Trim());
                return;
            }

            TriggerData = new ArrayList();

            if (Message.TriggerID.Length > 0)
            {
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Removing previous Trigger and Message related to TriggerID = " + Message.TriggerID + " and Chart ID = " + trig.CharID + " and message: " + Environment.NewLine + Message.MessageData + Environment.NewLine);
                }

                // Like RemoveDeletedAppointment2, but keyed on the chart's CharID with IntID -1.
                this.GetAndDeleteAllRelatedMessageDataByTriggerID(Message.TriggerID, trig.CharID.Trim(), Message.Connection, 1);

                this.GetAndDeleteNonMessagesTriggers(trig.CharID.Trim(), 1);
            }
        }
        #endregion

        /// <summary>
        /// ChartAppt 0 keys on IntID with an empty CharID, and 1 keys on CharID with IntID -1. ID
        /// is concatenated unquoted in the IntID form, so it must be numeric text. The deletes run
        /// in the finally block, so triggers found before a read failure are still cleaned.
        /// </summary>
        private void GetAndDeleteAllRelatedMessageDataByTriggerID(string TriggerID, string ID, string Connection, Int32 ChartAppt)
        {
            AdsDataReader dr = null;
            string triggerid = "";
            ArrayList Data = new ArrayList();
            string strMostRecentTriggerId = ID.Trim();

            string SQL = "SELECT ID FROM HL7Trigger WHERE ID <> '" + SqlText(TriggerID.Trim()) + "' ";
            if (ChartAppt == 0)
            {
                SQL += "AND IntID = " + ID + " AND (CharID IS NULL OR CharID = '') ";
            }
            else
            {
                SQL += "AND CharID = '" + strMostRecentTriggerId.Replace("'", "''") + "' AND (IntID = -1) ";
            }

            // Only processed triggers qualify, and TableType 2 rows are left out in both modes.
            // Example: appointment 4521 with current trigger T3 and processed triggers T1 and T2
            // lists T1 and T2. Their processed, non-repeating messages on this connection are then
            // deleted.
            SQL += "AND Status = 1 AND (TableType <> 2)";

            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("SELECT FROM HL7Trigger table for messages: " + SQL);
            }

            // This uses its own connection so the reader does not share the practice connection
            // that the delete calls open and close.
            AdsConnection ADVConnection = new AdsConnection();
            ADVConnection.ConnectionString = adsPracticeConnection.ConnectionString;
            AdsCommand cmd = new AdsCommand(SQL, ADVConnection);

            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    if (dr.IsDBNull(0) == false)
                    {
                        triggerid = dr.GetString(0);
                        Data.Add(triggerid.Trim());
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                cmd.Connection.Close();

                foreach (string ids in Data)
                {
                    // For each trigger, data rows go first, because their delete finds them
                    // through the HL7Messages rows that are removed next.
                    this.DeleteMessageDataByTriggerID(ids, Connection);
                    this.DeleteMessagesByTriggerID(ids, Connection);
                }
            }
        }

        /// <summary>
        /// This deletes the data rows of one trigger's processed, non-repeating messages on one
        /// connection. Errors are logged and swallowed.
        /// </summary>
        private void DeleteMessageDataByTriggerID(string TriggerID, string Connection)
        {
            AdsCommand cmd = new AdsCommand();

            try
            {
                // Only processed (Status 1), non-repeating rows on this connection are removed.
                // Repeat-appointment instances keep their data.
                string SQL = "DELETE FROM HL7MessageData WHERE ID IN (SELECT HL7Messages.MessageDataID FROM HL7MessageData INNER JOIN HL7Messages ON HL7MessageData.ID = HL7Messages.MessageDataID WHERE HL7Messages.TriggerID = '" + SqlText(TriggerID.Trim()) + "' AND HL7Messages.Status = 1 AND HL7Messages.AptRepeatDate IS NULL AND HL7Messages.Connection = '" + SqlText(Connection) + "');";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7MessageData table for messages: " + SQL);
                }

                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7MessageData table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        /// <summary>
        /// This removes the message rows that match the same conditions, after their data rows are
        /// gone. Errors are logged and swallowed.
        /// </summary>
        private void DeleteMessagesByTriggerID(string TriggerID, string Connection)
        {
            AdsCommand cmd = new AdsCommand();

            try
            {
                string SQL = "DELETE FROM HL7Messages WHERE TriggerID = '" + SqlText(TriggerID.Trim()) + "' AND Status = 1 AND AptRepeatDate IS NULL AND Connection = '" + SqlText(Connection) + "';";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Messages table for messages: " + SQL);
                }

                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7Messages table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        /// <summary>
        /// This deletes data rows for older processed triggers of one chart or appointment ID on
        /// one connection, and keeps the newest trigger's data. ChartAppt 0 keys on IntID, and any
        /// other value keys on CharID, with the ID placed unquoted in the IntID form.
        /// </summary>
        private void DeleteMessageDataByChartApptIDTriggerID(string TriggerID, string ID, string Connection, Int32 ChartAppt)
        {
            AdsCommand cmd = new AdsCommand();

            string strMostRecentTriggerId = ID.Trim();

            try
            {
                int intMonth, intDay;
                string strMonth, strDay;
                int intHour, intMinute, intSecond;
                string strHour, strMinute, strSecond;
                string strCreateQueryDt;

                intMonth = this.CurrentTriggerProcessDate.Month;
                intDay = this.CurrentTriggerProcessDate.Day;
                strMonth = this.CurrentTriggerProcessDate.Month.ToString();
                strDay = this.CurrentTriggerProcessDate.Day.ToString();
                if (intMonth < 10)
                {
                    strMonth = '0' + intMonth.ToString();
                }
                if (intDay < 10)
                {
                    strDay = '0' + intDay.ToString();
                }

                intHour = this.CurrentTriggerProcessDate.Hour;
                intMinute = this.CurrentTriggerProcessDate.Minute;
                intSecond = this.CurrentTriggerProcessDate.Second;
                strHour = this.CurrentTriggerProcessDate.Hour.ToString();
                strMinute = this.CurrentTriggerProcessDate.Minute.ToString();
                strSecond = this.CurrentTriggerProcessDate.Second.ToString();
                if (intHour < 10)
                {
                    strHour = '0' + intHour.ToString();
                }
                if (intMinute < 10)
                {
                    strMinute = '0' + intMinute.ToString();
                }
                if (intSecond < 10)
                {
                    strSecond = '0' + intSecond.ToString();
                }
                strCreateQueryDt = this.CurrentTriggerProcessDate.Year + "-" + strMonth + "-" + strDay + " " + strHour + ":" + strMinute + ":" + strSecond + "." + this.CurrentTriggerProcessDate.Millisecond.ToString("000");

                string SQL = "DELETE FROM HL7MessageData WHERE ID in (Select MessageDataID From HL7Messages " +
                    " Where HL7Messages.TriggerID IN ( " +
                    " SELECT T1.ID FROM HL7Trigger as T1 Where ";

                if (ChartAppt == 0)
                {
                    SQL += "T1.IntID = " + ID + " AND (T1.CharID is NULL or T1. CharID = '') ";
                }
                else
                {
                    SQL += "T1.CharID = '" + strMostRecentTriggerId.Replace("'", "''") + "' AND (T1.IntID = -1)";
                }

                // Each ID's newest processed trigger, the TOP 1 by CreateDt, is excluded, so its
                // data survives.
                SQL += " AND T1.Status = 1 AND T1.TableType <> 2 AND (T1.LastProcessedDt < Now()) AND T1.CreateDt <= Now() " +
                    " and T1.ID not in ( Select Top 1 T2.ID From HL7Trigger as T2 where ";

                if (ChartAppt == 0)
                {
                    SQL += "T2.IntID = " + ID + " AND (T2.CharID is NULL or T2.CharID = '') ";
                }
                else
                {
                    SQL += "T2.CharID = '" + strMostRecentTriggerId.Replace("'", "''") + "' AND (T2.IntID = -1)";
                }

                // The newest trigger in the subquery is bounded by the cycle time, while the outer
                // set is bounded by Now().
                SQL += " AND T2.Status = 1 AND T2.TableType <> 2 AND (T2.LastProcessedDt < Now()) AND T2.CreateDt <= CONVERT('" + strCreateQueryDt + "', SQL_TimeStamp) ORDER BY T2.CreateDt DESC ) " +
                    " AND HL7Messages.AptRepeatDate IS NULL AND HL7Messages.Connection = '" + SqlText(Connection) + "')) ; ";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7MessageData table for messages: " + SQL);
                }

                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7MessageData table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        /// <summary>
        /// This removes message rows for older processed triggers of one ID on one connection. Here
        /// ChartAppt 1 keys on CharID, and any other value keys on IntID.
        /// </summary>
        private void DeleteMessagesByChartApptIDTriggerID(string TriggerID, string ID, string Connection, Int32 ChartAppt)
        {
            AdsCommand cmd = new AdsCommand();

            string strMostRecentTriggerId = ID.Trim();

            try
            {
                int intMonth, intDay;
                string strMonth, strDay;
                int intHour, intMinute, intSecond;
                string strHour, strMinute, strSecond;
                string strCreateQueryDt;

                intMonth = this.CurrentTriggerProcessDate.Month;
                intDay = this.CurrentTriggerProcessDate.Day;
                strMonth = this.CurrentTriggerProcessDate.Month.ToString();
                strDay = this.CurrentTriggerProcessDate.Day.ToString();
                if (intMonth < 10)
                {
                    strMonth = '0' + intMonth.ToString();
                }
                if (intDay < 10)
                {
                    strDay = '0' + intDay.ToString();
                }

                intHour = this.CurrentTriggerProcessDate.Hour;
                intMinute = this.CurrentTriggerProcessDate.Minute;
                intSecond = this.CurrentTriggerProcessDate.Second;
                strHour = this.CurrentTriggerProcessDate.Hour.ToString();
                strMinute = this.CurrentTriggerProcessDate.Minute.ToString();
                strSecond = this.CurrentTriggerProcessDate.Second.ToString();
                if (intHour < 10)
                {
                    strHour = '0' + intHour.ToString();
                }
                if (intMinute < 10)
                {
                    strMinute = '0' + intMinute.ToString();
                }
                if (intSecond < 10)
                {
                    strSecond = '0' + intSecond.ToString();
                }
                strCreateQueryDt = this.CurrentTriggerProcessDate.Year + "-" + strMonth + "-" + strDay + " " + strHour + ":" + strMinute + ":" + strSecond + "." + this.CurrentTriggerProcessDate.Millisecond.ToString("000");

                string SQL = "DELETE FROM HL7Messages WHERE HL7Messages.TriggerID IN ( " +
                    " SELECT T1.ID FROM HL7Trigger as T1 Where ";

                if (ChartAppt == 1)
                {
                    SQL += "T1.CharID = '" + strMostRecentTriggerId.Replace("'", "''") + "' AND (T1.IntID = -1)";
                }
                else
                {
                    SQL += "T1.IntID = " + ID + " AND (T1.CharID is NULL or T1. CharID = '') ";
                }

                SQL += " AND T1.Status = 1 AND T1.TableType <> 2 AND (T1.LastProcessedDt < Now()) AND T1.CreateDt <= Now() " +
                    " and T1.ID not in ( Select Top 1 T2.ID From HL7Trigger as T2 where ";

                if (ChartAppt == 1)
                {
                    SQL += "T2.CharID = '" + strMostRecentTriggerId.Replace("'", "''") + "' AND (T2.IntID = -1)";
                }
                else
                {
                    SQL += "T2.IntID = " + ID + " AND (T2.CharID is NULL or T2.CharID = '') ";
                }

                SQL += " AND T2.Status = 1 AND T2.TableType <> 2 AND (T2.LastProcessedDt < Now()) AND T2.CreateDt <= CONVERT('" + strCreateQueryDt + "', SQL_TimeStamp) ORDER BY T2.CreateDt DESC )) " +
                    " AND HL7Messages.AptRepeatDate IS NULL AND HL7Messages.Connection = '" + SqlText(Connection) + "' ; ";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Messages table for messages: " + SQL);
                }

                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7Messages table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        /// <summary>
        /// This deletes processed triggers for one chart or appointment ID other than TriggerID,
        /// whether or not messages still point at them. ChartAppt 1 keys on CharID, and any other
        /// value keys on IntID.
        /// </summary>
        private void DeleteTriggerByChartIDTriggerID(string TriggerID, string ID, Int32 ChartAppt)
        {
            AdsCommand cmd = new AdsCommand();
            string strMostRecentTriggerId = ID.Trim();

            try
            {
                int intMonth, intDay;
                string strMonth, strDay;
                int intHour, intMinute, intSecond;
                string strHour, strMinute, strSecond;
                string strCreateQueryDt;

                intMonth = this.CurrentTriggerProcessDate.Month;
                intDay = this.CurrentTriggerProcessDate.Day;
                strMonth = this.CurrentTriggerProcessDate.Month.ToString();
                strDay = this.CurrentTriggerProcessDate.Day.ToString();
                if (intMonth < 10)
                {
                    strMonth = '0' + intMonth.ToString();
                }
                if (intDay < 10)
                {
                    strDay = '0' + intDay.ToString();
                }

                intHour = this.CurrentTriggerProcessDate.Hour;
                intMinute = this.CurrentTriggerProcessDate.Minute;
                intSecond = this.CurrentTriggerProcessDate.Second;
                strHour = this.CurrentTriggerProcessDate.Hour.ToString();
                strMinute = this.CurrentTriggerProcessDate.Minute.ToString();
                strSecond = this.CurrentTriggerProcessDate.Second.ToString();
                if (intHour < 10)
                {
                    strHour = '0' + intHour.ToString();
                }
                if (intMinute < 10)
                {
                    strMinute = '0' + intMinute.ToString();
                }
                if (intSecond < 10)
                {
                    strSecond = '0' + intSecond.ToString();
                }
                strCreateQueryDt = this.CurrentTriggerProcessDate.Year + "-" + strMonth + "-" + strDay + " " + strHour + ":" + strMinute + ":" + strSecond + "." + this.CurrentTriggerProcessDate.Millisecond.ToString("000");

                string SQL = "DELETE FROM HL7Trigger WHERE HL7Trigger.ID <> '" + SqlText(TriggerID) + "'";

                if (ChartAppt == 1)
                {
                    SQL += " and CharID = '" + strMostRecentTriggerId.Replace("'", "''") + "' AND (IntID = -1)";
                }
                else
                {
                    SQL += " and IntID = " + ID + " AND (CharID is NULL or CharID = '') ";
                }

                // Older processed triggers for the ID are removed, but the current trigger never
                // is.
                SQL += " AND Status = 1 AND TableType <> 2 AND LastProcessedDt < Now() ORDER BY CreateDt DESC ";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Trigger table for messages: " + SQL);
                }

                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting from HL7Trigger table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        #region private void RemoveDeletedAppointment( CMessage Message )

        /// <summary>
        /// This is appointment cleanup keyed on the trigger's IntID. A scheduling notification
        /// removes only the instances for its repeat date, and any other trigger removes all
        /// messages and data for the appointment. Triggers without an error are deleted afterwards.
        /// Failures are logged and swallowed.
        /// </summary>
        private void RemoveDeletedAppointment(CMessage Message)
        {
            ArrayList TriggerData = new ArrayList();
            string SQL = "SELECT * FROM [HL7Trigger] WHERE [ID]='" + SqlText(Message.TriggerID) + "'";
            this.GetTriggerData(SQL, TriggerData);
            SQL = string.Empty;
            int ApptID = 0;
            CTrigger trig = null;
            if (TriggerData != null && TriggerData.Count > 0)
            {
                foreach (CTrigger trig1 in TriggerData)
                {
                    ApptID = trig1.IntID;
                    trig = trig1;
                }
            }

            TriggerData = new ArrayList();

            // IntID -1 marks a chart trigger and 0 an unset one, and ApptID also stays 0 when no
            // trigger was found. So only real appointment IDs reach the deletes.
            if (ApptID > 0)
            {
                // For a scheduling notification, only the instances whose repeat date equals the
                // trigger's CreateDt are removed. Other instances of the appointment remain.
                if (trig.EventType == eHL7EventType.SchedulingNotification && trig.TableType == eTriggerTableType.ScheduledEvents)
                {
                    if (trig.CreateDt == null) return;

                    try
                    {
                        // Data rows are matched through messages whose AptRepeatDate equals their
                        // own trigger's CreateDt, across every trigger for this appointment.
                        SQL = "DELETE FROM HL7MessageData WHERE id IN (SELECT HL7Messages.MessageDataID FROM [HL7Messages] INNER JOIN [HL7Trigger] ON HL7Trigger.ID = HL7Messages.TriggerID WHERE  (HL7Trigger.CreateDt = HL7Messages.AptRepeatDate) AND (HL7Trigger.IntID = " + trig.IntID.ToString() + "))";

                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Deleting appointment messageData: " + SQL);
                        }

                        this.Execute(SQL);

                        SQL = "DELETE FROM [HL7Messages] WHERE ID IN (SELECT messages.ID FROM [HL7Trigger] trig INNER JOIN [HL7Messages] messages ON trig.CreateDt = messages.AptRepeatDate WHERE messages.TriggerID IN (SELECT ID FROM [HL7Trigger] WHERE [HL7Trigger].IntID = " + trig.IntID.ToString() + "))";

                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Deleting appointment messages: " + SQL);
                        }

                        this.Execute(SQL);

                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Deleted appointment messages, now deleting triggers.");
                        }

                        // A trigger carrying an error message is kept so the error stays visible.
                        if (trig.ErrorMsg == null || trig.ErrorMsg.Length <= 0)
                        {
                            // Only the trigger that carried this message is deleted here. The
                            // other branch removes every error-free trigger for the appointment.
                            SQL = "DELETE FROM [HL7Trigger] WHERE [ID]='" + SqlText(trig.ID) + "'";
                            this.Execute(SQL);
                            SQL = string.Empty;
                        }
                    }
                    catch (Exception exc)
                    {
                        BelriBexLogging.WriteErrorLogFile("Error deleting messages for an appointment: " + exc.Message + exc.StackTrace);
                    }
                }
                else
                {
                    try
                    {
                        // Every message and data row for the appointment is deleted, whatever its
                        // status or connection.
                        SQL = "DELETE FROM HL7MessageData WHERE id IN (SELECT HL7Messages.MessageDataID FROM [HL7Messages] INNER JOIN [HL7Trigger] ON HL7Trigger.ID = HL7Messages.TriggerID WHERE  (HL7Trigger.IntID = " + ApptID + "))";

                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Deleting appointment messageData: " + SQL);
                        }

                        this.Execute(SQL);

                        SQL = "DELETE FROM [HL7Messages] WHERE TriggerID IN (SELECT ID FROM [HL7Trigger] WHERE (HL7Trigger.IntID = " + ApptID + "))";

                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Deleting appointment messages: " + SQL);
                        }

                        this.Execute(SQL);

                        if (ApplicationSettings.appSettings().LogEvents)
                        {
                            BelriBexLogging.WriteEventLogFile("Deleted appointment messages, now deleting triggers.");
                        }

                        SQL = "SELECT * FROM [HL7Trigger] WHERE [IntID]=" + ApptID;
                        // GetTriggerData drops triggers created by this target system, so those
                        // triggers stay even though their messages were deleted.
                        this.GetTriggerData(SQL, TriggerData);

                        if (TriggerData != null && TriggerData.Count > 0)
                        {
                            foreach (CTrigger trg in TriggerData)
                            {
                                // Triggers with an error message are kept even after their
                                // messages are deleted.
                                if (trg.ErrorMsg == null || trg.ErrorMsg.Length <= 0)
                                {
                                    SQL = "DELETE FROM [HL7Trigger] WHERE [ID]='" + SqlText(trg.ID) + "'";
                                    this.Execute(SQL);
                                    SQL = string.Empty;
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        BelriBexLogging.WriteErrorLogFile("Error deleting messages for an appointment: " + exc.Message + exc.StackTrace);
                    }
                }
            }
        }
        #endregion

        #region private void SetMessageAndTriggerStatus( CMessage Message )

        /// <summary>
        /// This overlays the incoming message onto its stored row and writes the row back through
        /// UpdateMessage. Then, on the last connection only, it sets the synchronization trigger's
        /// status and processed time.
        /// </summary>
        private void SetMessageAndTriggerStatus(CMessage Message, bool UpdateStatusOnly)
        {
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Setting message and trigger status: " + Environment.NewLine + Message.MessageData + Environment.NewLine);
            }

            ArrayList Messages;
            string SQL = string.Empty;
            // The stored row is reloaded and overlaid with the incoming fields, so columns the
            // caller did not set keep their stored values.
            Messages = GetMessages("SELECT * FROM [HL7Messages] INNER JOIN [HL7MessageData] ON [HL7Messages].MessageDataID = [HL7MessageData].ID WHERE [HL7Messages].ID=" + Message.ID);

            if (Messages != null & Messages.Count > 0)
            {
                foreach (CMessage msg in Messages)
                {
                    // Dates and ErrorMsg are copied only when the caller set them. Connection,
                    // Direction, Ignore, Status and TriggerID are always copied.
                    if (Message.AptRepeatDate != DateTime.MinValue)
                    {
                        msg.AptRepeatDate = Message.AptRepeatDate;
                    }
                    msg.Connection = Message.Connection;
                    msg.Direction = Message.Direction;
                    if (Message.ErrorMsg != null)
                    {
                        // Messages whose error text contains "Accepted", or is empty, are not
                        // logged as errors.
                        if (Message.ErrorMsg.Contains("Accepted") == false && Message.ErrorMsg.Length > 0)
                        {
                            BelriBexLogging.WriteErrorLogFile("Error in SetMessageAndTriggerStatus(): " + Message.ErrorMsg + Environment.NewLine + "For message: " + Environment.NewLine + Message.MessageData);
                        }
                        // The message ErrorMsg is cut to 79 characters. Longer values caused
                        // failures when written.
                        if (Message.ErrorMsg.Length >= 79)
                        {
                            // Error msgs only take up to 79 in the db I think. When it went over it caused crashes
                            Message.ErrorMsg = Message.ErrorMsg.Substring(0, 79);
                        }
                        // The cut is applied to the caller's Message object too, so its ErrorMsg
                        // is at most 79 characters afterwards.
                        msg.ErrorMsg = Message.ErrorMsg;
                    }
                    msg.Ignore = Message.Ignore;
                    msg.Status = Message.Status;
                    msg.TriggerID = Message.TriggerID;

                    // TFS 9235
                    if (msg.TriggerID.ToLower(System.Globalization.CultureInfo.CurrentCulture).Contains("synchronization"))
                    {
                        // Example: with three connections in the practice, a synchronization
                        // message is stored with xferCount 3, whatever the caller passed.
                        msg.xferCount = this.ConnectionsInPractice;
                    }
                    else
                    {
                        msg.xferCount = Message.xferCount;
                    }

                    if (Message.xferDate != DateTime.MinValue)
                    {
                        msg.xferDate = Message.xferDate;
                    }
                    this.UpdateMessage(msg);
                }
            }

            ArrayList tempAL = new ArrayList();

            // TFS 12222 -- Only update the trigger to processed if it is a sync trigger
            this.GetTriggerData("SELECT * FROM [HL7Trigger] WHERE [ID]='" + SqlText(Message.TriggerID) + "'", tempAL);

            if (tempAL != null & tempAL.Count > 0)
            {
                // Trigger status is written only when the last connection in the practice
                // finishes. Earlier connections would otherwise mark the trigger before the others
                // have sent their messages.
                if (this.CurrentConnectionCount == this.ConnectionsInPractice) // always do this check
                {
                    bool bFlag = false;
                    foreach (CTrigger trig in tempAL)
                    {
                        // TFS 12222
                        if (trig.ID.Contains("Synchronization") && bFlag == false)
                        {
                            // bFlag limits the update to the first synchronization trigger in the
                            // list.
                            bFlag = true;
                            // The trigger takes the message's status, and its LastProcessedDt is
                            // stamped with the current time.
                            SQL = "UPDATE [HL7Trigger] SET [Status]=" + (int)Message.Status + ", [LastProcessedDt]='" + Utils.AdvDTString(DateTime.Now) + "' WHERE ID = '" + SqlText(trig.ID) + "'";
                            this.Execute(SQL);
                        }
                        SQL = string.Empty;
                    }
                }
            }

            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Finished setting message status to: " + Message.Status + " for message: " + Environment.NewLine + Message.MessageData + Environment.NewLine);
            }
        }
        #endregion

        /// <summary>
        /// Report counts come straight from the report helper. No Parent is set for it here.
        /// </summary>
        public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag)
        {
            return CReports.GetReports().GetMessageConversionCount(Sd, Ed, ConName, Direction, eType, SuccessfulFlag);
        }

        public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag)
        {
            return CReports.GetReports().GetMessageTransferCount(Sd, Ed, ConName, SuccessfulFlag);
        }

        /// <summary>
        /// This normalises trigger keys before the collapse passes. Failures are logged and
        /// swallowed, so the passes still run on rows that were not normalised.
        /// </summary>
        public void UpdateTriggerTableForBlanks()
        {
            try
            {
                // Triggers of TableType 1 and 2 are keyed by IntID, so any CharID on them is
                // cleared. This keeps them out of the CharID grouping.
                string SQL = "Update HL7Trigger Set CharID = '' Where CharID <> '' and TableType in (1, 2); ";

                AdsCommand cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();

                // A null or 0 IntID becomes -1, the value the chart-keyed queries test for.
                SQL = "Update HL7Trigger Set IntID = -1 Where IntID is null or IntID = 0; ";
                // The second update reuses the same command and the same open connection.
                cmd.CommandText = SQL;
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error updating blank trigger table. " + exc.Message + exc.StackTrace);
            }
        }

        #region public bool CleanHL7Tables()

        /// <summary>
        /// This runs the cleanup for each enabled connection and returns true if any step reported
        /// an error. Disabled connections are left untouched. An exception outside the steps is
        /// logged and rethrown.
        /// </summary>
        public bool CleanHL7Tables()
        {
            try
            {
                // resetting any blank fields that need to be null or empty
                this.UpdateTriggerTableForBlanks();

                string strConnection = "";
                bool bIsErrors = false;

                ArrayList connections = new ArrayList();
                // Connections are listed through the shared-data helper, for the practice
                // connection's database and data source.
                this.GetConnections(this.adsPracticeConnection.Database, this.adsPracticeConnection.DataSource, connections);
                Int32 intConCount = connections.Count;
                foreach (CConnectionInfo connection in connections)
                {
                    strConnection = connection.ConnectionName;
                    if (connection.Status == eConnectionStatus.Enabled)
                    {
                        // Each enabled connection gets the chart collapse, then the integer
                        // collapse, then the removal of triggerless inbound messages. A failure in
                        // one step does not stop the next.
                        if (this.GetAndDeleteOldTriggersByCharIDSql(strConnection) == true)
                        {
                            bIsErrors = true;
                        }
                        if (this.GetAndDeleteOldTriggersByIntIDSql(strConnection) == true)
                        {
                            bIsErrors = true;
                        }
                        if (this.DeleteInboundMessages("", strConnection) == true)
                        {
                            bIsErrors = true;
                        }
                    }
                }
                return (bIsErrors);
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error cleaning HL7 tables. " + exc.Message + exc.StackTrace);
                throw;
            }
        }
        #endregion

        #region public bool CleanHL7TriggerTable()

        /// <summary>
        /// This removes every trigger row unconditionally and always returns true or throws.
        /// </summary>
        public bool CleanHL7TriggerTable()
        {
            try
            {
                string SQL = "DELETE FROM HL7Trigger";
                this.Execute(SQL);
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error cleaning trigger table. " + exc.Message + exc.StackTrace);
                throw;
            }

            return (true);
        }
        #endregion

        #region public string GetMostRecentTriggerID(string ID, int nIdFlag)

        /// <summary>
        /// This returns the ID of the newest processed trigger for a chart ID (nIdFlag 1) or for an
        /// integer ID (any other flag), leaving out TableType 2. Example: CharID C1 with processed
        /// triggers created at 08:00 and 09:00 returns the ID of the 09:00 trigger.
        /// </summary>
        public string GetMostRecentTriggerID(string ID, int nIdFlag)
        {
            AdsDataReader dr = null;
            string triggerid = "";

            string strMostRecentTriggerId = ID.Trim();

            StringBuilder SB = new StringBuilder("SELECT TOP 1 ID FROM HL7Trigger WHERE");
            if (nIdFlag == 1)
            {
                SB.Append(" CharID = '" + strMostRecentTriggerId.Replace("'", "''") + "' AND (IntID = -1)");
            }
            else
            {
                // SqlNumber throws a FormatException if ID is not an integer, so a non-numeric
                // IntID never reaches the SQL text.
                SB.Append(" IntID = " + SqlNumber(ID) + " AND (CharID IS NULL OR CharID = '')");
            }
            SB.Append(" AND (Status = 1) AND (TableType <> 2 ) ORDER BY CreateDt DESC;");

            string SQL = SB.ToString();

            // This uses a private connection so it can be called while a reader on another
            // connection is open in the caller's loop.
            AdsConnection ADVConnection = new AdsConnection();
            ADVConnection.ConnectionString = adsPracticeConnection.ConnectionString;
            AdsCommand cmd = new AdsCommand(SQL, ADVConnection);

            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // TOP 1 means the loop body runs at most once.
                    if (dr.IsDBNull(0) == false)
                    {
                        triggerid = dr.GetString(0);
                    }
                }
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error in GetMostRecentTriggerID() function. " + exc.Message + exc.StackTrace);
                // On failure this returns "ERROR" instead of an ID, and "" when no row qualifies.
                // Callers then delete nothing for this ID.
                return ("ERROR");
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                cmd.Connection.Close();
            }

            return (triggerid);
        }
        #endregion

        #region public bool GetAndDeleteOldTriggersByCharIDSql(string strConnection)

        /// <summary>
        /// This collapses the processed chart triggers on one connection to the newest one per
        /// CharID. It deletes the older triggers' data and messages, and then any triggers with
        /// nothing left. It returns true only when the grouping query failed; delete errors are
        /// logged and swallowed further down.
        /// </summary>
        public bool GetAndDeleteOldTriggersByCharIDSql(string strConnection)
        {
            AdsDataReader dr = null;
            string charID = "";
            string registeredTriggerID = "";
            bool bDbError = false;
            
            ArrayList charIDs = new ArrayList();

            // This groups chart-keyed processed triggers that have more than one processed,
            // non-repeating message on this connection. Those are the candidates for collapsing to
            // the newest trigger.
            StringBuilder builder = new StringBuilder("SELECT [CharID] FROM [HL7Trigger]");
            builder.Append(" INNER JOIN HL7Messages ON HL7Messages.TriggerID = HL7Trigger.ID");
            builder.Append(" AND (HL7Messages.AptRepeatDate IS NULL)");
            builder.Append(" AND (HL7Messages.Connection = '" + SqlText(strConnection) + "')");
            builder.Append(" AND (HL7Messages.Status = 1)");
            builder.Append(" WHERE [IntID] = -1 AND HL7Trigger.Status = 1");
            builder.Append(" AND CharID IS NOT NULL AND CharID <> ''");
            builder.Append(" GROUP BY [CharID]");
            // COUNT(*) counts joined message rows, not triggers, so a single trigger with two
            // matching messages also makes its CharID a candidate.
            builder.Append(" HAVING COUNT(*) > 1");

            string SQL = builder.ToString();

            AdsConnection ADVConnection = new AdsConnection();
            ADVConnection.ConnectionString = this.adsPracticeConnection.ConnectionString;
            AdsCommand cmd = new AdsCommand(SQL, ADVConnection);

            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr.IsDBNull(0) == false)
                    {
                        charID = dr.GetString(0);
                        charIDs.Add(charID.Trim());
                    }
                }
            }
            catch (Exception)
            {
                // A failure sets the flag, but the IDs read before it are still processed in
                // finally.
                bDbError = true;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                cmd.Connection.Close();

                // For each chart ID, the newest trigger is looked up first. Older message data is
                // removed before the message rows that reference it, and triggers are dropped
                // last, once no messages point to them.
                foreach (string cids in charIDs)
                {
                    registeredTriggerID = this.GetMostRecentTriggerID(cids.Trim(), 1);
                    if (registeredTriggerID == "" || registeredTriggerID == "ERROR")
                        continue;
                    this.DeleteMessageDataByCharID(cids.Trim(), strConnection, registeredTriggerID.Trim(), 1);
                    this.DeleteMessagesByCharID(cids.Trim(), strConnection, registeredTriggerID.Trim(), 1);
                    this.GetAndDeleteNonMessagesTriggers(cids.Trim(), 1);
                }
            }

            return (bDbError);
        }
        #endregion

        #region public bool GetAndDeleteOldTriggersByIntIDSql(string strConnection)

        /// <summary>
        /// This is the integer-ID counterpart: the same grouping over triggers that have no CharID,
        /// leaving out TableType 2.
        /// </summary>
        public bool GetAndDeleteOldTriggersByIntIDSql(string strConnection)
        {
            AdsDataReader dr = null;
            int IntID = -1;
            string registeredTriggerID = "";
            bool bDbError = false;
            
            ArrayList intIDs = new ArrayList();

            // This is the integer-ID counterpart of the chart grouping in
            // GetAndDeleteOldTriggersByCharIDSql.
            StringBuilder builder = new StringBuilder("SELECT [IntID] FROM [HL7Trigger]");
            builder.Append(" INNER JOIN HL7Messages ON HL7Messages.TriggerID = HL7Trigger.ID");
            builder.Append(" AND (HL7Messages.AptRepeatDate IS NULL)");
            builder.Append(" AND (HL7Messages.Connection = '" + SqlText(strConnection) + "')");
            builder.Append(" AND (HL7Messages.Status = 1)");
            builder.Append(" WHERE ([CharID] IS NULL OR [CharID] = '') AND HL7Trigger.[Status] = 1 AND [TableType] <> 2");
            builder.Append(" GROUP BY [IntID]");
            builder.Append(" HAVING COUNT(*) > 1");

            string SQL = builder.ToString();

            AdsConnection ADVConnection = new AdsConnection();
            ADVConnection.ConnectionString = this.adsPracticeConnection.ConnectionString;
            AdsCommand cmd = new AdsCommand(SQL, ADVConnection);

            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr.IsDBNull(0) == false)
                    {
                        IntID = dr.GetInt32(0);
                        intIDs.Add(IntID.ToString());
                    }
                }
            }
            catch (Exception)
            {
                bDbError = true;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                cmd.Connection.Close();

                // IDs here are integers as text and are concatenated unquoted into the delete
                // statements.
                foreach (string intID in intIDs)
                {
                    registeredTriggerID = this.GetMostRecentTriggerID(intID.Trim(), 0);
                    if (registeredTriggerID == "" || registeredTriggerID == "ERROR")
                        continue;
                    this.DeleteMessageDataByCharID(intID, strConnection, registeredTriggerID, 0);
                    this.DeleteMessagesByCharID(intID, strConnection, registeredTriggerID, 0);
                    this.GetAndDeleteNonMessagesTriggers(intID, 0);
                }
            }

            return (bDbError);
        }

        #endregion

        #region public void GetAndDeleteNonMessagesTriggers(string ID, int nIdFlag)

        /// <summary>
        /// This deletes older processed triggers for a chart or integer ID once no message points
        /// at them. A failing select returns early, but IDs read before the failure are still
        /// checked and deleted in finally.
        /// </summary>
        public void GetAndDeleteNonMessagesTriggers(string ID, int nIdFlag)
        {
            AdsDataReader dr = null;
            string triggerid = "";
            ArrayList Data = new ArrayList();

            string strMostRecentTriggerId = ID.Trim();

            // This lists every trigger for the ID other than the newest one, using the same key
            // rules as GetMostRecentTriggerID. If no trigger qualifies as newest, the subquery is
            // empty and nothing matches.
            string SQL = "SELECT HL7Trigger.ID FROM HL7Trigger WHERE HL7Trigger.ID <> ( SELECT TOP 1 T2.ID FROM HL7Trigger T2 WHERE ";
            if (nIdFlag == 1)
            {
                SQL += "T2.CharID = '" + strMostRecentTriggerId.Replace("'", "''") + "' AND (T2.IntID = -1)";
            }
            else
            {
                // SqlNumber makes a non-numeric ID throw a FormatException here, before the try
                // block and before any SQL runs, so the exception reaches the caller.
                SQL += "T2.IntID = " + SqlNumber(ID) + " AND (T2.CharID is NULL or T2.CharID = '') ";
            }

            SQL += " AND T2.Status = 1 AND T2.TableType <> 2 ORDER BY T2.CreateDt DESC ) ";

            if (nIdFlag == 1)
            {
                SQL += "AND HL7Trigger.CharID = '" + strMostRecentTriggerId.Replace("'", "''") + "' AND (HL7Trigger.IntID = -1) ";
            }
            else
            {
                SQL += "AND HL7Trigger.IntID = " + SqlNumber(ID) + " AND (HL7Trigger.CharID is NULL or HL7Trigger.CharID = '') ";
            }

            SQL += "AND HL7Trigger.Status = 1 AND HL7Trigger.TableType <> 2;";

            AdsConnection ADVConnection = new AdsConnection();
            ADVConnection.ConnectionString = this.adsPracticeConnection.ConnectionString;
            AdsCommand cmd = new AdsCommand(SQL, ADVConnection);

            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr.IsDBNull(0) == false)
                    {
                        triggerid = dr.GetString(0);
                        Data.Add(triggerid.Trim());
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                cmd.Connection.Close();

                foreach (string trgid in Data)
                {
                    // A trigger is deleted only when no HL7Messages row still points at it, so
                    // message rows belonging to other connections are never orphaned.
                    if (!(FindAnyExistingMessages(trgid)))
                    {
                        this.DeleteTriggerByID(trgid);
                    }
                }
            }
        }
        #endregion

        #region public bool FindAnyExistingMessages(string ID)

        /// <summary>
        /// This returns true when messages still reference the trigger and also when the count
        /// query failed. In both cases GetAndDeleteNonMessagesTriggers keeps the trigger.
        /// </summary>
        public bool FindAnyExistingMessages(string ID)
        {
            AdsDataReader dr = null;
            bool bDbError = false;
            
            int count = 0;

            string SQL = "SELECT COUNT(*) FROM HL7Messages WHERE HL7Messages.TriggerID = '" + SqlText(ID.Trim()) + "'";

            AdsConnection ADVConnection = new AdsConnection();
            ADVConnection.ConnectionString = this.adsPracticeConnection.ConnectionString;
            AdsCommand cmd = new AdsCommand(SQL, ADVConnection);

            try
            {
                cmd.Connection.Open();
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr.IsDBNull(0) == false)
                    {
                        // COUNT(*) is read as Int32, and a missing row leaves count at 0.
                        count = dr.GetInt32(0);
                    }
                }
            }
            catch (Exception)
            {
                bDbError = true;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                cmd.Connection.Close();
            }

            if (count > 0)
            {
                bDbError = true;
            }

            return (bDbError);
        }
        #endregion

        /// <summary>
        /// This deletes one trigger row by its trimmed ID. Execute throws on failure, and that
        /// exception is logged and swallowed here.
        /// </summary>
        private void DeleteTriggerByID(string ID)
        {
            try
            {
                string SQL = "DELETE FROM HL7Trigger WHERE HL7Trigger.ID = '" + SqlText(ID.Trim()) + "'";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Trigger table for messages: " + SQL);
                }

                this.Execute(SQL);
                SQL = string.Empty;
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error Deleting from HL7Trigger table for: " + exc.Message + exc.StackTrace);
            }
        }

        #region public bool DeleteInboundMessages(string strMessageDataID, string strConnection)

        /// <summary>
        /// This returns true when either delete failed.
        /// </summary>
        public bool DeleteInboundMessages(string strMessageDataID, string strConnection)
        {
            // -- removing hl7Message and hl7MessageData rows for inbound messages that were transfered

            bool bIsErrors = false;

            string SQL = "";

            try
            {
                // An empty strMessageDataID means every transferred, processed inbound message
                // without a trigger on this connection. A non-empty value limits the delete to
                // that one data row.
                if (strMessageDataID.Length == 0)
                {
                    // [TriggerID] = '' does not match NULL, so only messages stored with an empty
                    // trigger ID count as triggerless. CreateMessage stores a null TriggerID as an
                    // empty string.
                    SQL = "DELETE FROM [HL7MessageData] WHERE [HL7MessageData].ID IN (SELECT [MessageDataID] FROM [HL7Messages] WHERE  [Direction] = " + (int)eMessageDirection.INBOUND + " AND [Status] = 1 AND [Connection] = '" + SqlText(strConnection.Trim()) + "' AND (xFerDate IS NOT NULL) AND [TriggerID] = '')";
                }
                else
                {
                    SQL = "DELETE FROM [HL7MessageData] WHERE [HL7MessageData].ID = '" + SqlText(strMessageDataID.Trim()) + "' AND EXISTS (SELECT * FROM [HL7Messages] WHERE  [Direction] = " + (int)eMessageDirection.INBOUND + " AND [Status] = 1 AND [Connection] = '" + SqlText(strConnection.Trim()) + "' AND (xFerDate IS NOT NULL) AND [MessageDataID] = '" + SqlText(strMessageDataID.Trim()) + "' AND [TriggerID] = '')";
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting Inbound message from HL7MessageData table Sql: " + SQL);
                }

                this.Execute(SQL);
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error deleting Inbound message from HL7MessageData table. " + exc.Message + exc.StackTrace);
                bIsErrors = true;
            }

            // Message rows are deleted only after their data rows were removed without error. If
            // the first delete fails, both tables stay as they were.
            if (bIsErrors == false)
            {
                try
                {
                    if (strMessageDataID.Length == 0)
                    {
                        SQL = "DELETE FROM [HL7Messages] WHERE [Direction] = " + (int)eMessageDirection.INBOUND + " AND [Status] = 1 AND (xFerDate IS NOT NULL) AND [Connection] = '" + SqlText(strConnection.Trim()) + "' AND [TriggerID] = ''";
                    }
                    else
                    {
                        SQL = "DELETE FROM [HL7Messages] WHERE [Direction] = " + (int)eMessageDirection.INBOUND + " AND [Status] = 1 AND [Connection] = '" + SqlText(strConnection.Trim()) + "' AND (xFerDate IS NOT NULL) AND [MessageDataID] = '" + SqlText(strMessageDataID.Trim()) + "' AND [TriggerID] = ''";
                    }

                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Deleting Inbound message from HL7Messages table Sql: " + SQL);
                    }

                    this.Execute(SQL);
                }
                catch (Exception exc)
                {
                    BelriBexLogging.WriteErrorLogFile("Error deleting Inbound message from HL7Messages table. " + exc.Message + exc.StackTrace);
                    bIsErrors = true;
                }
            }

            return (bIsErrors);
        }
        #endregion

        /// <summary>
        /// This deletes data rows for a chart or integer ID on one connection, except those of the
        /// newest trigger. nIdFlag 1 keys on CharID, and anything else keys on IntID, with the ID
        /// placed unquoted.
        /// </summary>
        private void DeleteMessageDataByCharID(string ID, string strConnection, string strMostRecentTriggerId, int nIdFlag)
        {
            AdsCommand cmd = new AdsCommand();
            string strMessageId = ID.Trim();

            try
            {
                string SQL = "DELETE FROM HL7MessageData WHERE HL7MessageData.ID IN ( SELECT MessageDataID FROM HL7Messages" +
                " WHERE HL7Messages.TriggerID IN ( SELECT T1.ID FROM HL7Trigger AS T1 WHERE ";

                if (nIdFlag == 1)
                {
                    SQL += "T1.CharID = '" + strMessageId.Replace("'", "''") + "' AND (T1.IntID = -1) ";
                }
                else
                {
                    SQL += "T1.IntID = " + ID + " AND (T1.CharID IS NULL OR T1.CharID = '') ";
                }

                // Rows from the most recent trigger are kept. Only processed, non-repeating rows
                // on this connection are removed.
                SQL += "AND T1.Status = 1 AND (T1.TableType <> 2) AND T1.ID <> '" + SqlText(strMostRecentTriggerId.Trim()) + "'" +
                    " AND HL7Messages.AptRepeatDate IS NULL AND HL7Messages.Connection = '" + SqlText(strConnection) + "' ) );";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7MessageData table for messages: " + SQL);
                }

                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error Deleting from HL7MessageData table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        /// <summary>
        /// This uses the same selection as DeleteMessageDataByCharID but removes the message rows.
        /// </summary>
        private void DeleteMessagesByCharID(string ID, string strConnection, string strMostRecentTriggerId, int nIdFlag)
        {
            AdsCommand cmd = new AdsCommand();
            string strMessageId = ID.Trim();

            try
            {
                string SQL = "DELETE FROM HL7Messages WHERE HL7Messages.TriggerID IN ( SELECT T1.ID FROM HL7Trigger AS T1 WHERE ";

                if (nIdFlag == 1)
                {
                    SQL += "T1.CharID = '" + strMessageId.Replace("'", "''") + "' AND (T1.IntID = -1) ";
                }
                else
                {
                    SQL += "T1.IntID = " + ID + " AND (T1.CharID IS NULL OR T1. CharID = '') ";
                }

                // This has the same conditions as DeleteMessageDataByCharID, applied to the
                // message rows.
                SQL += "AND T1.Status = 1 AND (T1.TableType <> 2) AND T1.ID <> '" + SqlText(strMostRecentTriggerId.Trim()) + "' " +
                    "AND HL7Messages.AptRepeatDate IS NULL AND HL7Messages.Connection = '" + SqlText(strConnection) + "' );";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Messages table for messages: " + SQL);
                }

                cmd = new AdsCommand(SQL, this.adsPracticeConnection);

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error Deleting from HL7Messages table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        /// <summary>
        /// This deletes the processed triggers for a chart or integer ID, except the newest one
        /// processed before now, regardless of any remaining messages. Errors are logged and
        /// swallowed.
        /// </summary>
        private void DeleteTriggerByCharID(string ID, int nIdFlag)
        {
            AdsCommand cmd = new AdsCommand();
            string strMessageId = ID.Trim();

            try
            {
                // The newest trigger processed before now is kept for the ID, and older ones are
                // deleted.
                string SQL = "DELETE FROM HL7Trigger WHERE HL7Trigger.ID not in ( SELECT TOP 1 T2.ID FROM HL7Trigger T2 WHERE ";

                if (nIdFlag == 1)
                {
                    SQL += "T2.CharID = '" + strMessageId.Replace("'", "''") + "' AND (T2.IntID = -1)";
                }
                else
                {
                    SQL += "T2.IntID = " + ID + " AND (T2.CharID is NULL or T2.CharID = '') ";
                }

                SQL += " AND T2.Status = 1 AND T2.TableType <> 2 AND (T2.LastProcessedDt < Now()) ORDER BY T2.CreateDt DESC ) ";

                if (nIdFlag == 1)
                {
                    SQL += "AND HL7Trigger.CharID = '" + strMessageId.Replace("'", "''") + "' AND (HL7Trigger.IntID = -1) ";
                }
                else
                {
                    SQL += "AND HL7Trigger.IntID = " + ID + " AND (HL7Trigger.CharID is NULL or HL7Trigger.CharID = '') ";
                }

                SQL += "AND HL7Trigger.Status = 1 AND HL7Trigger.TableType <> 2 AND (HL7Trigger.LastProcessedDt < Now());";

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Deleting from HL7Trigger table for messages: " + SQL);
                }

                cmd = new AdsCommand(SQL, this.adsPracticeConnection);
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error Deleting from HL7Trigger table for: " + exc.Message + exc.StackTrace);
            }
            finally
            {
                cmd.Connection.Close();
                cmd = null;
            }
        }

        #region public bool CleanHL7MessagesTable()

        /// <summary>
        /// This clears every message row. Data rows are left for CleanHL7MessageDataTable.
        /// </summary>
        public bool CleanHL7MessagesTable()
        {
            try
            {
                string SQL = "DELETE FROM HL7Messages";
                
                this.Execute(SQL);
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error cleaning messages table. " + exc.Message + exc.StackTrace);
                throw;
            }

            return (true);
        }
        #endregion

        #region public bool CleanHL7MessageDataTable()

        /// <summary>
        /// This clears every data row. Message rows that point at them are not removed here.
        /// </summary>
        public bool CleanHL7MessageDataTable()
        {
            try
            {
                string SQL = "DELETE FROM HL7MessageData";
                
                this.Execute(SQL);
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error cleaning message data table. " + exc.Message + exc.StackTrace);
                throw;
            }

            return (true);
        }
        #endregion

        #region public bool IndexHL7TriggerTable()

        /// <summary>
        /// sp_PackTable physically removes deleted records from the table.
        /// </summary>
        public bool IndexHL7TriggerTable()
        {
            try
            {
                string SQL = "EXECUTE PROCEDURE sp_PackTable('HL7Trigger')";
                                
                this.Execute(SQL);
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error indexing trigger table. " + exc.Message + exc.StackTrace);
                throw;
            }

            return (true);
        }
        #endregion

        #region public bool IndexHL7MessagesTable()

        /// <summary>
        /// This packs HL7Messages the same way IndexHL7TriggerTable packs HL7Trigger. Failures are
        /// logged and rethrown.
        /// </summary>
        public bool IndexHL7MessagesTable()
        {
            try
            {
                string SQL = "EXECUTE PROCEDURE sp_PackTable('HL7Messages')";
                
                this.Execute(SQL);
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error indexing messages table. " + exc.Message + exc.StackTrace);
                throw;
            }

            return (true);
        }
        #endregion

        #region public bool IndexHL7MessageDataTable()

        /// <summary>
        /// This runs the same pack for HL7MessageData.
        /// </summary>
        public bool IndexHL7MessageDataTable()
        {
            try
            {
                string SQL = "EXECUTE PROCEDURE sp_PackTable('HL7MessageData')";
                
                this.Execute(SQL);
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error indexing messagedata table. " + exc.Message + exc.StackTrace);
                throw;
            }

            return (true);
        }
        #endregion

        #region public void SetUpdateMessageCallBack( Utils.SetUpdateMessageEvent e )

        /// <summary>
        /// += adds a handler on each call, so registering the same handler twice makes it run twice
        /// for each message.
        /// </summary>
        public void SetUpdateMessageCallBack(Utils.SetUpdateMessageEvent e)
        {
            this.UpdateMessageEvent += e;
        }
        #endregion

        #region public Int32 GetTableCount(string tableName)

        public Int32 GetTableCount(string tableName)
        {
            // tableName is concatenated directly, so it must be a known table name.
            string SQL = "SELECT COUNT(*) FROM " + tableName + ";";
            System.Int32 count;
            AdsCommand command = new AdsCommand(SQL, this.adsPracticeConnection);
            try
            {
                // This uses a ten-second timeout, as Execute does.
                command.CommandTimeout = 10;
                command.Connection.Open();
                // ExecuteScalar must return an Int32, or the cast throws.
                count = (Int32)command.ExecuteScalar();
                return count;
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error getting table count. " + e.Message + e.StackTrace);
                throw;
            }
            finally
            {
                command.Connection.Close();
                command = null;
            }
        }
        #endregion

        #region public void UpdateAppointment( CParsedMessage ParsedMessage )

        public void UpdateAppointment(CParsedMessage ParsedMessage)
        {
            CScheduling.GetSch().Parent = this;
            CScheduling.GetSch().UpdateAppointment(ParsedMessage);
        }
        #endregion

        #region public bool PostTransaction( CHL7PostData PostData )

        /// <summary>
        /// This inserts one charge posting row built from PostData. The provider code may first be
        /// replaced by its mapping. Text values are escaped by doubling quotes, and null text
        /// fields other than the names become empty strings.
        /// </summary>
        public bool PostTransaction(CHL7PostData PostData)
        {
            // b-96155 chg query to set dates from strings and not numerics
            StringBuilder temp = new StringBuilder();
            // A new GUID is made on each call, so repeated posts of the same data create separate
            // rows. Only the checksum stays the same.
            string ID = Utils.CreateGUID();
            // The checksum covers chart number, last name and HL7 ID, hashed by MD5EncryptMsg to a
            // length argument of 20. The same three values give the same checksum.
            string chk = PostData.szChartNumber + PostData.szLastName + PostData.szHL7ID;
            string csum = Utils.MD5EncryptMsg(chk, 20);
            temp.Append("'" + ID + "', ");
            // Post and Transaction_Status both start at 0.
            temp.Append("0, ");
            temp.Append("0, ");
            temp.Append("'" + (PostData.szChartNumber ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("0, "); // post, case number, post
            // With mapping enabled for this target, the provider code is replaced by its mapped
            // value before it is stored.
            if (this.ConnectionType == eTargetSystem.AllConceptEHR)
            {
                if (this.EnableMapping != null)
                {
                    if (this.EnableMapping.Value)
                    {
                        this.SmackSettings = this.GetSmackSettings(eLibraries.Providers);
                        this.smackedValues = this.GetSmackValue(eLibraries.Providers, EProducts.AllScripts);
                        // Unlike GetAllProviders, no update handler is attached here and no new
                        // mapping is saved back. Only szProvider is rewritten, through its ref
                        // argument.
                        Smacker.SmackLibrary(ref PostData.szProvider,
                            ref this.smackedValues, this.SmackSettings, EProducts.AllScripts, false, true);
                    }
                }
            }
            temp.Append("'" + (PostData.szProvider ?? string.Empty).Replace("'", "''") + "', ");
            // Date_From is stored as a date only and converted to a timestamp on the database
            // side.
            temp.Append(" CONVERT('" + Utils.AdvDTStringDateOnly(PostData.DateFrom) + "', sql_timestamp), ");
            temp.Append("'" + (PostData.szDiagnosis1 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis2 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis3 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis4 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szTranCode ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szMod1 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szMod2 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szMod3 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szMod4 ?? string.Empty).Replace("'", "''") + "', ");
            // Units and Order are numeric, so they go in unquoted.
            temp.Append(PostData.Units + ", ");
            temp.Append(PostData.Order + ", ");
            temp.Append("'" + PostData.szLastName.Replace("'", "''") + "', ");
            temp.Append("'" + PostData.szFirstName.Replace("'", "''") + "', ");
            // An unset birth date (default DateTime) is stored as NULL rather than as a converted
            // date.
            if (PostData.BirthDate == default(DateTime))
            {
                temp.Append("null,");
            }
            else
            {
                temp.Append(" CONVERT('" + Utils.AdvDTStringDateOnly(PostData.BirthDate) + "', sql_timestamp), ");
            }
            temp.Append("'" + (PostData.szSocialSecurity ?? string.Empty).Replace("'", "''") + "', ");
            // Exception is -1, and Creating_App, Amount, Viewed and Claim_Status are 0 on every
            // insert.
            temp.Append("-1, ");// Exception
            temp.Append("'" + (PostData.szFacility ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("0, "); // Creating App
            temp.Append("0, "); // Amount
            // b-94772 - Add HL7MessageID back in
            temp.Append("'" + (PostData.szHL7ID ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'', "); // ErrorMsg
            // Date_Created is the insert time, and Date_Modified starts as NULL.
            temp.Append(" CONVERT('" + Utils.AdvDTString(DateTime.Now) + "', sql_timestamp), ");
            temp.Append("NULL, "); // Date Modified
            temp.Append("0, "); // Viewed
            temp.Append("0, "); // Claim Status
            temp.Append("'" + csum + "', ");
            temp.Append("'" + (PostData.szDiagnosis5 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis6 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis7 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis8 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis9 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis10 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis11 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szDiagnosis12 ?? string.Empty).Replace("'", "''") + "', ");
            temp.Append("'" + (PostData.szImmunizationBatchNumber ?? string.Empty).Replace("'", "''") + "', ");
            // The last value fills Mobile Notes with an empty string.
            temp.Append("''");

            StringBuilder query = new StringBuilder("INSERT INTO [MWUTC]");
            // The column list fixes the order, so each value appended above must stay in the same
            // position as its column here.
            query.Append(" ([ID], [Post], [Transaction_Status], [Chart_Number], [Case_Number], [Provider], [Date_From], [Diagnosis_Code_1], [Diagnosis_Code_2], [Diagnosis_Code_3], [Diagnosis_Code_4], [Procedure_Code], [Modifier_1], [Modifier_2], [Modifier_3], [Modifier_4], [Units], [Procedure_Order], [Patient_Last_Name], [Patient_First_Name], [Birth_Date], [SSN], [Exception], [Facility], [Creating_App], [Amount], [HL7MessageID], [ErrorMsg], [Date_Created], [Date_Modified], [Viewed], [Claim_Status], [Checksum], [Diagnosis_Code_5], [Diagnosis_Code_6], [Diagnosis_Code_7], [Diagnosis_Code_8], [Diagnosis_Code_9], [Diagnosis_Code_10], [Diagnosis_Code_11], [Diagnosis_Code_12], [Immunization Batch Number], [Mobile Notes])");
            query.Append(" VALUES (" + temp.ToString() + ")");

            string SQL = query.ToString();

            AdsCommand cmd = new AdsCommand(SQL, this.adsPracticeConnection);

            // Failures are logged and reported as false rather than thrown, so callers must check
            // the result.
            try
            {
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception exc)
            {
                BelriBexLogging.WriteErrorLogFile("Error inserting transaction. " + exc.Message + exc.StackTrace);
                return (false);
            }
            finally
            {
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }
        #endregion

        /// <summary>
        /// The first column of the first row is cast to Int32. A NULL or missing row throws,
        /// wrapped as HL7DBException.
        /// </summary>
        private Int32 RunScalar(string StrSQL)
        {
            // This runs on the practice connection only.
            AdsCommand cmd = new AdsCommand(StrSQL, adsPracticeConnection);
            try
            {
                cmd.Connection.Open();
                Int32 val = (Int32)cmd.ExecuteScalar();
                return (val);
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                throw (new HL7DBException("RunScalar: " + e.Message, e));
            }
            finally
            {
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// This runs StrSQL as a non-query on either the shared database (true) or the practice
        /// database (false), after applying conn's connection string to that connection. It returns
        /// true or throws.
        /// </summary>
        public bool RunScalar(CLoginInfo conn, string StrSQL, bool sharedOrPractice)
        {
            // This runs a statement against the database that conn describes without keeping its
            // string. The affected connection and helpers get their old strings back in finally,
            // whether the statement succeeded or threw.
            AdsCommand cmd = null;
            // The Set*ConnectionString calls change the strings of these same connections and
            // of the helpers, so the strings are saved and put back.
            string tmpSharedConnection = this.adsSharedConnection.ConnectionString;
            string tmpPracticeConnection = this.adsPracticeConnection.ConnectionString;

            if (sharedOrPractice)
            {
                this.SetSharedDataConnectionString(conn);
                cmd = new AdsCommand(StrSQL, this.adsSharedConnection);
            }
            else
            {
                this.SetPracticeConnectionString(conn);
                cmd = new AdsCommand(StrSQL, this.adsPracticeConnection);
            }

            try
            {
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                return (true);
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Error: " + e.Message + e.StackTrace);
                throw (new HL7DBException("RunScalar: " + e.Message, e));
            }
            finally
            {
                cmd.Connection.Close();
                cmd.Dispose();

                // Each branch restores exactly what the matching Set*ConnectionString call
                // changed: either the shared connection and the shared helper, or the practice
                // connection and its three helpers.
                if (sharedOrPractice)
                {
                    this.adsSharedConnection.ConnectionString = tmpSharedConnection;
                    CSharedData.GetSharedData().SetConnection(tmpSharedConnection);
                }
                else
                {
                    this.adsPracticeConnection.ConnectionString = tmpPracticeConnection;
                    CPatientDemographics.GetPDem().SetConnection(tmpPracticeConnection);
                    CScheduling.GetSch().SetConnection(tmpPracticeConnection);
                    CReports.GetReports().SetConnection(tmpPracticeConnection);
                }
            }
        }

        #region public HL7SmackSettingsDataTable GetSmackSettings(eLibraries library)

        /// <summary>
        /// Unlike GetSmackValue, this reads the settings whether or not mapping is enabled.
        /// </summary>
        public HL7SmackSettingsDataTable GetSmackSettings(eLibraries library)
        {
            CSharedData.GetSharedData().Parent = this;
            return (CSharedData.GetSharedData().GetSmackSettings(library));
        }

        #endregion

        #region public HL7SmackDataTable GetSmackValue( eLibraries library, EProducts coreProduct )

        public HL7SmackDataTable GetSmackValue(eLibraries library, EProducts coreProduct)
        {
            if (this.EnableMapping != null)
            {
                if (this.EnableMapping.Value)
                {
                    CSharedData.GetSharedData().Parent = this;
                    return (CSharedData.GetSharedData().GetSmackValue(library, coreProduct));
                }
            }
            // With mapping off, null is returned and values pass through unmapped.
            return null; // disabled mapping lets not call anything, all data is passed through
        }

        #endregion

        #region public void SetSmackValue( string coreValue, string eMRValue, eLibraries library )

        /// <summary>
        /// This saves a core-to-mapped pair through the shared helper without checking
        /// EnableMapping.
        /// </summary>
        public void SetSmackValue(string coreValue, string eMRValue, eLibraries library)
        {
            CSharedData.GetSharedData().Parent = this;
            CSharedData.GetSharedData().SetSmackValue(coreValue, eMRValue, library);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.adsSharedConnection = new Advantage.Data.Provider.AdsConnection();
            this.adsPracticeConnection = new Advantage.Data.Provider.AdsConnection();
            // 
            // adsSharedConnection
            // 
            this.adsSharedConnection.ConnectionString = "Data Source = Y:\\sample\\Tutor\\mwddf.add; User ID = user; Password = password; TableTy" +
                "pe = ADT; ServerType = REMOTE";
            // 
            // adsPracticeConnection
            // 
            this.adsPracticeConnection.ConnectionString = "Data Source = Y:\\sample\\Tutor\\mwddf.add; User ID = user; Password = password; TableTy" +
                "pe = ADT; ServerType = REMOTE";
        }
        #endregion
    }
    #endregion
}
