/*
 * Declares enumerations whose members carry column-style names, some nested in the CSqlServer
 * partial class and the rest public in the namespace. Every member takes the default integer
 * numbering, counting up from zero in declared order, so inserting, removing or reordering a
 * member renumbers every member after it.
 */
using System;
using System.Data.SqlClient;
using BelriBex.Common;

namespace HL7.DataLayer.SqlServerDL
{
    public partial class CSqlServer : System.ComponentModel.Component, 
		BelriBex.Common.IHL7Data, BelriBex.Common.IPatientDemographics,
		BelriBex.Common.IScheduling, BelriBex.Common.IHL7Tables,
		BelriBex.Common.IHL7Reporting, BelriBex.Common.IHL7PostBack,
        BelriBex.Common.IHL7SyncLibraries
	{
        /// <summary>
        /// Diagnosis Code Columns
        /// </summary>
        enum DiagnosisCodeColumns
        {
            /// <summary>
            /// With no access modifier, this nested enum is private to CSqlServer, like the
            /// explicitly private FacilityColumns. Its values run Code1 = 0, Description = 1,
            /// Inactive = 2, and the trailing comma after Inactive adds no member.
            /// </summary>
            Code1,
            Description,
            Inactive,
        }

		/// <summary>
		/// Facility Columns
		/// </summary>
        private enum FacilityColumns
        {
            /// <summary>
            /// Values run from FacilityCode = 0 to Type = 15, so Address1 is 3 and Email is 11.
            /// </summary>
            FacilityCode,
            Name,
            Inactive,
            Address1,
            Address2,
            City,
            State,
            Zip,
            Phone,
            AltPhone,
            Fax,
            Email,
            ContactFirstName,
            ContactLastName,
            ContactMiddleInitial,
            Type
        }
        /// <summary>
        /// Procedure Code Columns
        /// </summary>
        enum ProcedureCodeColumns
        {
            /// <summary>
            /// Its members and values match DiagnosisCodeColumns exactly, but it is a separate
            /// type, so a value of one can only be used as the other through an explicit cast.
            /// </summary>
            Code1,
            Description,
            Inactive,
        }
    }

    /// <summary>
    /// The public enums from here on sit outside the class, so any code that references this
    /// assembly can use them. Here Work_Email is 12 and the separate Email member is the last one,
    /// at 17.
    /// </summary>
    public enum AddressColumns
    {
        Code,
        Name,
        Inactive,
        Address_1,
        Address_2,
        City,
        State,
        Zip_Code,
        Phone,
        Main_Phone,
        Mobile_Phone,
        Fax,
        Work_Email,
        First_Name,
        Last_Name,
        Middle_Name,
        Entity_Type,
        Email
    }

    /// <summary>
    /// Values run from Unique_ID = 0 to Create_User = 11, with Appt_Date = 2 and Appt_Time = 3 kept
    /// as separate members.
    /// </summary>
    public enum AppointmentColumns
    {
        Unique_ID,
        Resource,
        Appt_Date,
        Appt_Time,
        Length,
        Appointment,
        Chart,
        Provider,
        Status,
        Appointment_Note,
        Reason,
        Create_User
    }

    /// <summary>
    /// Has five members, from Chart = 0 to End_Date = 4, so Expiration_Date (3) and End_Date (4)
    /// are distinct values.
    /// </summary>
    public enum AuthorizationColumns
    {
        Chart,
        Code,
        Start_Date,
        Expiration_Date,
        End_Date
    }

    /// <summary>
    /// Values run from Code = 0 to Work_Phone = 10, with the address members from Address_1 = 4 to
    /// Zip_Code = 8.
    /// </summary>
    public enum GuarantorColumns
    {
        Code,
        Last_Name,
        First_Name,
        Middle_Initial,
        Address_1,
        Address_2,
        City,
        State,
        Zip_Code,
        Home_Phone,
        Work_Phone
    }

    public enum InsuranceColumns
    {
        /// <summary>
        /// Values run from Code = 0 to Phone = 7.
        /// </summary>
        Code,
        Name,
        Address_1,
        Address_2,
        City,
        State,
        Zip_Code,
        Phone
    }

