/*
 * Loads the data needed to build eligibility (270) requests from the database into entity objects,
 * and sends every query through the one Edi270DataAccess instance created in the constructor. That
 * instance shares the DataAccessInitializer held here, so the initializer must be set through the
 * constructor or DBInitializer before any public load method runs; otherwise ValidateDBInitializer
 * throws InvalidOperationException. Most loaders open a NullableDataReader, copy columns into a
 * new entity, and close the reader in a finally block. GetMedicalPatient is the composite path: it
 * calls the private sub-entity loaders in a fixed order and then copies payer group NPIs onto the
 * matching per-payer eligibility providers.
 */
using System;
using System.Collections.Generic;
using BelriBex.Shared.Configuration;
using BelriBex.Shared.DataAccess;
using BelriBex.Shared.EdiProcessor;
using BelriBex.Common.Utilities;
using BelriBex.Common.Logging;
using BelriBex.Shared.Web;
using System.Net;
using System.IO;

namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// Factory Class For 270 Eligibility Entities
    /// </summary>
    public class Edi270EntityFactory
    {
        #region Variables

        /// <summary>
        /// Single data access object used for every query in this class; the parameterless
        /// constructor creates it, so it exists after any construction and is given the same
        /// initializer as _dbInitializer.
        /// </summary>
        private Edi270DataAccess _dataAccess;
        /// <summary>
        /// Null until the initializer constructor or the DBInitializer setter assigns it; while it
        /// is null, ValidateDBInitializer makes the load methods throw InvalidOperationException.
        /// </summary>
        private DataAccessInitializer _dbInitializer;
        # endregion Variables

        #region Constructors
        /// <summary>
        /// Leaves the initializer unset, so DBInitializer must be assigned before any load method
        /// is called.
        /// </summary>
        public Edi270EntityFactory()
        {
            _dataAccess = new Edi270DataAccess();
        }

        public Edi270EntityFactory(DataAccessInitializer dbInitializer)
            : this()
        {
            // The chained parameterless constructor has already run and created _dataAccess, so
            // the initializer can be passed to it here.
            _dbInitializer = dbInitializer;
            _dataAccess.DataAccessInitializer = _dbInitializer;
        }

        #endregion Constructors

        #region Properties
        public DataAccessInitializer DBInitializer
        {
            get { return _dbInitializer; }
            // Keeps the factory's initializer and the data access object's initializer the same;
            // assigning null here makes later load calls fail in ValidateDBInitializer.
            set
            {
                _dbInitializer = value;
                _dataAccess.DataAccessInitializer = _dbInitializer;
            }
        }
        #endregion Properties

        #region BelriBex Methods

        /// <summary>
        /// Builds a configuration from each ConfigurationType, ConfigurationKey and
        /// ConfigurationValue row, then adds the next interchange control number from a second
        /// query, using two readers one after the other through the same variable.
        /// </summary>
        public BelriBexConfiguration GetBelriBexConfiguration()
        {
            ValidateDBInitializer();

            BelriBexConfiguration belriBexConfiguration = null;
            NullableDataReader dr = null;
            try
            {
                belriBexConfiguration = new BelriBexConfiguration();
                // The timestamp is set before the stored rows are applied, so a stored
                // Eligibility/TimeStamp row would be applied after it.
                belriBexConfiguration.SetConfigurationValue("Eligibility", "TimeStamp", DateTime.Now.ToString());
                dr = _dataAccess.SelectBelriBexConfiguration();
                while (dr.Read())
                {
                    string configurationType = dr.GetNullableString("ConfigurationType");
                    string configurationKey = dr.GetNullableString("ConfigurationKey");
                    string configurationValue = dr.GetNullableString("ConfigurationValue");
                    belriBexConfiguration.SetConfigurationValue(configurationType, configurationKey, configurationValue);
                }
                // The first reader is closed here because the variable is reused for the second
                // query; the finally block only closes the reader the variable holds last.
                dr.Close();

                //get the next interchange control number.
                dr = _dataAccess.SelectNextInterchangeControlNumber();
                // If the control number query returns no row, this method sets no
                // InterchangeControlNumber entry.
                if (dr.Read())
                {
                    belriBexConfiguration.SetConfigurationValue("Eligibility", "InterchangeControlNumber", dr.GetNullableInt32("NextInterchangeCtlNumber").ToString());
                }
            }
            finally
            {
                // Closes whichever reader the variable holds, covering exceptions thrown partway
                // through either read.
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return belriBexConfiguration;
        }
        #endregion BelriBex Methods

        #region Edi 270 Methods

        /// <summary>
        /// Returns one mapping per stored row for the payer and message type, each taking its value
        /// from messageData through the row's DataField, followed by fixed extra mappings that are
        /// added whatever rows exist.
        /// </summary>
        public EdiMessageTemplateFieldMappings GetEdi270MessageTemplateFieldMappings(Edi270MessageData messageData, string messageType)
        {
            ValidateDBInitializer();

            EdiMessageTemplateFieldMappings ediMessageTemplateFieldMappings = null;
            NullableDataReader dr = null;
            try
            {
                ediMessageTemplateFieldMappings = new EdiMessageTemplateFieldMappings();

                // Rows are selected by messageData.PayerID and the given messageType; zero rows
                // still produce a result that holds the extra mappings added below.
                dr = _dataAccess.SelectEdiPayerMessageTemplateFieldMappings(messageData.PayerID, messageType);
                while (dr.Read())
                {
                    EdiMessageTemplateFieldMap ediMessageTemplateFieldMap = new EdiMessageTemplateFieldMap();
                    ediMessageTemplateFieldMap.TemplateField = dr.GetNullableString("TemplateField");
                    ediMessageTemplateFieldMap.DataSource = dr.GetNullableString("DataSource");
                    ediMessageTemplateFieldMap.DataField = dr.GetNullableString("DataField");
                    // FieldValue depends on the DataField read from the same row, so DataField
                    // must be assigned before this line.
                    ediMessageTemplateFieldMap.FieldValue = messageData.GetPropertyValueAsString(ediMessageTemplateFieldMap.DataField);
                    ediMessageTemplateFieldMappings.AddFieldMapping(ediMessageTemplateFieldMap);
                }

                #region Add Extra Bonus Fields In Here
                // The NPIOnly mapping is appended on every call, after the stored mappings,
                // carrying messageData.PayerProviderEligibilityNPIOnly as text.
                EdiMessageTemplateFieldMap ediMessageTemplateFieldMapNPIOnly = new EdiMessageTemplateFieldMap();
                ediMessageTemplateFieldMapNPIOnly.TemplateField = "NPIOnly";
                ediMessageTemplateFieldMapNPIOnly.DataSource = "EDI270MessageData";
                ediMessageTemplateFieldMapNPIOnly.DataField = "NPIOnly";
                ediMessageTemplateFieldMapNPIOnly.FieldValue = messageData.PayerProviderEligibilityNPIOnly.ToString();
                ediMessageTemplateFieldMappings.AddFieldMapping(ediMessageTemplateFieldMapNPIOnly);



                // Only when ReceiverID equals 3 is a PracticeEDIReceiverBillingID mapping added,
                // and its value is always an empty string rather than anything read from
                // messageData.
                if (messageData.ReceiverID == 3)
                {
                    EdiMessageTemplateFieldMap ediMessageTemplateFieldMapPracticeEDIBillingID = new EdiMessageTemplateFieldMap();
                    ediMessageTemplateFieldMapPracticeEDIBillingID.TemplateField = "PracticeEDIReceiverBillingID";
                    ediMessageTemplateFieldMapPracticeEDIBillingID.DataSource = "Edi270MessageData";
                    ediMessageTemplateFieldMapPracticeEDIBillingID.DataField = "PracticeEDIReceiverBillingID";
                    ediMessageTemplateFieldMapPracticeEDIBillingID.FieldValue = string.Empty;
                    ediMessageTemplateFieldMappings.AddFieldMapping(ediMessageTemplateFieldMapPracticeEDIBillingID);
                }
                #endregion Add Extra Bonus Fields in

            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return ediMessageTemplateFieldMappings;
        }

        /// <summary>
        /// Reads at most one template row for the payer, message type and template type; when no
        /// row comes back or its XmlTemplate text is empty, the returned object keeps its
        /// XmlTemplate unloaded, and otherwise the stored text is parsed into it.
        /// </summary>
        public EdiMessageXmlTemplate GetEdi270MessageTemplate(string payerID, string messageType, string templateType)
        {
            ValidateDBInitializer();

            EdiMessageXmlTemplate ediMessageXmlTemplate = null;
            NullableDataReader dr = null;
            try
            {
                ediMessageXmlTemplate = new EdiMessageXmlTemplate();
                // format message templates are stored with the outbound message type.
                // For Inbound messages request the Format Template.

                dr = _dataAccess.SelectEdiPayerMessageTemplate(payerID, messageType, templateType);
                // Only the first row is read; any further rows are ignored.
                if (dr.Read())
                {
                    // DA will return empty string if no message template ...
                    string xmlTemplate = dr.GetNullableString("XmlTemplate");
                    if (!xmlTemplate.Equals(string.Empty))
                    {
                       TextReader templateReader = new StringReader(xmlTemplate);
                       // An error raised by Load while parsing leaves the method as an exception;
                       // the finally block still closes the reader.
                       ediMessageXmlTemplate.XmlTemplate.Load(templateReader);
                    }
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return ediMessageXmlTemplate;
        }

        /// <summary>
        /// Resolves which receiver to load and fills a Receiver from its row; when no row exists,
        /// the result has only ReceiverID set and its login, code, certificate and URL properties
        /// left untouched.
        /// </summary>
        public Receiver GetReceiver(int receiverID, int defaultReceiverID)
        {
            ValidateDBInitializer();

            Receiver ediReceiver = null;
            NullableDataReader dr = null;
            try
            {
                int defaultReceiver2Use = receiverID;
                // if pass in a -1 ReceiverID, 
                //    indicates not using the table in the database, rather values from BelriBex.config
                if (defaultReceiver2Use == -1)
                {
                    // Example: receiverID -1 with defaultReceiverID 2 loads receiver 2, while
                    // receiverID 5 loads receiver 5 and ignores the default.
                    defaultReceiver2Use = defaultReceiverID;
                }
                ediReceiver = new Receiver();
                ediReceiver.ReceiverID = defaultReceiver2Use;

                // The lookup uses the resolved ID stored on the new Receiver, so the returned
                // ReceiverID always matches the ID that was queried.
                dr = _dataAccess.SelectEdiReceiver(ediReceiver.ReceiverID);

                // Only the first matching row is read.
                if (dr.Read())
                {
                    ediReceiver.LoginID = dr.GetNullableString("LoginUsername");
                    ediReceiver.LoginPassword = dr.GetNullableString("LoginPassword");
                    ediReceiver.ReceiverCode = dr.GetNullableString("ReceiverCode");

                    ediReceiver.CertificateFile = dr.GetNullableString("CertificateFile");
                    ediReceiver.ServerUrl = dr.GetNullableString("ServerUrl");
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return ediReceiver;
        }

        /// <summary>
        /// Creates PracticeSettings around the given configuration, adds one PracticeSetting per
        /// row, then calls RefreshValues once after every row has been added.
        /// </summary>
        public PracticeSettings GetPracticeSettings(BelriBexConfiguration belriBexConfiguration)
        {
            ValidateDBInitializer();

            PracticeSettings practiceSettings = null;
            NullableDataReader dr = null;
            try
            {
                practiceSettings = new PracticeSettings(belriBexConfiguration);
                dr = _dataAccess.SelectPracticeSettings();
                while (dr.Read())
                {
                    PracticeSetting tmpPracticeSetting = new PracticeSetting();
                    tmpPracticeSetting.SettingID = dr.GetNullableInt32("SettingID");
                    tmpPracticeSetting.Context = dr.GetNullableInt32("Context");
                    tmpPracticeSetting.SubValue = dr.GetNullableInt32("SubValue");
                    tmpPracticeSetting.Type = dr.GetNullableInt32("Type");
                    tmpPracticeSetting.Value = dr.GetNullableString("SettingValue");
                    practiceSettings.AddPracticeSetting(tmpPracticeSetting);
                }

                // Called after the loop, so RefreshValues runs against the complete set of added
                // settings, and it still runs when the query returned no rows.
                practiceSettings.RefreshValues();
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return practiceSettings;
        }

        /// <summary>
        /// Loads a single transaction row; if none matches transactionID, an EdiTransaction with
        /// its initial property values is returned instead of null.
        /// </summary>
        public EdiTransaction GetEdiTransaction(int transactionID)
        {
            ValidateDBInitializer();

            EdiTransaction ediTransaction = null;
            NullableDataReader dr = null;
            try
            {
                ediTransaction = new EdiTransaction();
                dr = _dataAccess.SelectTransaction(transactionID);
                if (dr.Read())
                {
                    ediTransaction.AppointmentID = dr.GetNullableInt32("AppointmentID");
                    ediTransaction.BatchID = dr.GetNullableInt32("BatchID");
                    ediTransaction.CaseID = dr.GetNullableInt32("CaseID");
                    ediTransaction.PatientID = dr.GetNullableString("PatientID");
                    ediTransaction.PayerID = dr.GetNullableString("PayerID");
                    ediTransaction.ProviderCode = dr.GetNullableString("ProviderCode");
                    ediTransaction.Request = dr.GetNullableString("Request");
                    ediTransaction.Response = dr.GetNullableString("Response");
                    ediTransaction.TransactionDate = dr.GetNullableDateTime("TransactionDate");
                    ediTransaction.TransactionDetails = dr.GetNullableString("TransactionDetails");
                    ediTransaction.TransactionID = dr.GetNullableInt32("TransactionID");
                    ediTransaction.TransactionStatus = dr.GetNullableInt32("TransactionStatus");
                    ediTransaction.TransactionType = dr.GetNullableString("TransactionType");
                    ediTransaction.VerificationDetails = dr.GetNullableString("VerificationDetails");
                    ediTransaction.VerificationStatus = dr.GetNullableInt32("VerificationStatus");
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return ediTransaction;
        }

        /// <summary>
        /// Loads a single appointment row; if none matches appointmentID, an Appointment with its
        /// initial property values is returned instead of null.
        /// </summary>
        public Appointment GetAppointment(int appointmentID)
        {
            ValidateDBInitializer();

            Appointment appointment = null;
            NullableDataReader dr = null;
            try
            {
                appointment = new Appointment();
                dr = _dataAccess.SelectAppointment(appointmentID);
                if (dr.Read())
                {
                    appointment.AppointmentID = dr.GetNullableInt32("AppointmentID");
                    appointment.AppointmentDate = dr.GetNullableDateTime("AppointmentDate");
                    appointment.AppointmentLength = dr.GetNullableInt32("AppointmentLength");
                    appointment.AppointmentTime = dr.GetNullableDateTime("AppointmentTime");
                    appointment.CaseID = dr.GetNullableInt32("CaseID");
                    appointment.PatientID = dr.GetNullableString("PatientID");
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return appointment;
        }
        /// <summary>
        /// Assembles the patient: demographics from one row, then the patient's provider, per-payer
        /// eligibility providers, case provider, payers and insurance guarantors, each from its own
        /// query. Any exception from these steps, such as GetPayerGroupNPI rejecting a group NPI,
        /// leaves the method without a result.
        /// </summary>
        public MedicalPatient GetMedicalPatient(string patientID, int caseID, int receiverID, string serviceType)
        {
            ValidateDBInitializer();

            MedicalPatient medicalPatient = null;
            NullableDataReader dr = null;
            try
            {
                medicalPatient = new MedicalPatient();
                dr = _dataAccess.SelectPatient(patientID);
                // If no patient row matches, the demographic properties stay unset but the
                // sub-entity loaders below still run with the given patientID.
                if (dr.Read())
                {
                    medicalPatient.PatientID = dr.GetNullableString("PatientID");
                    medicalPatient.FirstName = dr.GetNullableString("FirstName");
                    medicalPatient.MiddleInitial = dr.GetNullableString("MiddleInitial");
                    medicalPatient.LastName = dr.GetNullableString("LastName");
                    medicalPatient.DateOfBirth = dr.GetNullableDateTime("DateOfBirth");
                    medicalPatient.EmployeeID = dr.GetNullableString("EmployeeID");
                    medicalPatient.TaxID = dr.GetNullableString("TaxID");
                    medicalPatient.Gender = dr.GetNullableString("Gender");
                    // Closed here because the sub-entity loaders below open their own readers; the
                    // finally block closes it again on every path.
                    dr.Close();
                }
                medicalPatient.Provider = GetPatientProvider(patientID);

                // The eligibility providers must be loaded before GetCaseProvider, which copies
                // from their primary entry, and before the group NPI loop below, which edits them.
                medicalPatient.CasePayersProviderEligibility = GetCasePayersProviderEligibility(patientID, caseID, receiverID, serviceType);
                // Runs before the group NPI loop, so the case provider is built from the NPI
                // values the eligibility query returned.
                medicalPatient.CaseProvider = GetCaseProvider(medicalPatient.CasePayersProviderEligibility);
                medicalPatient.Payers = GetPatientPayers(patientID, caseID, receiverID, serviceType);
                medicalPatient.InsuranceGuarantors = GetPatientInsuranceGuarantors(patientID, caseID);

                // Need to set the Provider NPI properly from Payers based on GroupNPI ..
                foreach (KeyValuePair<string, Payer> item in medicalPatient.Payers)
                {
                    if (item.Value.GroupNPI.Length > 0)
                    {
                        //we have a group NPI to use, pass it to the payer's Eligibility Provider
                        foreach (KeyValuePair<string, PayerEligibilityProvider> item2 in medicalPatient.CasePayersProviderEligibility)
                        {
                            if (item.Key == item2.Key)
                            {
                                item2.Value.GroupNationalProviderIdentifier = item.Value.GroupNPI;
                                // The chosen group NPI is written to the event log only when the
                                // LogEvents setting is on.
                                if (ApplicationSettings.appSettings().LogEvents)
                                {
                                    BelriBexLogging.WriteEventLogFile("Practice using custom Group NPI Field: Group NPI #: " + item2.Value.GroupNationalProviderIdentifier);
                                }
                                // Dictionary keys are unique, so once the matching key is found no
                                // other entry can share it.
                                break;
                            }
                        }
                    }
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }

            return medicalPatient;
        }

        /// <summary>
        /// Fills a Practice from the single practice row, then sets ServerDirectUrl from the URL
        /// list returned by WebTasks.GetPIUrls.
        /// </summary>
        public Practice GetPractice()
        {
            ValidateDBInitializer();

            Practice practice = null;
            NullableDataReader dr = null;
            try
            {
                practice = new Practice();
                dr = _dataAccess.SelectPractice();
                if (dr.Read())
                {
                    practice.PracticeName = dr.GetNullableString("PracticeName");
                    practice.TaxID = dr.GetNullableString("TaxID");
                    practice.ServerDirectUserName = dr.GetNullableString("ServerDirectUserName");
                    practice.ServerDirectPassword = dr.GetNullableString("ServerDirectPassword");
                    practice.EDIReceiverUserName = dr.GetNullableString("EDIReceiverUserName");
                    practice.EDIReceiverPassword = dr.GetNullableString("EDIReceiverPassword");
                    practice.EDIReceiverCode = dr.GetNullableString("EDIReceiverCode");
                    practice.EDIBillingID = dr.GetNullableString("EDIBillingID");
                    dr.Close();
                }

                try
                {
                    List<string> piUrls = WebTasks.GetPIUrls();
                    // Takes the entry at index 4, the fifth URL in the list. Only WebException is
                    // caught below, so any other exception, including an index error when the list
                    // has fewer than five entries, reaches the caller.
                    practice.ServerDirectUrl = piUrls[4];
                }
                catch (WebException)
                {
                    // A WebException while fetching the URL list leaves the practice usable with
                    // an empty ServerDirectUrl instead of failing the whole load.
                    practice.ServerDirectUrl = string.Empty;
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return practice;
        }

        #endregion Edi 270 Methods

        #region Patient "Sub-Entity" Methods

        /// <summary>
        /// Loads the provider linked to the given patient ID; an unmatched ID yields a Provider
        /// with unset properties. GetMedicalPatient calls it for the patient and
        /// GetPatientInsuranceGuarantors calls it for each guarantor ID.
        /// </summary>
        private Provider GetPatientProvider(string patientID)
        {
            ValidateDBInitializer();

            Provider patientProvider = null;
            NullableDataReader dr = null;
            try
            {
                patientProvider = new Provider();
                dr = _dataAccess.SelectPatientProvider(patientID);
                if (dr.Read())
                {
                    patientProvider.ProviderCode = dr.GetNullableString("ProviderCode");
                    patientProvider.TaxID = dr.GetNullableString("TaxID");
                    patientProvider.FirstName = dr.GetNullableString("FirstName");
                    patientProvider.MiddleInitial = dr.GetNullableString("MiddleInitial");
                    patientProvider.LastName = dr.GetNullableString("LastName");
                    patientProvider.NationalProviderIdentifier = dr.GetNullableString("NationalProviderIdentifier");
                    patientProvider.GroupNationalProviderIdentifier = dr.GetNullableString("GroupNationalProviderIdentifier");
                    dr.Close();
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return patientProvider;
        }

        /// <summary>
        /// Builds the case provider from the primary entry of the eligibility dictionary; it does
        /// no database work, so it does not call ValidateDBInitializer. An empty dictionary yields
        /// a Provider with unset properties.
        /// </summary>
        private Provider GetCaseProvider(Dictionary<string, PayerEligibilityProvider> providers)
        {
            Provider caseProvider = null;
            try
            {
                caseProvider = new Provider();
                // GetCasePayersProviderEligibility adds primary, secondary and tertiary together
                // or none at all, so a non-empty dictionary from it always has the primary key
                // read below.
                if (providers.Count > 0)
                {
                    // The "primary" provider is used, as the data is populated exactly the same way
                    //  (just the payer and enrollment ids are different).
                    PayerEligibilityProvider primaryProvider = providers["primary"];

                    caseProvider.FirstName = primaryProvider.FirstName;
                    caseProvider.MiddleInitial = primaryProvider.MiddleInitial;
                    caseProvider.LastName = primaryProvider.LastName;
                    caseProvider.ProviderCode = primaryProvider.ProviderCode;
                    caseProvider.TaxID = primaryProvider.TaxID;
                    caseProvider.NationalProviderIdentifier = primaryProvider.NationalProviderIdentifier;
                    caseProvider.GroupNationalProviderIdentifier = primaryProvider.GroupNationalProviderIdentifier;

                }
            }
            catch (Exception)
            {
                // Rethrows the original exception unchanged, keeping its stack trace.
                throw;
            }


            return caseProvider;
        }


        /// <summary>
        /// Reads one row holding the case provider's identity plus Primary_, Secondary_ and
        /// Tertiary_ enrollment columns and returns three PayerEligibilityProvider entries keyed
        /// primary, secondary and tertiary, or an empty dictionary when no row is found.
        /// </summary>
        private Dictionary<string, PayerEligibilityProvider> GetCasePayersProviderEligibility(string patientID, int caseID, int receiverID, string serviceType)
        {
            ValidateDBInitializer();

            Dictionary<string, PayerEligibilityProvider> patientPayersProviderEligibility = new Dictionary<string, PayerEligibilityProvider>();
            NullableDataReader dr = null;
            try
            {
                dr = _dataAccess.SelectCaseProviderWithPayerEnrollment(patientID, caseID, receiverID, serviceType);
                if (dr.Read())
                {
                    // The provider identity columns are read once and copied into all three
                    // entries, so the entries differ only in payer ID, enrollment ID, user ID,
                    // password and NPIOnly.
                    string providerCode = dr.GetNullableString("ProviderCode");
                    string taxID = dr.GetNullableString("TaxID");
                    string firstName = dr.GetNullableString("FirstName");
                    string middleInitial = dr.GetNullableString("MiddleInitial");
                    string lastName = dr.GetNullableString("LastName");
                    string nationalProviderIdentifier = dr.GetNullableString("NationalProviderIdentifier");
                    string groupNationalProviderIdentifier = dr.GetNullableString("GroupNationalProviderIdentifier");

                    PayerEligibilityProvider payerEligibilityProviderPrimary = new PayerEligibilityProvider();
                    payerEligibilityProviderPrimary.ProviderCode = providerCode;
                    payerEligibilityProviderPrimary.TaxID = taxID;
                    payerEligibilityProviderPrimary.FirstName = firstName;
                    payerEligibilityProviderPrimary.MiddleInitial = middleInitial;
                    payerEligibilityProviderPrimary.LastName = lastName;
                    payerEligibilityProviderPrimary.NationalProviderIdentifier = nationalProviderIdentifier;
                    payerEligibilityProviderPrimary.GroupNationalProviderIdentifier = groupNationalProviderIdentifier;

                    payerEligibilityProviderPrimary.PayerID = dr.GetNullableString("Primary_PayerID");
                    payerEligibilityProviderPrimary.EligibilityEnrollmentID = dr.GetNullableString("PrimaryPayerProviderEnrollment_EligibilityID");
                    payerEligibilityProviderPrimary.EligibilityEnrollmentUserID = dr.GetNullableString("PrimaryPayerProviderEnrollment_EligibilityUserID");
                    payerEligibilityProviderPrimary.EligibilityEnrollmentPassword = dr.GetNullableString("PrimaryPayerProviderEnrollment_EligibilityPassword");
                    // NPIOnly is false when the column's text is 0, empty, or false in any letter
                    // case, and true for anything else. Examples: 0 gives false, False gives
                    // false, 1 gives true, True gives true, Y gives true.
                    payerEligibilityProviderPrimary.NPIOnly = ((dr.GetValue("Primary_NPIOnly").ToString() == "0" || dr.GetValue("Primary_NPIOnly").ToString().Length == 0 || dr.GetValue("Primary_NPIOnly").ToString().ToLower() == "false") ? false : true);

                    PayerEligibilityProvider payerEligibilityProviderSecondary = new PayerEligibilityProvider();
                    payerEligibilityProviderSecondary.ProviderCode = providerCode;
                    payerEligibilityProviderSecondary.TaxID = taxID;
                    payerEligibilityProviderSecondary.FirstName = firstName;
                    payerEligibilityProviderSecondary.MiddleInitial = middleInitial;
                    payerEligibilityProviderSecondary.LastName = lastName;
                    payerEligibilityProviderSecondary.NationalProviderIdentifier = nationalProviderIdentifier;
                    payerEligibilityProviderSecondary.GroupNationalProviderIdentifier = groupNationalProviderIdentifier;

                    payerEligibilityProviderSecondary.PayerID = dr.GetNullableString("Secondary_PayerID");
                    payerEligibilityProviderSecondary.EligibilityEnrollmentID = dr.GetNullableString("SecondaryPayerProviderEnrollment_EligibilityID");
                    payerEligibilityProviderSecondary.EligibilityEnrollmentUserID = dr.GetNullableString("SecondaryPayerProviderEnrollment_EligibilityUserID");
                    payerEligibilityProviderSecondary.EligibilityEnrollmentPassword = dr.GetNullableString("SecondaryPayerProviderEnrollment_EligibilityPassword");
                    // Same NPIOnly rule as the primary entry, applied to the Secondary_NPIOnly
                    // column.
                    payerEligibilityProviderSecondary.NPIOnly = ((dr.GetValue("Secondary_NPIOnly").ToString() == "0" || dr.GetValue("Secondary_NPIOnly").ToString().Length == 0 || dr.GetValue("Secondary_NPIOnly").ToString().ToLower() == "false") ? false : true);


                    PayerEligibilityProvider payerEligibilityProviderTertiary = new PayerEligibilityProvider();
                    payerEligibilityProviderTertiary.ProviderCode = providerCode;
                    payerEligibilityProviderTertiary.TaxID = taxID;
                    payerEligibilityProviderTertiary.FirstName = firstName;
                    payerEligibilityProviderTertiary.MiddleInitial = middleInitial;
                    payerEligibilityProviderTertiary.LastName = lastName;
                    payerEligibilityProviderTertiary.NationalProviderIdentifier = nationalProviderIdentifier;
                    payerEligibilityProviderTertiary.GroupNationalProviderIdentifier = groupNationalProviderIdentifier;

                    payerEligibilityProviderTertiary.PayerID = dr.GetNullableString("Tertiary_PayerID");
                    payerEligibilityProviderTertiary.EligibilityEnrollmentID = dr.GetNullableString("TertiaryPayerProviderEnrollment_EligibilityID");
                    payerEligibilityProviderTertiary.EligibilityEnrollmentUserID = dr.GetNullableString("TertiaryPayerProviderEnrollment_EligibilityUserID");
                    payerEligibilityProviderTertiary.EligibilityEnrollmentPassword = dr.GetNullableString("TertiaryPayerProviderEnrollment_EligibilityPassword");
                    // Same NPIOnly rule again, applied to the Tertiary_NPIOnly column.
                    payerEligibilityProviderTertiary.NPIOnly = ((dr.GetValue("Tertiary_NPIOnly").ToString() == "0" || dr.GetValue("Tertiary_NPIOnly").ToString().Length == 0 || dr.GetValue("Tertiary_NPIOnly").ToString().ToLower() == "false") ? false : true);

                    // Add throws on a duplicate key, which cannot occur here because the
                    // dictionary is new on each call and each key is added once.
                    patientPayersProviderEligibility.Add("primary", payerEligibilityProviderPrimary);
                    patientPayersProviderEligibility.Add("secondary", payerEligibilityProviderSecondary);
                    patientPayersProviderEligibility.Add("tertiary", payerEligibilityProviderTertiary);
                    dr.Close();
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return patientPayersProviderEligibility;
        }


        /// <summary>
        /// Marked Obsolete with error set to true, so the compiler rejects any call to it;
        /// GetCasePayersProviderEligibility is the named replacement. It differs by replacing the
        /// secondary and tertiary NPI values with per-payer columns and by setting no NPIOnly
        /// values.
        /// </summary>
        [Obsolete("Replaced by GetCasePayersProviderEligibility", true)]
        private Dictionary<string, PayerEligibilityProvider> GetPatientPayersProviderEligibility(string patientID, int caseID, int receiverID, string serviceType)
        {
            ValidateDBInitializer();

            Dictionary<string, PayerEligibilityProvider> patientPayersProviderEligibility = new Dictionary<string, PayerEligibilityProvider>();
            NullableDataReader dr = null;
            try
            {
                dr = _dataAccess.SelectPatientProviderWithPayerEnrollment(patientID, caseID, receiverID, serviceType);
                if (dr.Read())
                {
                    string providerCode = dr.GetNullableString("ProviderCode");
                    string taxID = dr.GetNullableString("TaxID");
                    string firstName = dr.GetNullableString("FirstName");
                    string middleInitial = dr.GetNullableString("MiddleInitial");
                    string lastName = dr.GetNullableString("LastName");
                    string nationalProviderIdentifier = dr.GetNullableString("NationalProviderIdentifier");
                    string groupNationalProviderIdentifier = dr.GetNullableString("GroupNationalProviderIdentifier");

                    PayerEligibilityProvider payerEligibilityProviderPrimary = new PayerEligibilityProvider();
                    payerEligibilityProviderPrimary.ProviderCode = providerCode;
                    payerEligibilityProviderPrimary.TaxID = taxID;
                    payerEligibilityProviderPrimary.FirstName = firstName;
                    payerEligibilityProviderPrimary.MiddleInitial = middleInitial;
                    payerEligibilityProviderPrimary.LastName = lastName;
                    payerEligibilityProviderPrimary.NationalProviderIdentifier = nationalProviderIdentifier;
                    payerEligibilityProviderPrimary.GroupNationalProviderIdentifier = groupNationalProviderIdentifier;

                    payerEligibilityProviderPrimary.PayerID = dr.GetNullableString("Primary_PayerID");
                    payerEligibilityProviderPrimary.EligibilityEnrollmentID = dr.GetNullableString("PrimaryPayerProviderEnrollment_EligibilityID");
                    payerEligibilityProviderPrimary.EligibilityEnrollmentUserID = dr.GetNullableString("PrimaryPayerProviderEnrollment_EligibilityUserID");
                    payerEligibilityProviderPrimary.EligibilityEnrollmentPassword = dr.GetNullableString("PrimaryPayerProviderEnrollment_EligibilityPassword");

                    PayerEligibilityProvider payerEligibilityProviderSecondary = new PayerEligibilityProvider();
                    payerEligibilityProviderSecondary.ProviderCode = providerCode;
                    payerEligibilityProviderSecondary.TaxID = taxID;
                    payerEligibilityProviderSecondary.FirstName = firstName;
                    payerEligibilityProviderSecondary.MiddleInitial = middleInitial;
                    payerEligibilityProviderSecondary.LastName = lastName;
                    payerEligibilityProviderSecondary.NationalProviderIdentifier = nationalProviderIdentifier;
                    payerEligibilityProviderSecondary.GroupNationalProviderIdentifier = groupNationalProviderIdentifier;

                    // Besides the payer and enrollment columns, this entry's NPI and group NPI are
                    // replaced a few lines down by Secondary_ columns, overriding the shared
                    // provider values set above; the primary entry keeps the shared values.
                    payerEligibilityProviderSecondary.PayerID = dr.GetNullableString("Secondary_PayerID");
                    payerEligibilityProviderSecondary.EligibilityEnrollmentID = dr.GetNullableString("SecondaryPayerProviderEnrollment_EligibilityID");
                    payerEligibilityProviderSecondary.EligibilityEnrollmentUserID = dr.GetNullableString("SecondaryPayerProviderEnrollment_EligibilityUserID");
                    payerEligibilityProviderSecondary.EligibilityEnrollmentPassword = dr.GetNullableString("SecondaryPayerProviderEnrollment_EligibilityPassword");
                    // NPI Stuff - because its per payer ...
                    payerEligibilityProviderSecondary.NationalProviderIdentifier = dr.GetNullableString("Secondary_NationalProviderIdentifier");
                    payerEligibilityProviderSecondary.GroupNationalProviderIdentifier = dr.GetNullableString("Secondary_GroupNationalProviderIdentifier");


                    PayerEligibilityProvider payerEligibilityProviderTertiary = new PayerEligibilityProvider();
                    payerEligibilityProviderTertiary.ProviderCode = providerCode;
                    payerEligibilityProviderTertiary.TaxID = taxID;
                    payerEligibilityProviderTertiary.FirstName = firstName;
                    payerEligibilityProviderTertiary.MiddleInitial = middleInitial;
                    payerEligibilityProviderTertiary.LastName = lastName;
                    payerEligibilityProviderTertiary.NationalProviderIdentifier = nationalProviderIdentifier;
                    payerEligibilityProviderTertiary.GroupNationalProviderIdentifier = groupNationalProviderIdentifier;

                    // As with the secondary entry, the shared NPI values set above are replaced a
                    // few lines down by the Tertiary_ columns.
                    payerEligibilityProviderTertiary.PayerID = dr.GetNullableString("Tertiary_PayerID");
                    payerEligibilityProviderTertiary.EligibilityEnrollmentID = dr.GetNullableString("TertiaryPayerProviderEnrollment_EligibilityID");
                    payerEligibilityProviderTertiary.EligibilityEnrollmentUserID = dr.GetNullableString("TertiaryPayerProviderEnrollment_EligibilityUserID");
                    payerEligibilityProviderTertiary.EligibilityEnrollmentPassword = dr.GetNullableString("TertiaryPayerProviderEnrollment_EligibilityPassword");
                    // NPI Stuff - because its per payer ...
                    payerEligibilityProviderTertiary.NationalProviderIdentifier = dr.GetNullableString("Tertiary_NationalProviderIdentifier");
                    payerEligibilityProviderTertiary.GroupNationalProviderIdentifier = dr.GetNullableString("Tertiary_GroupNationalProviderIdentifier");


                    patientPayersProviderEligibility.Add("primary", payerEligibilityProviderPrimary);
                    patientPayersProviderEligibility.Add("secondary", payerEligibilityProviderSecondary);
                    patientPayersProviderEligibility.Add("tertiary", payerEligibilityProviderTertiary);
                    dr.Close();
                }
            }
            finally
            {
                dr = null;
            }
            return patientPayersProviderEligibility;
        }

        /// <summary>
        /// Builds primary, secondary and tertiary Payer objects for the patient and case, each
        /// given its name and enrollment flags for the receiver and service type and its group NPI;
        /// when no row is found the dictionary is returned empty.
        /// </summary>
        private Dictionary<string, Payer> GetPatientPayers(string patientID, int caseID, int receiverID, string serviceType)
        {
            ValidateDBInitializer();

            Dictionary<string, Payer> patientPayers = new Dictionary<string, Payer>();
            NullableDataReader dr = null;
            try
            {
                dr = _dataAccess.SelectPatientPayers(patientID, caseID);
                // Only the first row is used; all three payers come from prefixed columns of that
                // one row.
                if (dr.Read())
                {
                    Payer patientPayer_Primary = new Payer();
                    patientPayer_Primary.PayerCode = dr.GetNullableString("Primary_PayerCode");
                    patientPayer_Primary.PayerID = dr.GetNullableString("Primary_PayerID");
                    patientPayer_Primary.EdiPayorNumber = dr.GetNullableString("Primary_EdiPayorNumber");

                    // SetEdiPayerProperties skips the name and flag queries when PayerID is empty,
                    // so an unused payer slot keeps Name unset and its flags at their initial
                    // values.
                    SetEdiPayerProperties(patientPayer_Primary, receiverID, serviceType);
                    // The group NPI is looked up from PayerCode even when PayerID is empty; a
                    // stored value that is non-empty and not 10 characters throws here and stops
                    // the whole payer load.
                    patientPayer_Primary.GroupNPI = GetPayerGroupNPI(patientPayer_Primary.PayerCode);

                    Payer patientPayerSecondary = new Payer();
                    patientPayerSecondary.PayerCode = dr.GetNullableString("Secondary_PayerCode");
                    patientPayerSecondary.PayerID = dr.GetNullableString("Secondary_PayerID");
                    patientPayerSecondary.EdiPayorNumber = dr.GetNullableString("Secondary_EdiPayorNumber");

                    SetEdiPayerProperties(patientPayerSecondary, receiverID, serviceType);
                    patientPayerSecondary.GroupNPI = GetPayerGroupNPI(patientPayerSecondary.PayerCode);

                    Payer patientPayerTertiary = new Payer();
                    patientPayerTertiary.PayerCode = dr.GetNullableString("Tertiary_PayerCode");
                    patientPayerTertiary.PayerID = dr.GetNullableString("Tertiary_PayerID");
                    patientPayerTertiary.EdiPayorNumber = dr.GetNullableString("Tertiary_EdiPayorNumber");

                    SetEdiPayerProperties(patientPayerTertiary, receiverID, serviceType);
                    patientPayerTertiary.GroupNPI = GetPayerGroupNPI(patientPayerTertiary.PayerCode);



                    // The payer summary is written to the event log only when the LogEvents
                    // setting is on, after all three payers are complete.
                    if (ApplicationSettings.appSettings().LogEvents)
                    {
                        BelriBexLogging.WriteEventLogFile("Payers: ");
                        BelriBexLogging.WriteEventLogFile("Primary Payer EDI PayerNumber:   " + patientPayer_Primary.EdiPayorNumber);
                        BelriBexLogging.WriteEventLogFile("Primary Payer Name:              " + patientPayer_Primary.Name);
                        BelriBexLogging.WriteEventLogFile("Primary Payer Code:              " + patientPayer_Primary.PayerCode);
                        BelriBexLogging.WriteEventLogFile("Primary PayerId:                 " + patientPayer_Primary.PayerID);
                        BelriBexLogging.WriteEventLogFile("Secondary Payer EDI PayerNumber: " + patientPayerSecondary.EdiPayorNumber);
                        BelriBexLogging.WriteEventLogFile("Secondary Payer Name:            " + patientPayerSecondary.Name);
                        BelriBexLogging.WriteEventLogFile("Secondary Payer Code:            " + patientPayerSecondary.PayerCode);
                        BelriBexLogging.WriteEventLogFile("Secondary PayerId:               " + patientPayerSecondary.PayerID);
                        BelriBexLogging.WriteEventLogFile("Tertiary Payer EDI PayerNumber:  " + patientPayerTertiary.EdiPayorNumber);
                        BelriBexLogging.WriteEventLogFile("Tertiary Payer Name:             " + patientPayerTertiary.Name);
                        BelriBexLogging.WriteEventLogFile("Tertiary Payer Code:             " + patientPayerTertiary.PayerCode);
                        BelriBexLogging.WriteEventLogFile("Tertiary PayerId:                " + patientPayerTertiary.PayerID);
                    }

                    patientPayers.Add("primary", patientPayer_Primary);
                    patientPayers.Add("secondary", patientPayerSecondary);
                    patientPayers.Add("tertiary", patientPayerTertiary);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return patientPayers;
        }


        /// <summary>
        /// Returns the stored group NPI for the payer code, accepting only an empty string or a
        /// value of exactly 10 characters. Example: 1234567890 is returned, while 123456789 with
        /// nine characters throws ApplicationException quoting that value.
        /// </summary>
        private string GetPayerGroupNPI(string payerCode)
        {
            ValidateDBInitializer();

            string groupNPIValue = _dataAccess.SelectPayerGroupNPI(payerCode);

            // Only the length is checked, so a 10-character value containing letters is accepted.
            if (groupNPIValue != string.Empty && groupNPIValue.Length != 10)
            {
                throw new ApplicationException("Group NPI is invalid!" + Environment.NewLine + 
                                                "You entered: " + groupNPIValue + Environment.NewLine + 
                                                "Please provide a valid 10 character long NPI value.");
            }
            return groupNPIValue;
        }




        /// <summary>
        /// Reads one row of Primary_, Secondary_ and Tertiary_ guarantor columns for the patient
        /// and case and returns three InsuranceGuarantor entries under the same keys as the payers,
        /// or an empty dictionary when no row is found.
        /// </summary>
        private Dictionary<string, InsuranceGuarantor> GetPatientInsuranceGuarantors(string patientID, int caseID)
        {
            ValidateDBInitializer();

            Dictionary<string, InsuranceGuarantor> patientInsuranceGuarantors = new Dictionary<string, InsuranceGuarantor>();
            NullableDataReader dr = null;
            try
            {
                dr = _dataAccess.SelectPatientInsurers(patientID, caseID);
                if (dr.Read())
                {
                    InsuranceGuarantor insuranceGuarantorPrimary = new InsuranceGuarantor();
                    insuranceGuarantorPrimary.InsuranceGuarantorID = dr.GetNullableString("Primary_InsurancePatientID");
                    insuranceGuarantorPrimary.FirstName = dr.GetNullableString("Primary_FirstName");
                    insuranceGuarantorPrimary.MiddleInitial = dr.GetNullableString("Primary_MiddleInitial");
                    insuranceGuarantorPrimary.LastName = dr.GetNullableString("Primary_LastName");
                    insuranceGuarantorPrimary.DateOfBirth = dr.GetNullableDateTime("Primary_DateOfBirth");
                    insuranceGuarantorPrimary.EmployeeID = dr.GetNullableString("Primary_EmployeeID");
                    insuranceGuarantorPrimary.TaxID = dr.GetNullableString("Primary_TaxID");
                    insuranceGuarantorPrimary.Gender = dr.GetNullableString("Primary_Gender");
                    insuranceGuarantorPrimary.PolicyNumber = dr.GetNullableString("Primary_PolicyNumber");
                    // The guarantor ID is passed as a patient ID, so each guarantor's provider
                    // comes from the patient-provider query, which opens its own reader while this
                    // one is still open.
                    insuranceGuarantorPrimary.Provider = GetPatientProvider(insuranceGuarantorPrimary.InsuranceGuarantorID);

                    InsuranceGuarantor insuranceGuarantorSecondary = new InsuranceGuarantor();
                    insuranceGuarantorSecondary.InsuranceGuarantorID = dr.GetNullableString("Secondary_InsurancePatientID");
                    insuranceGuarantorSecondary.FirstName = dr.GetNullableString("Secondary_FirstName");
                    insuranceGuarantorSecondary.MiddleInitial = dr.GetNullableString("Secondary_MiddleInitial");
                    insuranceGuarantorSecondary.LastName = dr.GetNullableString("Secondary_LastName");
                    insuranceGuarantorSecondary.DateOfBirth = dr.GetNullableDateTime("Secondary_DateOfBirth");
                    insuranceGuarantorSecondary.EmployeeID = dr.GetNullableString("Secondary_EmployeeID");
                    insuranceGuarantorSecondary.TaxID = dr.GetNullableString("Secondary_TaxID");
                    insuranceGuarantorSecondary.Gender = dr.GetNullableString("Secondary_Gender");
                    insuranceGuarantorSecondary.PolicyNumber = dr.GetNullableString("Secondary_PolicyNumber");
                    insuranceGuarantorSecondary.Provider = GetPatientProvider(insuranceGuarantorSecondary.InsuranceGuarantorID);

                    InsuranceGuarantor insuranceGuarantorTertiary = new InsuranceGuarantor();
                    insuranceGuarantorTertiary.InsuranceGuarantorID = dr.GetNullableString("Tertiary_InsurancePatientID");
                    insuranceGuarantorTertiary.FirstName = dr.GetNullableString("Tertiary_FirstName");
                    insuranceGuarantorTertiary.MiddleInitial = dr.GetNullableString("Tertiary_MiddleInitial");
                    insuranceGuarantorTertiary.LastName = dr.GetNullableString("Tertiary_LastName");
                    insuranceGuarantorTertiary.DateOfBirth = dr.GetNullableDateTime("Tertiary_DateOfBirth");
                    insuranceGuarantorTertiary.EmployeeID = dr.GetNullableString("Tertiary_EmployeeID");
                    insuranceGuarantorTertiary.TaxID = dr.GetNullableString("Tertiary_TaxID");
                    insuranceGuarantorTertiary.Gender = dr.GetNullableString("Tertiary_Gender");
                    insuranceGuarantorTertiary.PolicyNumber = dr.GetNullableString("Tertiary_PolicyNumber");
                    insuranceGuarantorTertiary.Provider = GetPatientProvider(insuranceGuarantorTertiary.InsuranceGuarantorID);

                    patientInsuranceGuarantors.Add("primary", insuranceGuarantorPrimary);
                    patientInsuranceGuarantors.Add("secondary", insuranceGuarantorSecondary);
                    patientInsuranceGuarantors.Add("tertiary", insuranceGuarantorTertiary);
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
            return patientInsuranceGuarantors;
        }

        #endregion Patient "Sub-Entity" Methods

        #region Edi Payer Methods

        /// <summary>
        /// Runs both payer queries only when PayerID is non-empty; otherwise the payer is left as
        /// it is.
        /// </summary>
        private void SetEdiPayerProperties(Payer payer, int receiverID, string serviceType)
        {
            if (!payer.PayerID.Equals(string.Empty))
            {
                SetEdiPayerCommonProperties(payer, receiverID, serviceType);
                SetEdiPayerFlags(payer, receiverID, serviceType);
            }
        }

        /// <summary>
        /// Sets Name from the first EDI payer row for the payer, receiver and service type; with no
        /// row, Name is not changed.
        /// </summary>
        private void SetEdiPayerCommonProperties(Payer payer, int receiverID, string serviceType)
        {
            NullableDataReader dr = null;
            try
            {
                dr = _dataAccess.SelectEdiPayer(payer.PayerID, receiverID, serviceType);
                if (dr.Read())
                {
                    payer.Name = dr.GetNullableString("Name");
                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
        }

        /// <summary>
        /// Turns each flag row into a requirement property. Unknown names are ignored, repeated
        /// names are harmless, and properties are only ever set to true, so this method never
        /// clears one.
        /// </summary>
        private void SetEdiPayerFlags(Payer payer, int receiverID, string serviceType)
        {
            NullableDataReader dr = null;
            try
            {
                dr = _dataAccess.SelectEdiPayerFlagsForEligibility(payer.PayerID, receiverID, serviceType);
                while (dr.Read())
                {
                    string flagName = dr.GetNullableString("PayerFlag");
                    // Matching is exact and case-sensitive; a flag name not listed here, including
                    // null, matches no case and changes nothing.
                    switch (flagName)
                    {
                        case "PF_ENROLLMENT_ID_REQUIRED":
                            payer.IsEligibilityEnrollmentIDRequired = true;
                            break;
                        case "PF_ENROLLMENT_USERNAME_REQUIRED":
                            payer.IsEligibilityEnrollmentUserIDRequired = true;
                            break;
                        case "PF_ENROLLMENT_PASSWORD_REQUIRED":
                            payer.IsEligibilityEnrollmentPasswordRequired = true;
                            break;
                    }

                }
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
                dr = null;
            }
        }

        /// <summary>
        /// Tests bit 1 of the flag integer; since only one bit is masked, the result equals 1
        /// exactly when that bit is set. Example: 5 &amp; 1 = 1 gives true, 6 &amp; 1 = 0 gives
        /// false.
        /// </summary>
        private bool IsEligibilityEnrollmentIDRequired(int enrollmentFlags)
        {
            bool retValue = false;
            // this is a bitmask off of the PayerFlags int value.
            int value = enrollmentFlags & (int)1;  // 1 = 000 0001
            if (value == 1)
            {
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// Tests bit 2 the same way. Example: 6 &amp; 2 = 2 gives true, 5 &amp; 2 = 0 gives false.
        /// </summary>
        private bool IsEligibilityEnrollmentPayerFlagsNotSupported(int enrollmentFlags)
        {
            bool retValue = false;
            // this is a bitmask off of the PayerFlags int value.
            int value = enrollmentFlags & (int)2;  // 2 = 000 0010
            if (value == 2)
            {
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// Tests bit 4. Example: 13 &amp; 4 = 4 gives true, 9 &amp; 4 = 0 gives false.
        /// </summary>
        private bool IsEligibilityEnrollmentUserIDRequired(int enrollmentFlags)
        {
            bool retValue = false;
            // this is a bitmask off of the PayerFlags int value.
            int value = enrollmentFlags & (int)4;  // 4 = 000 0100
            if (value == 4)
            {
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// Tests bit 8. Example: 13 &amp; 8 = 8 gives true, 7 &amp; 8 = 0 gives false.
        /// </summary>
        private bool IsEligibilityEnrollmentPasswordRequired(int enrollmentFlags)
        {
            bool retValue = false;
            // this is a bitmask off of the PayerFlags int value.
            int value = enrollmentFlags & (int)8;  // 8 = 000 1000
            if (value == 8)
            {
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// Returns the first comma-separated part, trimmed and unquoted. Example: "A1", "u1", "p1"
        /// gives A1. Split always returns at least one element, so input with no commas returns the
        /// whole trimmed text.
        /// </summary>
        private string GetEligibilityEnrollmentID(string eligibilityInformation)
        {
            string itemValue = string.Empty;
            string[] items = eligibilityInformation.Split(',');
            if (items.Length >= 1)
            {
                // Trim runs before unquoting, so spaces outside the quotes are removed while
                // spaces inside them are kept.
                itemValue = RemoveSurroundingQuotes(items[0].Trim());
            }
            return itemValue;
        }

        /// <summary>
        /// Returns the second part, or an empty string when the text has no comma. Example: "A1",
        /// "u1" gives u1, while A1 alone gives an empty string.
        /// </summary>
        private string GetEligibilityEnrollmentUserID(string eligibilityInformation)
        {
            string itemValue = string.Empty;
            string[] items = eligibilityInformation.Split(',');
            if (items.Length >= 2)
            {
                itemValue = RemoveSurroundingQuotes(items[1].Trim());
            }
            return itemValue;
        }

        /// <summary>
        /// Returns the third part, or an empty string when there are fewer than three parts.
        /// Example: A1,u1 gives an empty string, and A1,u1,"p 1" gives p 1 with its inner space
        /// kept.
        /// </summary>
        private string GetEligibilityEnrollmentPassword(string eligibilityInformation)
        {
            string itemValue = string.Empty;
            string[] items = eligibilityInformation.Split(',');
            if (items.Length >= 3)
            {
                itemValue = RemoveSurroundingQuotes(items[2].Trim());
            }
            return itemValue;
        }

        /// <summary>
        /// Strips one pair of enclosing double quotes only. Example: "abc" gives abc, ""abc"" gives
        /// "abc", and a value with only a leading quote is returned unchanged.
        /// </summary>
        private string RemoveSurroundingQuotes(string rawText)
        {
            string unquotedText = rawText;
            if (TextHasSurroundingQuotes(unquotedText))
            {
                // Starting at index 1 with length minus 2 drops exactly the first and last
                // characters; an input of just two quote characters becomes an empty string.
                unquotedText = unquotedText.Substring(1, unquotedText.Length - 2);
            }
            return unquotedText;
        }

        private bool TextHasSurroundingQuotes(string textToCheck)
        {
            bool retValue = false;
            // Text shorter than two characters cannot have separate opening and closing quotes, so
            // a lone quote character returns false instead of counting as both ends.
            if (textToCheck.Length >= 2)
            {
                string firstCharacter = textToCheck.Substring(0, 1);
                string lastCharacter = textToCheck.Substring(textToCheck.Length - 1, 1);
                retValue = (firstCharacter.Equals("\"") && lastCharacter.Equals("\""));
            }
            return retValue;
        }

        #endregion Edi Payer Methods


        #region Private Methods
        /// <summary>
        /// Guard called first by every public load method and by the private loaders that query the
        /// database, except SetEdiPayerCommonProperties and SetEdiPayerFlags, which are reached
        /// only through GetPatientPayers after it has already checked.
        /// </summary>
        private void ValidateDBInitializer()
        {
            if (_dbInitializer == null)
            {
                throw new InvalidOperationException("Database Initializer has not been set");
            }
        }
        #endregion Private Methods





    }
}
