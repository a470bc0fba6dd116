namespace HL7.DataLayer.SqlServerDL
{
    /// <summary>
    /// HL7Trigger.EventType values of an appointment trigger (CScheduling.GetS12MessageData: "2 =
    /// new, 3 = delete 4 = modify, 5 = cancel").
    /// </summary>
    public enum EnumEventTrigger
    {
        NEWAPT = 2,
        DELAPT = 3,
        UPDAPT = 4,
        CANAPT = 5
    }
}