    /// <summary>
    /// Members take their numbers in order (Zip_Plus_4 is 56), so new members are added at the
    /// end to keep the existing numbers stable.
    /// </summary>
    public enum PatientColumns
    {
        /// <summary>
        /// Has 86 members, numbered Chart_Number = 0 through Tertiary_Guarantor_ID = 85; for
        /// example, Primary_Policy is 20 and Inactive is 55.
        /// </summary>
        Chart_Number,
        Last_Name,
        First_Name,
        Middle_Initial,
        Birth_Date,
        Sex,
        Address_1,
        Address_2,
        City,
        State,
        Zip_Code,
        Home_Phone,
        Work_Phone,
        Social_Security,
        Patient_Code,
        Provider_Code,
        Ref_Physician_Code,
        Responsible_Is,
        Responsible_Party_1_Patient,
        Responsible_Party_1_Guarantor,
        Primary_Policy,
        Secondary_Policy,
        Tertiary_Policy,
        Primary_Auth,
        Secondary_Auth,
        Tertiary_Auth,
        Primary_Code,
        Primary_Insured_Is,
        Primary_Insured_1_Patient,
        Primary_Insured_1_Guarantor,
        Primary_Ins_Relation,
        Secondary_Insred_Is,
        Secondary_Insured_1_Patient,
        Secondary_Insured_1_Guarantor,
        Second_Ins_Relation,
        Tertiary_Insred_Is,
        Tertiary_Insured_1_Patient,
        Tertiary_Insured_1_Guarantor,
        Tert_Ins_Relation,
        Secondary_Code,
        Tertiary_Code,
        Primary_ID,
        Secondary_ID,
        Tertiary_ID,
        Mobile_Phone,
        Home_Email,
        Race,
        Ethnicity,
        Language,
        Suffix,
        Death_Date,
        Primary_Group_Name,
        Secondary_Group_Name,
        Tertiary_Group_Name,
        Marital_Status,
        Inactive,
        Zip_Plus_4,
        Zip_Code_Suffix,
        Cell_Phone,
        Email,
        Primary_Relation,
        Secondary_Relation,
        Tertiary_Relation,
        Attending_Provider,
        Referring_Provider,
        Primary_Insurance,
        Secondary_Insurance,
        Tertiary_Insurance,
        Primary_Auth_Code,
        Secondary_Auth_Code,
        Tertiary_Auth_Code,
        Primary_Plan,
        Secondary_Plan,
        Tertiary_Plan,
        Billing_Codes,
        Alternate_Guar,
        Other_Guar,
        Primary_Is_ID,
        Secondary_Is_ID,
        Tertiary_Is_ID,
        Primary_Holder_ID,
        Secondary_Holder_ID,
        Tertiary_Holder_ID,
        Primary_Guarantor_ID,
        Secondary_Guarantor_ID,
        Tertiary_Guarantor_ID
    }

    public enum PendingTransactionColumns
    {
        /// <summary>
        /// Values run from Unique_ID = 0 to Viewed = 29, with Diagnosis_1 to Diagnosis_4 at 7 to 10
        /// and Modifier_1 to Modifier_4 at 12 to 15.
        /// </summary>
        Unique_ID,
        Post,
        Transaction_Status,
        Chart_Number,
        Billing,
        Provider,
        Date_From,
        Diagnosis_1,
        Diagnosis_2,
        Diagnosis_3,
        Diagnosis_4,
        Transaction_Code,
        Modifier_1,
        Modifier_2,
        Modifier_3,
        Modifier_4,
        Units,
        Procedure_Order,
        Last_Name,
        First_Name,
        Birth_Date,
        Social_Security,
        Exception,
        Facility,
        Created_By_Application,
        HL7_Message_ID,
        Error_Message,
        Created_Date,
        Modified_Date,
        Viewed
    }

    public enum ProviderColumns
    {
        /// <summary>
        /// Values run from Code = 0 to Email = 14, which puts SSN at 15 and NPI at 16.
        /// </summary>
        Code,
        Last_Name,
        First_Name,
        Middle_Name,
        Address_1,
        Address_2,
        City,
        State,
        Zip_Code,
        Phone,
        Main_Phone,
        Mobile_Phone,
        Fax,
        Work_Email,
        Email,
        // SSN and NPI stay last: GetProviderInfo cuts them out of its SELECT list, so a
        // member after them would read the wrong position.
        SSN,
        NPI
    }

    public enum RepeatAppointmentColumns
    {
        /// <summary>
        /// Values run from Unique_ID = 0 to Status = 13, with Starting_Date = 1 and Ending_Date =
        /// 2.
        /// </summary>
        Unique_ID,
        Starting_Date,
        Ending_Date,
        Appointment_Time,
        Repeat_Basis,
        Interval,
        Reason,
        Length,
        Resource,
        Note,
        Chart_Number,
        Provider,
        Create_User,
        Status
    }
}
