namespace HL7.DataLayer.SqlServerDL
{
    /// <summary>
    /// Stored appointment status numbers written back for an inbound SIU status. The numbers are
    /// the ones CScheduling.GetAppointmentStatus(int) reads (3 IN, 4 OUT, 5 LA, 6 NS, 7 CA, 8 RS);
    /// SC is the plain scheduled state.
    /// </summary>
    public enum EnumStatus
    {
        SC = 0,
        IN = 3,
        OUT = 4,
        LA = 5,
        NS = 6,
        CA = 7,
        RS = 8
    }
}
