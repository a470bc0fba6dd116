namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// What one eligibility request is for: the patient, case and appointment, the payer of the
    /// case to ask (AllPayers asks the primary), the service type (EQ01, "30" for the health
    /// benefit plan) and the receiver; a ReceiverID of -1 takes DefaultReceiverID.
    /// </summary>
    public class Edi270DataInitializer
    {
        public Edi270DataInitializer()
        {
            ReceiverID = -1;
            ServiceType = "30";
        }

        public string PatientID { get; set; }

        public int CaseID { get; set; }

        public int AppointmentID { get; set; }

        public PatientPayerType PatientPayerType { get; set; }

        public string ServiceType { get; set; }

        public int ReceiverID { get; set; }

        public int DefaultReceiverID { get; set; }
    }
}
