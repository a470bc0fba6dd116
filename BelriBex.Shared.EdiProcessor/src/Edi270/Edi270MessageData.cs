using System;
using System.Reflection;
using BelriBex.Shared.Configuration;
using BelriBex.Shared.DataAccess;

namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// All the data of one 270: read through Edi270EntityFactory when it is created, and handed
    /// to the template's field mappings by property name (GetPropertyValueAsString).
    /// </summary>
    public class Edi270MessageData
    {
        private static readonly string[] PayerKeys = { "primary", "secondary", "tertiary", "primary" };
        private DateTime _timeStamp = DateTime.Now;

        public Edi270MessageData(Edi270DataInitializer ediDataInitializer, DataAccessInitializer dataAccessInitializer)
        {
            Edi270EntityFactory factory = new Edi270EntityFactory(dataAccessInitializer);
            string payerKey = PayerKeys[(int)ediDataInitializer.PatientPayerType];

            ServiceType = ediDataInitializer.ServiceType;
            Configuration = factory.GetBelriBexConfiguration();
            Receiver = factory.GetReceiver(ediDataInitializer.ReceiverID, ediDataInitializer.DefaultReceiverID);
            Practice = factory.GetPractice();
            Appointment = factory.GetAppointment(ediDataInitializer.AppointmentID);
            Patient = factory.GetMedicalPatient(ediDataInitializer.PatientID, ediDataInitializer.CaseID, Receiver.ReceiverID, ServiceType);

            Payer = Patient.Payers.ContainsKey(payerKey) ? Patient.Payers[payerKey] : new Payer { PayerID = string.Empty };
            EligibilityProvider = Patient.CasePayersProviderEligibility.ContainsKey(payerKey) ? Patient.CasePayersProviderEligibility[payerKey] : new PayerEligibilityProvider();
            InsuranceGuarantor = Patient.InsuranceGuarantors.ContainsKey(payerKey) ? Patient.InsuranceGuarantors[payerKey] : new InsuranceGuarantor();
        }

        public BelriBexConfiguration Configuration { get; private set; }

        public Receiver Receiver { get; private set; }

        public Practice Practice { get; private set; }

        public Appointment Appointment { get; private set; }

        public MedicalPatient Patient { get; private set; }

        /// <summary>
        /// The payer asked, its view of the case provider and the insured person of its policy.
        /// </summary>
        public Payer Payer { get; private set; }

        public PayerEligibilityProvider EligibilityProvider { get; private set; }

        public InsuranceGuarantor InsuranceGuarantor { get; private set; }

        public string ServiceType { get; private set; }

        /// <summary>
        /// The flat X12 text once the message is built.
        /// </summary>
        public string MessageContents { get; set; }

        public string PayerID
        {
            get { return Payer.PayerID; }
        }

        public bool PayerProviderEligibilityNPIOnly
        {
            get { return EligibilityProvider.NPIOnly; }
        }

        /// <summary>
        /// The appointment's date, today without one.
        /// </summary>
        public DateTime DateOfService
        {
            get { return Appointment.AppointmentDate ?? DateTime.Today; }
        }

        /// <summary>
        /// The shared database's next interchange control number, as the nine digits of ISA13.
        /// </summary>
        public string InterchangeControlNumber
        {
            get { return Configuration.GetConfigurationValue("Eligibility", "InterchangeControlNumber").PadLeft(9, '0'); }
        }

        public string InterchangeDate
        {
            get { return _timeStamp.ToString("yyMMdd"); }
        }

        public string TransactionDate
        {
            get { return _timeStamp.ToString("yyyyMMdd"); }
        }

        public string TransactionTime
        {
            get { return _timeStamp.ToString("HHmm"); }
        }

        public int ReceiverID
        {
            get { return Receiver.ReceiverID; }
        }

        public string ReceiverLoginID
        {
            get { return Receiver.LoginID; }
        }

        public string ReceiverLoginPassword
        {
            get { return Receiver.LoginPassword; }
        }

        public string ReceiverCode
        {
            get { return Receiver.ReceiverCode; }
        }

        public string ReceiverServerUrl
        {
            get { return Receiver.ServerUrl; }
        }

        public string ReceiverCertificateFile
        {
            get { return Receiver.CertificateFile; }
        }

        public string ReceiverHostName
        {
            get
            {
                Uri serverUrl;
                return Uri.TryCreate(Receiver.ServerUrl, UriKind.Absolute, out serverUrl) ? serverUrl.Host : string.Empty;
            }
        }

        /// <summary>
        /// The value of a property by name, or by a dotted path through the entities
        /// ("InsuranceGuarantor.PolicyNumber"); under Configuration the path names a configuration
        /// type and key ("Configuration.Eligibility.SubmitterID"). Dates are given as CCYYMMDD, an
        /// unknown name or a null value as "".
        /// </summary>
        public string GetPropertyValueAsString(string propertyName)
        {
            object value = this;
            string[] names = propertyName.Split('.');
            for (int i = 0; i < names.Length && value != null; i++)
            {
                BelriBexConfiguration configuration = value as BelriBexConfiguration;
                if (configuration != null && i + 1 < names.Length)
                {
                    return configuration.GetConfigurationValue(names[i], string.Join(".", names, i + 1, names.Length - i - 1));
                }
                PropertyInfo property = value.GetType().GetProperty(names[i]);
                value = property == null ? null : property.GetValue(value, null);
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyyMMdd");
            }
            return value == null ? string.Empty : value.ToString();
        }
    }
}
