using BelriBex.Common;
using System.Runtime.CompilerServices;
namespace HL7.DataLayer.AdvantageDL
{
    /// <summary>
    /// Column indexes for the Appointment table.
    /// </summary>
    public enum AppointmentColumns
    {
        /// <summary>
        /// Members take implicit values from 0 upward in declaration order, so each value is a
        /// column position. Inserting, removing or reordering a member shifts every later position.
        /// </summary>
        ID,              // D
        Date,            // D
        Start_Time,      // T
        Length,          // N
        Provider,        // C
        Chart_Number,    // C
        Reason_Code,     // C
        Note,            // M
        User_Code,       // C
        Case_Number,     // N
        Check_Out_Time,  // T
        Status,          // C
    }

    /// <summary>
    /// Column indexes for the Case table. (This table was previously called Insurance before the Advantage 10.x update.
    /// </summary>
    enum CaseColumns
    {
        /// <summary>
        /// Positions must track the Case table's physical column order. A new column belongs at the
        /// matching place, not simply at the end.
        /// </summary>
        Chart_Number,            // C
        Case_Number,             // N
        Guarantor,               // C
        /// <summary>
        /// The __0_1 to __0_3 suffixes number the three policy slots. Carrier, policy number,
        /// dates, group and insured fields with the same digit describe one policy.
        /// </summary>
        Insurance_Carrier__0_1,  // C
        Insurance_Carrier__0_2,  // C
        Insurance_Carrier__0_3,  // C
        Policy_Number__0_1,      // C
        Policy_Number__0_2,      // C
        Policy_Number__0_3,      // C
        Policy__0_1_Start_Date,  // D
        Policy__0_2_Start_Date,  // D
        Policy__0_3_Start_Date,  // D
        Policy__0_1_End_Date,    // D
        Policy__0_2_End_Date,    // D
        Policy__0_3_End_Date,    // D
        Group_Number__0_1,       // C
        Group_Number__0_2,       // C
        Group_Number__0_3,       // C
        Group_Name_1,            // C
        Group_Name_2,            // C
        Group_Name_3,            // C
        Date_Modified,           // D
        Referring_Provider,      // C
        Assigned_Provider,       // C
        /// <summary>
        /// Insured and relationship alternate per slot here, unlike the grouped-by-field blocks
        /// above. Keep each pair adjacent when editing.
        /// </summary>
        Insured__0_1,            // C
        Insured_Relationship__0_1,// C
        Insured__0_2,            // C
        Insured_Relationship__0_2,// C
        Insured__0_3,            // C
        Insured_Relationship__0_3,// C
        Marital_Status,          // C
    }

    /// <summary>
    /// Column indexes for the Insurance table.
    /// </summary>
    enum InsuranceColumns
    {
        /// <summary>
        /// No type letters are recorded for this table, so the column types cannot be read from
        /// this list.
        /// </summary>
        Name,
        Street_1,
        Street_2,
        City,
        State,
        Zip_Code,
        Phone,
        Contact,
    }

    /// <summary>
    /// Column indexes for the Patient table.
    /// </summary>
    public enum PatientColumns
    {
        /// <summary>
        /// Chart_Number is position 0 here but 5 in AppointmentColumns and 0 in CaseColumns. Each
        /// enum indexes only its own table, so never cast one to another.
        /// </summary>
        Chart_Number,            // C
        Last_Name,               // C
        First_Name,              // C
        Middle_Initial,          // C
        Street_1,                // C 
        Street_2,                // C
        City,                    // C
        State,                   // C
        Zip_Code,                // C
        Phone_1,                 // C
        Phone_2,                 // C
        Social_Security_Number,  // C
        Patient_ID__0_2,         // C
        Sex,                     // C
        Date_of_Birth,           // D
        Assigned_Provider,       // C
        Phone_3,                 // C
        Email,                   // C
        Race,                    // C
        Ethnicity,               // C
        Language,                // C
        Suffix,                  // C 
        Date_of_Death,           // D
        Inactive,                // C
        Patient_Type,            // C
    }

    /// <summary>
    /// Column indexes for the Provider table.
    /// </summary>
    enum ProviderColumns
    {
        Last_Name,
        First_Name,              // C
        Middle_Name,             // C
        Credentials,             // C
        Street_1,                // C
        Street_2,                // C
        City,                    // C
        State,                   // C
        Zip_Code,                // C
        Office,                  // C
        Phone,                   // C
        Fax,                     // C
        Cell,                    // C
        Email,                   // C
    }

    /// <summary>
    /// Shares member names such as ID, Length and Note with AppointmentColumns, but positions
    /// differ after Date; for example, Chart_Number is 5 in both, while Provider is 4 versus 6.
    /// </summary>
    public enum RepeatAppointmentColumns
    {
        ID,
        Start_Date,              // D
        End_Date,                // D
        Time,                    // T
        Length,                  // N
        Chart_Number,            // C
        Provider,                // C
        Resource,                // C
        Reason_Code,             // C
        Note,                    // M
        Unit,                    // C
        Skips,                   // N
        Day,                     // C
        User_Code,               // C
    }
}
