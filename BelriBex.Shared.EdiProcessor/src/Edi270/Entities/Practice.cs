/*
 * Plain data holders that Edi270EntityFactory fills for a 270: the practice with its clearinghouse
 * logins, the receiver the message goes to, and the appointment that supplies the date of service.
 */
using System;

namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// The practice and its logins at the clearinghouse.
    /// </summary>
    public class Practice
    {
        public string PracticeName { get; set; }

        public string TaxID { get; set; }

        public string ServerDirectUserName { get; set; }

        public string ServerDirectPassword { get; set; }

        public string ServerDirectUrl { get; set; }

        public string EDIReceiverUserName { get; set; }

        public string EDIReceiverPassword { get; set; }

        public string EDIReceiverCode { get; set; }

        public string EDIBillingID { get; set; }
    }

    /// <summary>
    /// The clearinghouse a 270 goes to and the login for it.
    /// </summary>
    public class Receiver
    {
        /// <summary>
        /// Edi270MessageData passes this ID to GetMedicalPatient, not the ID that was requested.
        /// </summary>
        public int ReceiverID { get; set; }

        public string LoginID { get; set; }

        public string LoginPassword { get; set; }

        public string ReceiverCode { get; set; }

        public string CertificateFile { get; set; }

        /// <summary>
        /// ReceiverHostName takes its host from this only if it parses as an absolute URI;
        /// otherwise the host is empty.
        /// </summary>
        public string ServerUrl { get; set; }
    }

    /// <summary>
    /// A patient's appointment.
    /// </summary>
    public class Appointment
    {
        public int? AppointmentID { get; set; }

        /// <summary>
        /// When this is null, DateOfService falls back to today.
        /// </summary>
        public DateTime? AppointmentDate { get; set; }

        public DateTime? AppointmentTime { get; set; }

        public int? AppointmentLength { get; set; }

        public int? CaseID { get; set; }

        public string PatientID { get; set; }
    }
}
