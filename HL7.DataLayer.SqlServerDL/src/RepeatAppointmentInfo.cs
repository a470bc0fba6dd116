using System;

namespace HL7.DataLayer.SqlServerDL
{
    /// <summary>
    /// One [Repeat Appointment] row as CScheduling.GetRptAppointmentRow reads it.
    /// </summary>
    public struct RepeatAppointmentInfo
    {
        public int RepeatBasis;
        public int Interval;
        public DateTime StartingDate;
        public DateTime EndingDate;
        public DateTime AppointmentTime;
        public int Unique_ID;
        /// <summary>
        /// The status code sent out ("IN", "CA", ...), not the stored number.
        /// </summary>
        public string Status;
    }
}
