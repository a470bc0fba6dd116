namespace BelriBex.Shared.EdiProcessor
{
    /// <summary>
    /// The X12 form a value arrives in, for EdiFormatter.
    /// </summary>
    public enum EdiInputFormat
    {
        None = 0,
        Time_HHMM,
        Date_YYMMDD,
        Date_CCYYMMDD
    }

    /// <summary>
    /// The display form EdiFormatter gives a value.
    /// </summary>
    public enum EdiOutputFormat
    {
        Date_MMDDYY = 0,
        Date_MMDDCCYY,
        Date_MMDDCCYYWithDashes,
        DateRange_MMDDCCYY,
        Time_HHMM,
        Currency,
        Percent,
        PercentAvailable,
        TelephoneNumber,
        ZipCode
    }
}
