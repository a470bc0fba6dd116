/*
 * Holds the data of one EDI transaction as a plain mutable object: links to a batch, patient,
 * payer, provider, appointment and case, the request and response text, status codes, progress
 * details and a date. Every property is a get/set over a private field, with no validation,
 * conversion or side effects, so callers may store any value, including null. The constructor
 * fills every field with a non-null default, so a new object exposes zeros, empty strings and a
 * minimum date until it is filled in.
 */
using System;

namespace BelriBex.Shared.EdiProcessor
{
    /// <summary>
    /// Has no behaviour beyond storage, so any rules about which fields must be set, or how the
    /// status codes relate, live with its callers.
    /// </summary>
    public class EdiTransaction
    {
        /// <summary>
        /// Nullable so a caller can assign null explicitly, although the constructor starts it at 0
        /// rather than null.
        /// </summary>
        private int? _transactionID;

        /// <summary>
        /// Unique identifier for EDI transaction record.
        /// </summary>
        public int? TransactionID
        {
            get
            {
                return _transactionID;
            }

            set
            {
                _transactionID = value;
            }
        }
        private int? _batchID;

        public int? BatchID
        {
            get { return _batchID; }
            set { _batchID = value; }
        }

        private string _patientID;

        public string PatientID
        {
            get { return _patientID; }
            set { _patientID = value; }
        }

        private string _payerID;

        public string PayerID
        {
            get
            {
                return _payerID;
            }
            set
            {
                _payerID = value;
            }
        }

        private string _providerCode;

        public string ProviderCode
        {
            get
            {
                return _providerCode;
            }
            set
            {
                _providerCode = value;
            }
        }

        private int? _appointmentID;

        public int? AppointmentID
        {
            get
            {
                return _appointmentID;
            }
            set
            {
                _appointmentID = value;
            }
        }

        private int? _caseID;

        public int? CaseID
        {
            get
            {
                return _caseID;
            }
            set
            {
                _caseID = value;
            }
        }

        /// <summary>
        /// Unlike the other int fields, its default is -1, not 0 (see the constructor).
        /// </summary>
        private int? _verificationStatus;

        public int? VerificationStatus
        {
            get { return _verificationStatus; }
            set { _verificationStatus = value; }
        }

        private string _verificationDetails;

        public string VerificationDetails
        {
            get
            {
                return _verificationDetails;
            }
            set
            {
                _verificationDetails = value;
            }
        }

        private string _transactionType;

        public string TransactionType
        {
            get
            {
                return _transactionType;
            }
            set
            {
                _transactionType = value;
            }
        }

        private string _request;

        /// <summary>
        /// EDI Request
        /// </summary>
        public string Request
        {
            get
            {
                return _request;
            }
            set
            {
                _request = value;
            }
        }

        private string _response;

        /// <summary>
        /// EDI Response
        /// </summary>
        public string Response
        {
            get
            {
                return _response;
            }
            set
            {
                _response = value;
            }
        }

        /// <summary>
        /// Defaults to 0, so a fresh object's TransactionStatus reads 0, not null.
        /// </summary>
        private int? _transactionStatus;

        public int? TransactionStatus
        {
            get
            {
                return _transactionStatus;
            }
            set
            {
                _transactionStatus = value;
            }
        }

        private string _transactionDetails;

        /// <summary>
        /// This contains the details of the EDI processing progress.
        /// </summary>
        public string TransactionDetails
        {
            get
            {
                return _transactionDetails;
            }
            set
            {
                _transactionDetails = value;
            }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue, so HasValue is true on a new object; a check for null
        /// will not show that the date was never set.
        /// </summary>
        private DateTime? _transactionDate;

        public DateTime? TransactionDate
        {
            get
            {
                return _transactionDate;
            }
            set
            {
                _transactionDate = value;
            }
        }

        /// <summary>
        /// Sets a non-null default on every field, so reading a property of an unfilled object
        /// returns a value rather than null; a caller that assigns null later replaces that
        /// default.
        /// </summary>
        public EdiTransaction()
        {
            // All four id fields start at 0 rather than null, so a check for a missing id must
            // look for 0, not for null.
            _appointmentID = 0;
            _batchID = 0;
            _caseID = 0;
            _transactionID = 0;

            _patientID = String.Empty;
            _payerID = String.Empty;
            _providerCode = String.Empty;
            _request = String.Empty;
            _response = String.Empty;

            // Sentinel for an unset date; code that formats or compares dates sees the earliest
            // DateTime value instead of null.
            _transactionDate = DateTime.MinValue;
            _transactionDetails = String.Empty;
            _transactionStatus = 0;
            _transactionType = String.Empty;

            _verificationDetails = String.Empty;
            // Starts at -1 while TransactionStatus starts at 0, so a new object's verification
            // status differs from any status later set to 0.
            _verificationStatus = -1;
        }
    }
}
