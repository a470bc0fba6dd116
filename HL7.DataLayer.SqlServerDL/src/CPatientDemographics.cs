/*
 * Loads one patient's demographics, guarantor, providers and insurance plans from a SQL Server
 * practice database into a typed Patient dataset, and lists chart numbers for batch use. The
 * public GetPatient hands off to the private loader. That loader reads the patient row with one
 * reader and keeps the plan, policy and authorization codes in locals. It then closes the reader
 * and connection and fills, in turn, the guarantor, the attending and referring providers, and the
 * insurance rows with their authorization dates. All lookups except the two name lookups open and
 * close the singleton's one SqlConnection, so they run strictly one after another. SetConnection
 * must be called before any lookup. Parent must be set before an attending provider lookup, or
 * that lookup fails and is logged.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using BelriBex.Common;
using BelriBex.Common.DataSets;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;

namespace HL7.DataLayer.SqlServerDL
{
    /// <summary>
    /// Reads patient demographics from the practice database into the shared Patient dataset. One
    /// shared connection serves most queries, and each query opens and closes it, so only one of
    /// them may be in flight at a time.
    /// </summary>
    public class CPatientDemographics
    {
        /// <summary>
        /// Stays null until SetConnection runs. Every query except the two name lookups opens it
        /// and closes it again in a finally block, and the name lookups copy its connection string.
        /// </summary>
        private System.Data.SqlClient.SqlConnection sqlPracticeConnection;
        /// <summary>
        /// The single instance that GetPDem hands out, created on the first call and kept for the
        /// life of the process.
        /// </summary>
        private static CPatientDemographics Instance;

        /// <summary>
        /// Read only by GetProviderInfo for attending providers. There it supplies ConnectionType,
        /// EnableMapping and the smack settings and values used to map provider codes.
        /// </summary>
        public CSqlServer Parent
        {
            get; set;
        }

        /// <summary>
        /// Private so that the only way to get an instance is GetPDem, which keeps the shared
        /// connection and Parent in one place.
        /// </summary>
        private CPatientDemographics()
        {

        }

        /// <summary>
        /// Every caller shares one lazily created instance, and with it one connection string and
        /// one Parent.
        /// </summary>
        public static CPatientDemographics GetPDem()
        {
            if (Instance == null)
            {
                Instance = new CPatientDemographics();
            }
            return Instance;
        }

        /// <summary>
        /// Must be called before any lookup. The connection string is also copied by the lookups
        /// that open their own connections.
        /// </summary>
        public void SetConnection(String Con)
        {
            // Builds a new, unopened SqlConnection from the string. Queries run after this call
            // use it, and each query opens and closes it itself.
            sqlPracticeConnection = new System.Data.SqlClient.SqlConnection(Con);
        }


        public void CachePatientData(bool bOn)
        {

        }
          

        /// <summary>
        /// Fills the caller's dataset in place. The private overload clears every table first, so
        /// rows left from an earlier call are gone after this returns.
        /// </summary>
        public void GetPatient(string PatientID, int CaseID, BelriBex.Common.DataSets.Patient Patientds)
        {
            // Always runs the full load, not the root-only one.
            GetPatient(PatientID,  false, Patientds);
        }

        public List<string> GetPatientName(string PatientID)
        {
            // The column order in this SELECT fixes the ordinals 0, 1 and 2 read below as last,
            // first and middle.
            string xsql = "SELECT [Last Name], [First Name], [Middle Initial] FROM Patient where [Chart Number] = @ChartNumber";
            string xconnect = sqlPracticeConnection.ConnectionString;
            // Uses its own connection because GetPatient calls this while its reader still holds
            // the shared connection open. Returns [last, first, middle] with nulls as "", or null
            // when the chart is not found or SQL fails.
            var cmd = new SqlCommand(xsql, new SqlConnection(xconnect));
            // The chart number goes in as a parameter rather than being spliced into the SQL text.
            cmd.Parameters.AddWithValue("@ChartNumber", PatientID);

            SqlDataReader r = null;
            try
            {
                // The connection was created just above, so it is closed here and the open always
                // runs.
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                r = cmd.ExecuteReader();
                // Only the first matching row is read, even if several patients share the chart
                // number.
                if (r.Read())
                {
                    string LastName = "";
                    string FirstName = "";
                    string MiddleInitial = "";
                    // A NULL column leaves its entry as "". For example, a chart with a NULL
                    // middle initial yields ["LAST", "FIRST", ""], so callers can always index 0
                    // to 2 of a non-null result.
                    if (!r.IsDBNull(0))
                    {
                        LastName = r.GetString(0).Trim();
                    }
                    if (!r.IsDBNull(1))
                    {
                        FirstName = r.GetString(1).Trim();
                    }
                    if (!r.IsDBNull(2))
                    {
                        MiddleInitial = r.GetString(2).Trim();
                    }
                    // The list order is fixed as last, first, middle. GetPatient joins it with "^"
                    // into "LAST^FIRST^M".
                    List<string> xstrs = new List<string>();
                    xstrs.Add(LastName);
                    xstrs.Add(FirstName);
                    xstrs.Add(MiddleInitial);
                    return xstrs;
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException sqle)
            {
                // Only SqlException is caught here. Any other exception, such as a non-string
                // column, passes to the caller after the finally block has closed this private
                // connection.
                BelriBexLogging.WriteErrorLogFile("An error occured while trying to retrieve the Name for Patient " + PatientID + ".  Error: " + sqle.Message + sqle.StackTrace);
            }
            finally
            {
                // Runs on every path, including the returns inside the try. The private connection
                // is closed here, and nothing else keeps a reference to it.
                cmd.Connection.Close();
                cmd = null;
                r = null;
            }
            // Reached only after a SqlException has been logged. The caller then handles it like a
            // missing record.
            return null;
        }

        public List<string> GetGuarantorName(string ID)
        {
            // Guarantors are keyed by [Code] rather than a chart number, but the three selected
            // columns match GetPatientName's, so the result is indexed the same way.
            string xsql = "SELECT [Last Name], [First Name], [Middle Initial] FROM Guarantor where [Code] = @ID";
            string xconnect = sqlPracticeConnection.ConnectionString;

            // Own connection for the same reason as GetPatientName: it is called while
            // GetPatient's reader is open. Returns [last, first, middle], or null when the
            // guarantor is missing or SQL fails.
            var cmd = new SqlCommand(xsql, new SqlConnection(xconnect));
            // The ID is passed as a parameter, as in GetPatientName.
            cmd.Parameters.AddWithValue("@ID", ID);

            SqlDataReader r = null;

            try
            {
                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }
                r = cmd.ExecuteReader();
                if (r.Read())
                {
                    string LastName = "";
                    string FirstName = "";
                    string MiddleInitial = "";
                    // NULL name parts become "", so a found guarantor always gives exactly three
                    // strings.
                    if (!r.IsDBNull(0))
                    {
                        LastName = r.GetString(0).Trim();
                    }
                    if (!r.IsDBNull(1))
                    {
                        FirstName = r.GetString(1).Trim();
                    }
                    if (!r.IsDBNull(2))
                    {
                        MiddleInitial = r.GetString(2).Trim();
                    }
                    List<string> xstrs = new List<string>();
                    xstrs.Add(LastName);
                    xstrs.Add(FirstName);
                    xstrs.Add(MiddleInitial);
                    return xstrs;
                }
                else
                {
                    return null;
                }
            }
            catch (SqlException sqle)
            {
                // Unlike GetPatientName, this logs the whole exception text rather than just the
                // message and stack trace.
                BelriBexLogging.WriteErrorLogFile("An error occured while trying to retrieve the Name for Guarantor: " + ID + ".  Error: " + sqle.ToString());
            }
            finally
            {
                // Always closes the private connection, whether the method returned a list,
                // returned null or caught an error.
                cmd.Connection.Close();
                cmd = null;
                r = null;
            }
            return null;
        }

        /// <summary>
        /// Maps the relation codes 18 to Self, 01 to Spouse and 19 to Child, after trimming. Any
        /// other value, including "", maps to Other.
        /// </summary>
        private string TranslateRelation(string Relation)
        {
            string retstr = string.Empty;
            // Trim lets padded codes match. For example " 01 " gives "Spouse". Callers check for
            // NULL before calling, so Relation is never null here.
            string Rel = Relation.Trim();
            if (Rel == "18") {
                retstr = "Self";
            } else if (Rel == "01") {
                retstr = "Spouse";
            } else if (Rel =="19") {
                retstr = "Child";
            } else {
                retstr = "Other";
            }
            return retstr;
        }

        /// <summary>
        /// Fills Patientds with one patient. With RootInfoOnly true, only the patient row's
        /// identity, address, contact and group-name fields are set, and the guarantor, provider
        /// and insurance tables are left empty. Returns with no patient row if the chart is not
        /// found or any read fails.
        /// </summary>
        private void GetPatient(string PatientID, bool RootInfoOnly, BelriBex.Common.DataSets.Patient Patientds)
        {

            // All of these locals are declared outside the try so that their values survive the
            // reader's closing. The guarantor and insurance steps after the finally block need
            // them.
            SqlDataReader r = null;
            // Stays 0 in a root-only load because the billing code is read only in the full
            // branch. In a full load it is passed to GetGuarantorRow as the guarantor kind.
            int GuarantorType = 0;
            string PrimaryID = "";
            string SecondaryID = "";
            string TertiaryID = "";
            string GuarantorID = "";
            string PrimaryPolicy = "";
            string SecondaryPolicy = "";
            string TertiaryPolicy = "";
            string PrimaryAuth = "";
            string SecondaryAuth = "";
            string TertiaryAuth = "";

           // Runs before the dataset is cleared and outside the try, so anything it throws reaches
           // the caller with Patientds untouched.
           Utils.VerifyIdentifier("GetPatient", PatientID);

            // Emptying every table here is what lets the later Rows[0] reads, both here and in
            // GetGuarantorRow's nested call, refer to the patient just loaded.
            Patientds.Clear();
            // Constraints are off so rows can be added while some columns are still unset.
            Patientds.EnforceConstraints = false;

            // The SELECT list comes from the names of PatientColumns, and every read below casts a
            // PatientColumns member to int as its ordinal. Reordering or inserting enum members
            // therefore shifts every field read.
            StringBuilder ssql = new StringBuilder("SELECT ");
            ssql.Append(Utils.BuildColumnList(Enum.GetNames(typeof(PatientColumns))));
            ssql.Append("FROM Patient where [Chart Number] = @ChartNumber");
            string sql = ssql.ToString();
            // Uses the shared connection, so this reader holds it open until the finally block.
            // Nested lookups that run while it is open use their own connections.
            SqlCommand cmd = new SqlCommand(sql, sqlPracticeConnection);
            cmd.Parameters.AddWithValue("@ChartNumber", PatientID);

            try
            {
                // Opening the shared connection while another query still holds it open throws.
                // The catch below then logs it as a failed load.
                cmd.Connection.Open();
                r = cmd.ExecuteReader();

                // Only the first row is used. A second row with the same chart number is ignored.
                if (r.Read())
                {
                    
                    //PATIENT INFORMATION
                    BelriBex.Common.DataSets.Patient.PatientTblRow PatientRow = Patientds.PatientTbl.NewPatientTblRow();
                    // GetString throws on a NULL column. The outer catch then logs and returns
                    // without adding a patient row, so every column read this way must be non-null
                    // in the database.
                    PatientRow.PatientID = r.GetString( (int) PatientColumns.Chart_Number);
                    PatientRow.Last_Name = r.GetString( (int)PatientColumns.Last_Name);
                    PatientRow.First_Name = r.GetString( (int)PatientColumns.First_Name);
                    PatientRow.Middle_Initial = r.GetString( (int)PatientColumns.Middle_Initial);
                    PatientRow.Address_1 = r.GetString( (int)PatientColumns.Address_1);
                    PatientRow.Address_2 = r.GetString( (int)PatientColumns.Address_2);
                    PatientRow.City = r.GetString( (int)PatientColumns.City);
                    PatientRow.State = r.GetString( (int)PatientColumns.State);
                    PatientRow.Zip_Code = r.GetString( (int)PatientColumns.Zip_Code);
                    string sZipCodeSuffix = r.GetString( (int)PatientColumns.Zip_Code_Suffix);
                    // The suffix is appended only when both parts are present, e.g. "12345" and
                    // "6789" give "12345-6789". A suffix with no zip is dropped.
                    if (!string.IsNullOrEmpty(sZipCodeSuffix) && !string.IsNullOrEmpty(PatientRow.Zip_Code))
                    {
                        PatientRow.Zip_Code = PatientRow.Zip_Code + "-"+sZipCodeSuffix;
                    }
                    // Each phone goes through Utils.HL7PhoneNumber before it is stored, and the
                    // raw database value is not kept anywhere.
                    PatientRow.Home_Phone = Utils.HL7PhoneNumber(r.GetString((int)PatientColumns.Home_Phone));
                    PatientRow.Work_Phone = Utils.HL7PhoneNumber( r.GetString( (int)PatientColumns.Work_Phone));
                    PatientRow.Cell_Phone = Utils.HL7PhoneNumber( r.GetString( (int)PatientColumns.Cell_Phone));
                    PatientRow.Email = r.GetString((int)PatientColumns.Email);
                    // These optional text columns are checked for NULL and become "" rather than
                    // aborting the load as a NULL in the GetString columns would.
                    if (!r.IsDBNull((int)PatientColumns.Race)) {
                        PatientRow.Race = r.GetString((int)PatientColumns.Race);
                    } else {
                        PatientRow.Race = string.Empty;
                    }
                    if (!r.IsDBNull((int)PatientColumns.Ethnicity)) {
                        PatientRow.Ethnicity = r.GetString((int)PatientColumns.Ethnicity);
                    } else {
                        PatientRow.Ethnicity = string.Empty;
                    }
                    if (!r.IsDBNull((int)PatientColumns.Language)) {
                        PatientRow.Language = r.GetString((int)PatientColumns.Language);
                    } else {
                        PatientRow.Language = string.Empty;
                    }
                    if (!r.IsDBNull((int)PatientColumns.Death_Date)) {
                        PatientRow.Death_Date = r.GetDateTime((int)PatientColumns.Death_Date);
            } else {
                        // MaxValue means no death date. Birth date uses MinValue for the same
                        // purpose.
                        PatientRow.Death_Date = DateTime.MaxValue;
                    }
                    // A NULL relation gives "", while any non-null code that is not 18, 01 or 19
                    // gives "Other". Consumers can therefore tell a missing relation from an
                    // unrecognised one.
                    if (!r.IsDBNull((int)PatientColumns.Primary_Relation)) {
                        PatientRow.Primary_Ins_Relation = TranslateRelation(r.GetString((int)PatientColumns.Primary_Relation));
                    } else {
                        PatientRow.Primary_Ins_Relation = string.Empty;
                    }
                    if (!r.IsDBNull((int)PatientColumns.Secondary_Relation)) {
                        PatientRow.Second_Ins_Relation = TranslateRelation(r.GetString((int)PatientColumns.Secondary_Relation));
                    } else {
                        PatientRow.Second_Ins_Relation = string.Empty;
                    }
                    if (!r.IsDBNull((int)PatientColumns.Tertiary_Relation)) {
                        PatientRow.Tert_Ins_Relation = TranslateRelation(r.GetString((int)PatientColumns.Tertiary_Relation));
                    } else {
                        PatientRow.Tert_Ins_Relation = string.Empty;
                    }
                    if (!r.IsDBNull((int)PatientColumns.Suffix)) {
                        PatientRow.Suffix = r.GetString((int)PatientColumns.Suffix);
                    } else {
                        PatientRow.Suffix = string.Empty;
                    }

                    // Read with GetInt32, so the column must be a non-null int. Anything else
                    // throws and the whole load is abandoned through the catch.
                    PatientRow.Marital_Status = r.GetInt32((int)PatientColumns.Marital_Status);
                    int xInactive = 0;
                    // Read as an object and parsed so any column type that prints as an integer is
                    // accepted. A NULL prints as "", so Inactive keeps its default.
                    object xval = r[(int)PatientColumns.Inactive];
                    if (xval != null && !string.IsNullOrEmpty(xval.ToString())) {
                        // TryParse guards the assignment. For example "1" sets Inactive to 1,
                        // while a non-numeric text leaves Inactive unassigned instead of throwing.
                        if (int.TryParse(xval.ToString(), out xInactive)) {
                            PatientRow.Inactive = xInactive;
                        }
                    }

                    // Every row this loader builds is tagged "Patient", including the other chart
                    // loaded as a guarantor in root-only mode.
                    PatientRow.PatientType = "Patient";
                    // The group names are read in both modes because GetInsuranceInfo copies them
                    // onto the insurance rows.
                    if (!r.IsDBNull((int)PatientColumns.Primary_Group_Name)) {
                        PatientRow.Primary_Group_Name = r.GetString((int)PatientColumns.Primary_Group_Name);
                    } else {
                        PatientRow.Primary_Group_Name = string.Empty;
                    }
                    if (!r.IsDBNull((int)PatientColumns.Secondary_Group_Name)) {
                        PatientRow.Secondary_Group_Name = r.GetString((int)PatientColumns.Secondary_Group_Name);
                    } else {
                        PatientRow.Secondary_Group_Name = string.Empty;
                    }
                    if (!r.IsDBNull((int)PatientColumns.Tertiary_Group_Name)) {
                        PatientRow.Tertiary_Group_Name = r.GetString((int)PatientColumns.Tertiary_Group_Name);
                    } else {
                        PatientRow.Tertiary_Group_Name = string.Empty;
                    }

            // Everything in this block is skipped in a root-only load. Birth date, sex, SSN,
            // codes, providers, insurance and guarantor fields on the row are then left as the new
            // row had them.
            if (!RootInfoOnly)
            {

                // A NULL birth date becomes MinValue instead of throwing, unlike the GetString
                // columns.
                if (!r.IsDBNull((int)PatientColumns.Birth_Date))
                {
                            PatientRow.Birth_Date = r.GetDateTime((int)PatientColumns.Birth_Date);
                } else {
                    PatientRow.Birth_Date = DateTime.MinValue;
                }

                        // Sex code 0 maps to M, 1 to F, and any other value to U.
                        int ismale = r.GetInt32((int)PatientColumns.Sex);
                        if (ismale == 0) {
                            PatientRow.Sex = "M";
                        } else if (ismale == 1) {
                            PatientRow.Sex = "F";
                        } else {
                            PatientRow.Sex = "U";
                        }
                        // Trimming means an all-space CHAR code such as "   " becomes "". The
                        // later != "" checks and the plan de-duplication then treat it as absent.
                        PatientRow.Social_Security = r.GetString((int)PatientColumns.Social_Security).Trim();
                        PatientRow.Patient_Code = r.GetString((int)PatientColumns.Patient_Code).Trim();
                        PatientRow.Attending_Provider = r.GetString((int)PatientColumns.Attending_Provider).Trim();
                        PatientRow.Referring_Provider = r.GetString((int)PatientColumns.Referring_Provider).Trim();
                        PatientRow.Primary_Insurance = r.GetString((int)PatientColumns.Primary_Insurance).Trim();
                        PatientRow.Secondary_Insurance = r.GetString((int)PatientColumns.Secondary_Insurance).Trim();
                        PatientRow.Tertiary_Insurance = r.GetString((int)PatientColumns.Tertiary_Insurance).Trim();
                        // Policy, authorization and plan codes go only into locals.
                        // GetInsuranceInfo receives them explicitly once the reader is closed.
                        PrimaryPolicy = r.GetString((int)PatientColumns.Primary_Policy).Trim();
                        SecondaryPolicy = r.GetString((int)PatientColumns.Secondary_Policy).Trim();
                        TertiaryPolicy = r.GetString((int)PatientColumns.Tertiary_Policy).Trim();
                        PrimaryAuth = r.GetString((int)PatientColumns.Primary_Auth_Code).Trim();
                        SecondaryAuth = r.GetString((int)PatientColumns.Secondary_Auth_Code).Trim();
                        TertiaryAuth = r.GetString((int)PatientColumns.Tertiary_Auth_Code).Trim();
                        PrimaryID = r.GetString((int)PatientColumns.Primary_Plan).Trim();
                        SecondaryID = r.GetString((int)PatientColumns.Secondary_Plan).Trim();
                        TertiaryID = r.GetString((int)PatientColumns.Tertiary_Plan).Trim();

                        //remove possible duplications of plan codes for patient, so when we generate other insurance
                        //segments for HL7 we do not retrieve duplicate information
                        if (PatientRow.Primary_Insurance == PatientRow.Secondary_Insurance) {
                            PatientRow.Secondary_Insurance = "";
                        }
                        // The checks run in order, and each sees the result of the one before. For
                        // example "X","X","Y" blanks the secondary and keeps "Y" as tertiary, and
                        // "X","Y","Y" blanks only the tertiary. The plan, policy and authorization
                        // locals for a blanked slot are then never used, because GetInsuranceInfo
                        // skips empty codes.
                        if (PatientRow.Primary_Insurance == PatientRow.Tertiary_Insurance) {
                            PatientRow.Tertiary_Insurance = "";
                        }
                        if (PatientRow.Secondary_Insurance == PatientRow.Tertiary_Insurance) {
                            PatientRow.Tertiary_Insurance = "";
                        }

                        // Must be a non-null int column. Its value picks both the column the
                        // guarantor code comes from and, later, how GetGuarantorRow fills the
                        // guarantor row.
                        GuarantorType = r.GetInt32((int)PatientColumns.Billing_Codes);

                        // A Billing_Codes value outside 0 to 2 leaves GuarantorID empty.
                        // GetGuarantorRow then logs and fills defaults only.
                        switch (GuarantorType) {
                            case 0:
                                // Kind 0 uses the patient's own chart, so GetGuarantorRow copies
                                // this row rather than querying.
                                GuarantorID = r.GetString((int)PatientColumns.Chart_Number);
                                break;
                            case 1:
                                GuarantorID = r.GetString((int)PatientColumns.Alternate_Guar);
                                break;
                            case 2:
                                GuarantorID = r.GetString((int)PatientColumns.Other_Guar);
                                break;
                        }
                        // The guarantor kind set here (0 = this patient, 1 = another patient
                        // chart, 2 = Guarantor table) is passed on to GetGuarantorRow as
                        // GuarantorType.
                        PatientRow.Guarantor = GuarantorID;
                        // A full load always sets CaseID to -1. A root-only load never assigns it.
                        PatientRow.CaseID = -1;
                        // When the column is NULL the property is not assigned, and the holder
                        // switch below then uses whatever value the new row already has.
                        if (!r.IsDBNull((int)PatientColumns.Primary_Is_ID)) {
                            PatientRow.Primary_Insurance_Is = r.GetInt32((int)PatientColumns.Primary_Is_ID);
                        }
                        if (!r.IsDBNull((int)PatientColumns.Primary_Holder_ID)) {
                            // The holder name is built as "Last^First^Middle", and "^^" stands for
                            // a holder that could not be found. Case 2 fills
                            // Primary_Insurance_Guarantor rather than the holder name.
                            switch (PatientRow.Primary_Insurance_Is) {
                                // Kind 0, like any value outside 0 to 2, builds the holder name
                                // from this patient's own fields. For example "LAST", "FIRST", "M"
                                // gives "LAST^FIRST^M".
                                case 0:
                                    PatientRow.Primary_Insurance_PolicyHolder_Name = PatientRow.Last_Name + "^" + PatientRow.First_Name + "^" + PatientRow.Middle_Initial;
                                    break;
                                case 1:
                                    // The holder chart is trimmed. An all-space value counts as
                                    // missing and is logged against this patient's own ID rather
                                    // than the empty holder ID.
                                    string xpri = r.GetString((int)PatientColumns.Primary_Holder_ID).Trim();
                                    if (xpri.Length > 0) {
                                        // Goes through GetPatientName, which uses a separate
                                        // connection, because this reader is still open on the
                                        // shared one.
                                        List<string> xds = GetPatientName(xpri);
                                        if (xds != null) {
                                            PatientRow.Primary_Insurance_PolicyHolder_Name = xds[0].ToString() + "^" + xds[1].ToString() + "^" + xds[2].ToString();
                                        } else {
                                            BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient()-> Patient Primary Insured not found for ID = " + xpri);
                                            PatientRow.Primary_Insurance_PolicyHolder_Name = "^^";
                                        }
                                    } else {
                                        BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient()-> Patient Primary Insured not found for ID = " + PatientRow.PatientID);
                                        PatientRow.Primary_Insurance_PolicyHolder_Name = "^^";
                                    }
                                    break;
                                case 2:
                                    // Kind 2 is gated on Primary_Holder_ID being non-null but
                                    // reads a different column, Primary_Guarantor_ID. That column
                                    // goes through GetString, so a NULL there aborts the whole
                                    // load.
                                    string xpri2 = r.GetString((int)PatientColumns.Primary_Guarantor_ID).Trim();
                                    if (xpri2.Length > 0) {
                                        List<string> xds = GetGuarantorName(xpri2);
                                        if (xds != null) {
                                            PatientRow.Primary_Insurance_Guarantor = xds[0].ToString() + "^" + xds[1].ToString() + "^" + xds[2].ToString();
                                        } else {
                                            BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient()-> Patient Primary Insured Guarantor not found for ID = " + xpri2);
                                            PatientRow.Primary_Insurance_Guarantor = "^^";
                                        }
                                    } else {
                                        BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient()-> Patient Primary Insured Guarantor not found for ID = " + PatientRow.PatientID);
                                        PatientRow.Primary_Insurance_Guarantor = "^^";
                                    }
                                    break;
                                default:
                                    PatientRow.Primary_Insurance_PolicyHolder_Name = PatientRow.Last_Name + "^" + PatientRow.First_Name + "^" + PatientRow.Middle_Initial;
                                    break;
                            }
                        }

                        // The secondary slot follows the primary logic exactly, using its own Is,
                        // Holder and Guarantor columns.
                        if (!r.IsDBNull((int)PatientColumns.Secondary_Is_ID)) {
                            PatientRow.Secondary_Insurance_Is = r.GetInt32((int)PatientColumns.Secondary_Is_ID);
                        }
                        if (!r.IsDBNull((int)PatientColumns.Secondary_Holder_ID)) {
                            switch (PatientRow.Secondary_Insurance_Is) {
                                case 0:
                                    PatientRow.Secondary_Insurance_PolicyHolder_Name = PatientRow.Last_Name + "^" + PatientRow.First_Name + "^" + PatientRow.Middle_Initial;
                                    break;
                                case 1:
                                    string xsec = r.GetString((int)PatientColumns.Secondary_Holder_ID).Trim();
                                    if (xsec.Length > 0) {
                                        List<string> xds = GetPatientName(xsec);
                                        if (xds != null) {
                                            PatientRow.Secondary_Insurance_PolicyHolder_Name = xds[0].ToString() + "^" + xds[1].ToString() + "^" + xds[2].ToString();
                                        } else {
                                            BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient()-> Another Patient Secondary Insured not found for ID = " + xsec);
                                            PatientRow.Secondary_Insurance_PolicyHolder_Name = "^^";
                                        }
                                    } else {
                                        BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient()-> Another Patient Secondary Insured not found for ID = " + PatientRow.PatientID);
                                        PatientRow.Secondary_Insurance_PolicyHolder_Name = "^^";
                                    }
                                    break;
                                case 2:
                                    string xsec2 = r.GetString((int)PatientColumns.Secondary_Guarantor_ID).Trim();
                                    if (xsec2.Length > 0) {
                                        List<string> xds = GetGuarantorName(xsec2);
                                        if (xds != null) {
                                            PatientRow.Secondary_Insurance_Guarantor = xds[0].ToString() + "^" + xds[1].ToString() + "^" + xds[2].ToString();
                                        } else {
                                            BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient()-> Patient Secondary Insured Guarantor not found for ID = " + xsec2);
                                            PatientRow.Secondary_Insurance_Guarantor = "^^";
                                        }
                                    } else {
                                        BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient()-> Patient Secondary Insured Guarantor not found for ID = " + PatientRow.PatientID);
                                        PatientRow.Secondary_Insurance_Guarantor = "^^";
                                    }
                                    break;
                                default:
                                    PatientRow.Secondary_Insurance_PolicyHolder_Name = PatientRow.Last_Name + "^" + PatientRow.First_Name + "^" + PatientRow.Middle_Initial;
                                    break;
                            }
                        }

                        // The tertiary slot repeats the same pattern. Its log messages differ in
                        // wording only, apart from the empty-code case, which logs the empty code.
                        if (!r.IsDBNull((int)PatientColumns.Tertiary_Is_ID)) {
                            PatientRow.Tertiary_Insurance_Is = r.GetInt32((int)PatientColumns.Tertiary_Is_ID);
                        }
                        if (!r.IsDBNull((int)PatientColumns.Tertiary_Holder_ID)) {
                            switch (PatientRow.Tertiary_Insurance_Is) {
                                case 0:
                                    PatientRow.Tertiary_Insurance_PolicyHolder_Name = PatientRow.Last_Name + "^" + PatientRow.First_Name + "^" + PatientRow.Middle_Initial;
                                    break;
                                case 1:
                                    string xter = r.GetString((int)PatientColumns.Tertiary_Holder_ID).Trim();
                                    if (xter.Length > 0) {
                                        List<string> xds = GetPatientName(xter);
                                        if (xds != null) {
                                            PatientRow.Tertiary_Insurance_PolicyHolder_Name = xds[0].ToString() + "^" + xds[1].ToString() + "^" + xds[2].ToString();
                                        } else {
                                            BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient() -> Another Tertiary Patient Insurance not found for ID =  " + xter);
                                            PatientRow.Tertiary_Insurance_PolicyHolder_Name = "^^";
                                        }
                                    } else {
                                        BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient() -> Another Tertiary Patient Insurance not found for ID =  " + PatientRow.PatientID);
                                        PatientRow.Tertiary_Insurance_PolicyHolder_Name = "^^";
                                    }
                                    break;
                                case 2:
                                    string xter2 = r.GetString((int)PatientColumns.Tertiary_Guarantor_ID).Trim();
                                    if (xter2.Length > 0) {
                                        List<string> xds = GetGuarantorName(xter2);
                                        if (xds != null) {
                                            PatientRow.Tertiary_Insurance_Guarantor = xds[0].ToString() + "^" + xds[1].ToString() + "^" + xds[2].ToString();
                                        } else {
                                            BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient() -> A Tertiary Patient Insurance Guarantor not found for ID =  " + xter2);
                                            PatientRow.Tertiary_Insurance_Guarantor = "^^";
                                        }
                                    } else {
                                        BelriBexLogging.WriteEventLogFile("Warning (Critial): GetPatient() -> An Patient Tertiary Insurance Guarantor not found for ID =  " + xter2);
                                        PatientRow.Tertiary_Insurance_Guarantor = "^^";
                                    }
                                    break;
                                default:
                                    PatientRow.Tertiary_Insurance_PolicyHolder_Name = PatientRow.Last_Name + "^" + PatientRow.First_Name + "^" + PatientRow.Middle_Initial;
                                    break;
                            }
                        }
                    }

                    // The row is added only after every read above has succeeded. An exception
                    // anywhere earlier leaves PatientTbl empty, and root-only loads also add their
                    // row here.
                    Patientds.PatientTbl.AddPatientTblRow(PatientRow);

                }
                else
                {
                    // Nothing is added, so the dataset stays cleared, and the finally block still
                    // closes the reader and connection on this return.
                    BelriBexLogging.WriteErrorLogFile("Warning (Critial): GetPatient() -> An Patient not found for Patient ID =  " + PatientID);
                    return;
                }
            }
            catch (Exception e)
            {
                // Catches every failure from the reads above, including GetString on a NULL column
                // and wrong column types. The partly built row is discarded because it was never
                // added.
                BelriBexLogging.WriteErrorLogFile("Exception error: GetPatient() -> An error occured while trying to retrieve Patient " + PatientID + ".  Error: " + e.Message + e.StackTrace);
                return;
            }
            finally {
                // Runs on every exit from the try or catch, including the early returns. This is
                // what frees the shared connection for the lookups that follow.
                if (r != null) { r.Close(); }
                cmd.Connection.Close();
            }

            // A root-only load stops here, before any nested lookups. Those lookups all reopen the
            // shared connection, which is closed by now.
            if (RootInfoOnly) {
                return;
            }

            // Safe to index row 0: Patientds was cleared above, and the method returns early
            // unless the patient row was added.
            BelriBex.Common.DataSets.Patient.PatientTblRow pRow= (BelriBex.Common.DataSets.Patient.PatientTblRow)Patientds.PatientTbl.Rows[0];

            //GUARANTOR INFORMATION
            BelriBex.Common.DataSets.Patient.GuarantorTblRow gRow = Patientds.GuarantorTbl.NewGuarantorTblRow();
            // On any exception the guarantor row is not added and the patient's Guarantor is
            // blanked. The provider and insurance steps below still run.
            try {
                // GetGuarantorRow can call GetPatient again on the shared connection. This only
                // works because the finally block above has already closed the reader and the
                // connection.
                GetGuarantorRow(pRow, gRow, GuarantorType);
                Patientds.GuarantorTbl.AddGuarantorTblRow(gRow);
            } catch (Exception e) {
                BelriBexLogging.WriteErrorLogFile("Exception error occured while trying to retrieve the Guarantor for Patient " + pRow.PatientID + ".  Error: " + e.Message);
                pRow.Guarantor = "";
            }
            //PROVIDER INFORMATION
            if (pRow.Attending_Provider != "")
            {
                BelriBex.Common.DataSets.Patient.ProviderTblRow provRow = Patientds.ProviderTbl.NewProviderTblRow();
                provRow.ProviderID = pRow.Attending_Provider;
                // If VerifyIdentifier inside GetProviderInfo throws, nothing here catches it. The
                // exception reaches the caller with the patient and guarantor rows already in the
                // dataset.
                if (GetProviderRow(provRow, true))
                {
                    Patientds.ProviderTbl.AddProviderTblRow(provRow);
                    // The patient row takes the possibly mapped code. For example, attending "A1"
                    // mapped to "B7" with referring "A1" no longer match, so the referring
                    // provider below is looked up and added too.
                    pRow.Attending_Provider = provRow.ProviderID;
                }
                else
                {
                    BelriBexLogging.WriteErrorLogFile("Patient " + pRow.PatientID + " references an Attending provider that was not found: " + pRow.Attending_Provider);
                    // Blanked so that the patient row never names a provider missing from
                    // ProviderTbl.
                    pRow.Attending_Provider = "";
                }
            }
            // The referring provider is skipped when it equals the attending one, so the provider
            // table gets no duplicate row. It is looked up in the Address table, not the Provider
            // table.
            if (pRow.Referring_Provider != "" && pRow.Referring_Provider != pRow.Attending_Provider)
            {
                BelriBex.Common.DataSets.Patient.ProviderTblRow provRow = Patientds.ProviderTbl.NewProviderTblRow();
                provRow.ProviderID = pRow.Referring_Provider;
                // Referring lookups pass IsPrimary false, so they query the Address table and
                // never go through code mapping.
                if (GetProviderRow(provRow, false))
                {
                    Patientds.ProviderTbl.AddProviderTblRow(provRow);
                }
                else
                {
                    BelriBexLogging.WriteErrorLogFile("Patient " + pRow.PatientID + " references an Referring provider that was not found: " + pRow.Referring_Provider);
                    // Cleared for the same reason as the attending code: the patient row should
                    // name only providers present in ProviderTbl.
                    pRow.Referring_Provider = "";
                }
            }

            // Insurance is loaded last. Plan, policy and authorization codes were captured into
            // locals while the reader was open, because they are not stored on the patient row.
            GetInsuranceInfo(pRow, Patientds, PrimaryID, SecondaryID, TertiaryID, PrimaryPolicy, SecondaryPolicy, TertiaryPolicy, PrimaryAuth, SecondaryAuth, TertiaryAuth);


        }



        private void GetInsuranceInfo(BelriBex.Common.DataSets.Patient.PatientTblRow PatientRow, BelriBex.Common.DataSets.Patient Patientds, string Primary_ID, string Secondary_ID, string Tertiary_ID, string Primary_Policy, string Secondary_Policy, string Tertiary_Policy, string Primary_Auth, string Secondary_Auth, string Tertiary_Auth)
        {

            // An insurance row is added only if its plan code exists in the Insurance table.
            // Otherwise the patient's code for that slot is blanked, so later consumers see no
            // plan. The policy number also serves as the group number.
            if (PatientRow.Primary_Insurance != "")
            {
                // The new row stays detached until its lookup succeeds. A failed slot therefore
                // leaves nothing in InsuranceTbl.
                BelriBex.Common.DataSets.Patient.InsuranceTblRow irow = Patientds.InsuranceTbl.NewInsuranceTblRow();
                irow.Code = PatientRow.Primary_Insurance;
                // PlanID and the policy values come from the locals captured while the patient
                // reader was open. The policy number fills both Group_Number and Policy_Number.
                irow.PlanID = Primary_ID;
                irow.Group_Number = Primary_Policy;
                irow.Group_Name = PatientRow.Primary_Group_Name;
                irow.Policy_Number = Primary_Policy;
                // GetInsuranceRow overwrites payer name, address and phone and blanks the insured
                // fields. Code, PlanID, group and policy values set above are left as they are.
                if (GetInsuranceRow(irow))
                {
                    // The authorization lookup cannot reject the row. A missing or failed
                    // authorization only leaves both plan dates at MinValue, and the row is still
                    // added.
                    GetAuthorizationInfo(irow, PatientRow.PatientID, Primary_Auth);
                    Patientds.InsuranceTbl.AddInsuranceTblRow(irow);
                }
                else
                {
                    BelriBexLogging.WriteErrorLogFile("Primary Insurance record for patient " + PatientRow.PatientID + " was missing.  Insurance Code= " + PatientRow.Primary_Insurance);
                    // With a missing primary, the rows that follow move up. For example, secondary
                    // and tertiary become InsuranceTbl rows 0 and 1, so consumers should match
                    // rows by Code rather than by position.
                    PatientRow.Primary_Insurance = "";
                }
            }

            if (PatientRow.Secondary_Insurance != "")
            {
                BelriBex.Common.DataSets.Patient.InsuranceTblRow irow = Patientds.InsuranceTbl.NewInsuranceTblRow();
                irow.Code = PatientRow.Secondary_Insurance;
                irow.PlanID = Secondary_ID;
                irow.Group_Number = Secondary_Policy;
                irow.Group_Name = PatientRow.Secondary_Group_Name;
                irow.Policy_Number = Secondary_Policy;
                if (GetInsuranceRow(irow))
                {
                    GetAuthorizationInfo(irow, PatientRow.PatientID, Secondary_Auth);
                    Patientds.InsuranceTbl.AddInsuranceTblRow(irow);
                }
                else
                {
                    BelriBexLogging.WriteErrorLogFile("Secondary Insurance record for patient " + PatientRow.PatientID + " was missing.  Insurance Code= " + PatientRow.Secondary_Insurance);
                    // Blanked the same way as the primary, so the patient row and InsuranceTbl
                    // stay in agreement.
                    PatientRow.Secondary_Insurance = "";
                }
            }

            if (PatientRow.Tertiary_Insurance != "")
            {
                BelriBex.Common.DataSets.Patient.InsuranceTblRow irow = Patientds.InsuranceTbl.NewInsuranceTblRow();
                irow.Code = PatientRow.Tertiary_Insurance;
                irow.PlanID = Tertiary_ID;
                irow.Group_Number = Tertiary_Policy;
                irow.Group_Name = PatientRow.Tertiary_Group_Name;
                irow.Policy_Number = Tertiary_Policy;
                if (GetInsuranceRow(irow))
                {
                    GetAuthorizationInfo(irow, PatientRow.PatientID, Tertiary_Auth);
                    Patientds.InsuranceTbl.AddInsuranceTblRow(irow);
                }
                else
                {
                    BelriBexLogging.WriteErrorLogFile("Tertiary Insurance record for patient " + PatientRow.PatientID + " was missing.  Insurance Code= " + PatientRow.Tertiary_Insurance);
                    // Same rule for the tertiary slot: its code survives only if its row was
                    // added.
                    PatientRow.Tertiary_Insurance = "";
                }
            }
        }

        /// <summary>
        /// Sets the plan effective and expiration dates on irow from the first matching
        /// authorization. Both dates stay MinValue when Code is empty, nothing matches, or the
        /// query fails.
        /// </summary>
        private void GetAuthorizationInfo(BelriBex.Common.DataSets.Patient.InsuranceTblRow irow, string chart, string Code)
        {
            SqlDataReader r = null;
            // Both dates are reset before any exit, so the caller sees MinValue after the
            // empty-code return, a not-found, or a caught error alike.
            irow.Plan_Effective_Date = System.DateTime.MinValue;
            irow.Plan_Expiration_Date = System.DateTime.MinValue;
            // An empty authorization code skips the query entirely, and nothing is logged.
            if (Code == "")
            {
                return;
            }

            StringBuilder ssql = new StringBuilder("SELECT ");
            // The column list comes from AuthorizationColumns, and the date reads below index by
            // that enum's ordinals, as with the patient query.
            ssql.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AuthorizationColumns))));
            ssql.Append("FROM [Authorization] where [Chart] = @Chart and [Code] = @Code");
            string sql = ssql.ToString();
            SqlCommand cmd = new SqlCommand(sql, sqlPracticeConnection);
            cmd.Parameters.AddWithValue("@Chart", chart);
            cmd.Parameters.AddWithValue("@Code", Code);
            try
            {
                // Uses the shared connection, which GetPatient has closed before it calls
                // GetInsuranceInfo.
                cmd.Connection.Open();
                r = cmd.ExecuteReader();

                // Only the first returned row is used.
                if (r.Read())
                {
                    // Each date is set on its own. For example a start date with a NULL end gives
                    // an effective date and a MinValue expiration.
                    if (!r.IsDBNull((int)AuthorizationColumns.Start_Date))
                    {
                                irow.Plan_Effective_Date = r.GetDateTime((int)AuthorizationColumns.Start_Date);
                    }
                    if (!r.IsDBNull((int)AuthorizationColumns.End_Date))
                    {
                                irow.Plan_Expiration_Date = r.GetDateTime((int)AuthorizationColumns.End_Date);
                    }
                }
                else
                {
                    // A missing authorization goes to the event log, not the error log, and leaves
                    // both dates at MinValue.
                    BelriBexLogging.WriteEventLogFile("Insurance Authorization Info not found: Chart:" + chart + ", Code:" + Code);
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Exception error: Executing query in GetAuthorizationInfo()-> for Chart:" + chart + "and Code:" + Code + " :" + e.Message + e.StackTrace);
            } finally {
                if (r != null) { r.Close(); }
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Copies payer name, address and phone from the Insurance table and blanks every
        /// insured-party field. Returns false when the code is missing or the query fails.
        /// </summary>
        private bool GetInsuranceRow(BelriBex.Common.DataSets.Patient.InsuranceTblRow irow)
        {
            SqlDataReader r = null;
            string Code = irow.Code;

            // Runs outside the try, so anything it throws passes up through GetInsuranceInfo and
            // GetPatient to their caller, with earlier rows already in the dataset.
            Utils.VerifyIdentifier("GetInsuranceRow", Code);
            StringBuilder ssql = new StringBuilder("SELECT ");
            // InsuranceColumns supplies both the SELECT list and the ordinals read below.
            ssql.Append(Utils.BuildColumnList(Enum.GetNames(typeof(InsuranceColumns))));
            ssql.Append("FROM Insurance where [Code] = @Code");
            string sql = ssql.ToString();
            SqlCommand cmd = new SqlCommand(sql, sqlPracticeConnection);
            cmd.Parameters.AddWithValue("@Code", Code);
            try
            {
                cmd.Connection.Open();
                r = cmd.ExecuteReader();

                if (r.Read())
                {
                            // These columns are read with GetString, so a NULL in any of them
                            // throws. The catch then returns false, and GetInsuranceInfo blanks
                            // that insurance slot.
                            irow.Name = r.GetString((int)InsuranceColumns.Name);
                            irow.Address_1 = r.GetString((int)InsuranceColumns.Address_1);
                            irow.Address_2 = r.GetString((int)InsuranceColumns.Address_2);
                            irow.City = r.GetString((int)InsuranceColumns.City);
                            irow.State = r.GetString((int)InsuranceColumns.State);
                            irow.Zip_Code = r.GetString((int)InsuranceColumns.Zip_Code);
                            irow.Phone = Utils.HL7PhoneNumber(r.GetString((int)InsuranceColumns.Phone));
                            // The insured-party fields are always blanked. The policy holder names
                            // built earlier are stored on the patient row, not on the insurance
                            // row.
                            irow.Contact = "";
                            irow.Insured_Last_Name = "";
                    irow.Insured_First_Name = "";
                    irow.Insured_Middle_Initital = "";
                    irow.Insured_Sex = "";
                    irow.Insured_State = "";
                    irow.Insured_Zip_Code = "";
                    irow.Insured_City = "";
                    irow.Insured_Birth_Date = DateTime.MinValue;
                            irow.Insured_Address_1 = "";
                    irow.Insured_Address_2 = "";
                        }
                        else
                        {
                            // Returns false inside the try, and the finally block still closes the
                            // reader and the shared connection.
                            return false;
                        }

                    }
                    catch (Exception e)
                    {
                        BelriBexLogging.WriteErrorLogFile("Exception error: Executing query in GetInsuranceRow()-> for Code:" + Code + " :" + e.Message + e.StackTrace);
                        return false;
                    } finally {
                if (r != null) { r.Close(); }
                cmd.Connection.Close();
            }
                   // Reached only when a row was read and copied.
                   return true;
        }


        /// <summary>
        /// Copies provider data into prow only when the lookup succeeds. ProviderID can be replaced
        /// by the mapped ResourceCode.
        /// </summary>
        private bool GetProviderRow(BelriBex.Common.DataSets.Patient.ProviderTblRow prow, bool IsPrimary)
        {
            string ProviderID = prow.ProviderID;
            // A fresh ProviderInfo per call, so values from an earlier lookup never leak into this
            // one.
            ProviderInfo pi = new ProviderInfo();


            // GetProviderInfo fills pi only when it returns true, and it is the one that picks the
            // Provider or Address table from IsPrimary.
            if (GetProviderInfo(ProviderID, ref pi, IsPrimary))
            {
                if (ApplicationSettings.appSettings().LogEvents) {
                    BelriBexLogging.WriteEventLogFile("Inside GetProviderRow after GetProviderInfo - before set to prow.ProviderID = " + prow.ProviderID );
                }
                // For referring providers ResourceCode equals the queried ID. For attending
                // providers it can be the mapped code, which GetPatient then copies back onto the
                // patient row.
                prow.ProviderID = pi.ResourceCode;
                if (ApplicationSettings.appSettings().LogEvents) {
                    BelriBexLogging.WriteEventLogFile("After GetProviderRow after GetProviderInfo - after set to prow.ProviderID => pi.ResourceCode = " + pi.ResourceCode);
                }
                prow.Last_Name = pi.ResourceLastName;
                prow.First_Name = pi.ResourceFirstName;
                prow.Middle_Name = pi.ResourceMiddleName;
                // Always "", because GetProviderInfo never reads a credentials column.
                prow.Credentials = pi.ResourceCredentials;

                prow.Address1 = pi.Address1;
                prow.Address2 = pi.Address2;
                prow.City = pi.City;
                prow.State = pi.State;
                prow.Zip = pi.ZipCode;
                // The four phones are copied without Utils.HL7PhoneNumber, unlike the patient,
                // guarantor and insurance phones.
                prow.HomePhone = pi.HomePhone;
                prow.FaxNumber = pi.FaxNumber;
                prow.WorkPhone = pi.WorkPhone;
                prow.CellPhone = pi.CellPhone;
                prow.Email = pi.Email;


                return true;
            }
            // On failure prow keeps only the ProviderID the caller set. The caller then does not
            // add it and blanks the patient's provider code.
            return false;
        }

        /// <summary>
        /// IsPrimary selects the table: Provider for attending, Address for referring. Returns
        /// false when the code is not found or the query throws.
        /// </summary>
        public bool GetProviderInfo(string ProviderID, ref BelriBex.Common.ProviderInfo pi, bool IsPrimary)
        {
            SqlDataReader r = null;


            // Outside the try, so anything it throws is not turned into false. It propagates
            // through GetProviderRow to GetPatient's caller.
            Utils.VerifyIdentifier("GetProviderInfo", ProviderID);

            StringBuilder ssql = new StringBuilder("SELECT ");
            // IsPrimary picks both the table and the enum that drives the column list. The
            // matching enum must then be used for the ordinals below.
            if (IsPrimary)
            {
                ssql.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ProviderColumns))));
                ssql.Append(" from Provider where [Code] = @Code");
            }
            else
            {
                ssql.Append(Utils.BuildColumnList(Enum.GetNames(typeof(AddressColumns))));
                ssql.Append(" from Address where [Code] = @Code");
            }

            string sql = ssql.ToString();
            // Strips these column names from the generated list before querying. Any change here
            // shifts the result positions that the enum ordinals below index into.
            sql = sql.Replace(", [SSN],", "");
            sql = sql.Replace("[NPI]", "");
            SqlCommand cmd = new SqlCommand(sql, sqlPracticeConnection);
            // The query always runs with the ID as the caller passed it. Any mapping below changes
            // only what is reported back.
            cmd.Parameters.AddWithValue("@Code", ProviderID);
            try
            {
                // A null Parent makes the ConnectionType check below throw. The catch then logs it
                // and returns false, so the attending provider is treated as not found.
                cmd.Connection.Open();
                r = cmd.ExecuteReader();
                if (IsPrimary) 
                {
                    if (ApplicationSettings.appSettings().LogEvents) {
                        BelriBexLogging.WriteEventLogFile("GetProviderInfo - it is Primary");
                    }

                    // Mapping applies only to the primary provider on WelnenixMD with EnableMapping
                    // true. The query has already run with the unmapped ID. Only the returned
                    // ResourceCode carries the mapped value.
                    if (Parent.ConnectionType == BelriBex.Common.eTargetSystem.WelnenixMD) {
                        if (ApplicationSettings.appSettings().LogEvents) {
                            BelriBexLogging.WriteEventLogFile("GetProviderInfo - ConnectionType == eTargetSystem.WelnenixMD");
                        }
                        // EnableMapping is a nullable bool, and both null and false skip mapping,
                        // leaving ProviderID unchanged.
                        if (Parent.EnableMapping != null && Parent.EnableMapping.HasValue) {
                            if (Parent.EnableMapping.Value) {
                                if (ApplicationSettings.appSettings().LogEvents) {
                                    BelriBexLogging.WriteEventLogFile("GetProviderInfo - Parent.EnableMapping.Value is true");
                                }

                                string originalProviderId = ProviderID;
                                // Settings and current values are fetched with the default values
                                // of eLibraries and EProducts.
                                var smackSettings = this.Parent.GetSmackSettings(default(BelriBex.Common.eLibraries));
                                var smackValues = this.Parent.GetSmackValue(default(BelriBex.Common.eLibraries), default(BelriBex.Common.EProducts));
                                // ProviderID is passed by ref, so SmackLibrary can replace it. Its
                                // result, kept in mappingMade, decides whether the new pair is
                                // stored through Parent.
                                var mappingMade = Smacker.SmackLibrary(ref ProviderID, ref smackValues,
                                    smackSettings, default(BelriBex.Common.EProducts), false, false);

                                if (mappingMade) {
                                    // A new mapping is recorded against the original ID, and the
                                    // values are re-read so the log line shows the updated set.
                                    this.Parent.SetSmackValue(originalProviderId, ProviderID, default(BelriBex.Common.eLibraries));
                                    smackValues = this.Parent.GetSmackValue(default(BelriBex.Common.eLibraries), default(BelriBex.Common.EProducts));
                                }
                                if (ApplicationSettings.appSettings().LogEvents) {
                                    BelriBexLogging.WriteEventLogFile("GetProviderInfo - return from smacking - originalProviderId = " + originalProviderId + ", ProviderID = " + ProviderID + ", smackValues = " + smackValues);
                                }
                            }
                        }
                    } else {
                        if (ApplicationSettings.appSettings().LogEvents) {
                            BelriBexLogging.WriteEventLogFile("GetProviderInfo - not eTargetSystem.WelnenixMD");
                        }
                    }

                            // The row read here belongs to the unmapped ID queried above, even
                            // when ProviderID now holds a mapped code.
                            if (r.Read())
                            {
                                // ResourceCode takes the current ProviderID, which is the mapped
                                // code whenever mapping changed it.
                                pi.ResourceCode = ProviderID;
                                pi.ResourceFirstName = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.First_Name);
                                pi.ResourceLastName = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Last_Name);
                                pi.ResourceMiddleName = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Middle_Name);
                                pi.ResourceCredentials = "";
                                pi.Address1 = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Address_1);
                                pi.Address2 = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Address_2);
                                pi.City = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.City);
                                pi.State = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.State);
                                pi.ZipCode = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Zip_Code);
                                // Main_Phone is stored as HomePhone and Phone as WorkPhone. The
                                // referring branch below uses the same pairing.
                                pi.HomePhone = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Main_Phone);
                                pi.WorkPhone = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Phone);
                                pi.FaxNumber = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Fax);
                                pi.CellPhone = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Mobile_Phone);
                                pi.Email = SQLUtilityFunctions.GetNullableStringSql(r, (int)ProviderColumns.Email);
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            if (ApplicationSettings.appSettings().LogEvents) {
                                BelriBexLogging.WriteEventLogFile("GetProviderInfo - not Primary, so it is referring provider");
                            }
                            // A referring provider is accepted only if a row exists and its entity
                            // type passes the check below. Either failure returns false without
                            // touching pi.
                            if (r.Read())
                            {
                        // Rows with Entity_Type 1 are not providers: false, as for a missing row.
                        if (r.GetByte((int)AddressColumns.Entity_Type) != 1)
                        { //AddressColumns.Entity_Type
                            pi.ResourceCode = ProviderID;
                                    pi.ResourceFirstName = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.First_Name);
                                    pi.ResourceLastName = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Last_Name);
                                    pi.ResourceMiddleName = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Middle_Name);
                                    pi.ResourceCredentials = "";
                                    pi.Address1 = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Address_1);
                                    pi.Address2 = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Address_2);
                                    pi.City = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.City);
                                    pi.State = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.State);
                                    pi.ZipCode = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Zip_Code);
                                    pi.HomePhone = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Main_Phone);
                                    pi.WorkPhone = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Phone);
                                    pi.FaxNumber = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Fax);
                                    pi.CellPhone = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Mobile_Phone);
                                    pi.Email = SQLUtilityFunctions.GetNullableStringSql(r, (int)AddressColumns.Email);
                                }
                                else
                                    return false;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure after VerifyIdentifier, including the Parent, mapping and
                        // reader calls, ends here as false.
                        BelriBexLogging.WriteErrorLogFile("Exception error: GetProviderInfo()-> retrieving Provider: " + ProviderID + " :" + e.Message + e.StackTrace );
                        return false;
                    } finally {
                if (r != null) { r.Close(); }
                cmd.Connection.Close();
            }
            // Reached only after pi was filled from a found row.
            return true;
        }

        /// <summary>
        /// iGuar picks the guarantor source: 0 copies the patient, 1 loads another chart, 2 reads
        /// the Guarantor table. With an empty code, only the defaults are set.
        /// </summary>
        private void GetGuarantorRow(BelriBex.Common.DataSets.Patient.PatientTblRow prow, BelriBex.Common.DataSets.Patient.GuarantorTblRow grow, int iGuar)
        {
            // Holds the code GetPatient chose from the billing code. It is "" both when the chosen
            // column was empty and when the billing code was outside 0 to 2.
            string Code = prow.Guarantor;
            if (Code == "")
            {
                BelriBexLogging.WriteErrorLogFile("Warning (Critial): GetGuarantorRow()-> retrieving Guarantor information for ID: " + prow.PatientID);
                // With no code, the row gets only these defaults and no GuarantorID. GetPatient
                // still adds it to GuarantorTbl.
                grow.Birth_Date = System.DateTime.MinValue;
                grow.Sex = "U";
                grow.Social_Security = "";
                return;
            }
            // Birth date, sex and SSN come from a patient chart; the Guarantor table has none.
            grow.Birth_Date = System.DateTime.MinValue;
            grow.Sex = "U";
            grow.Social_Security = "";

            // iGuar is GetPatient's GuarantorType. 0 copies the loaded patient, 1 loads another
            // chart, and 2 reads the Guarantor table.
            switch (iGuar)
            {
                case 0:
                    // same as patient
                    grow.GuarantorID = prow.PatientID;
                    grow.Last_Name = prow.Last_Name;
                    grow.First_Name = prow.First_Name;
                    grow.Middle_Initial = prow.Middle_Initial;
                    grow.Address_1 = prow.Address_1;
                    grow.Address_2 = prow.Address_2;
                    grow.City = prow.City;
                    grow.State = prow.State;
                    grow.Zip_Code = prow.Zip_Code;
                    grow.Home_Phone = prow.Home_Phone;
                    grow.Work_Phone = prow.Work_Phone;
                    grow.Birth_Date = prow.Birth_Date;
                    grow.Sex = prow.Sex;
                    grow.Social_Security = prow.Social_Security;
                    break;

                case 1:
                    // another patient
                    BelriBex.Common.DataSets.Patient ds = new BelriBex.Common.DataSets.Patient();
                    // A root-only load of the other chart into a throwaway dataset. It reopens the
                    // shared connection, which GetPatient closed before calling here.
                    GetPatient(Code, true, ds);
                    // GetPatient with RootInfoOnly clears ds first, so row 0 is the other patient.
                    // If that chart is missing, Rows[0] throws, and the caller catches it and
                    // blanks the patient's Guarantor.
                    BelriBex.Common.DataSets.Patient.PatientTblRow prowG= (BelriBex.Common.DataSets.Patient.PatientTblRow)ds.PatientTbl.Rows[0];
                    // GuarantorID takes the other chart's number as stored, untrimmed, rather than
                    // the code passed in.
                    grow.GuarantorID = prowG.PatientID;
                    grow.Last_Name = prowG.Last_Name;
                    grow.First_Name = prowG.First_Name;
                    grow.Middle_Initial = prowG.Middle_Initial;
                    grow.Address_1 = prowG.Address_1;
                    grow.Address_2 = prowG.Address_2;
                    grow.City = prowG.City;
                    grow.State = prowG.State;
                    grow.Zip_Code = prowG.Zip_Code;
                    grow.Home_Phone = prowG.Home_Phone;
                    grow.Work_Phone = prowG.Work_Phone;
                    grow.Birth_Date = prowG.Birth_Date;
                    grow.Sex = prowG.Sex;
                    grow.Social_Security = prowG.Social_Security;
                    // The values have been copied into grow, so the temporary dataset can be
                    // disposed here.
                    ds.Dispose();
                    break;

                case 2:
                    // Guarantor Database
                    grow.GuarantorID = Code;
                    // GetGuarantor reads GuarantorID, so it must be assigned before this call.
                    GetGuarantor(grow);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Fills grow from the Guarantor table by GuarantorID. When nothing is found or the query
        /// fails, it only logs and leaves the row's other fields as they were.
        /// </summary>
        private void GetGuarantor(BelriBex.Common.DataSets.Patient.GuarantorTblRow grow)
        {
            string Code = grow.GuarantorID;
            SqlDataReader r = null;
            // Outside the try, so anything it throws goes to GetPatient's guarantor catch. That
            // catch blanks the patient's Guarantor, and no guarantor row is added.
            Utils.VerifyIdentifier("GetGuarantor", Code);

            StringBuilder ssql = new StringBuilder("SELECT ");
            // GuarantorColumns supplies both the SELECT list and the ordinals used below.
            ssql.Append(Utils.BuildColumnList(Enum.GetNames(typeof(GuarantorColumns))));
            ssql.Append("FROM Guarantor where [Code] = @Code");
            string sql = ssql.ToString();
            SqlCommand cmd = new SqlCommand(sql, sqlPracticeConnection);
            cmd.Parameters.AddWithValue("@Code", Code);
            try
            {
                cmd.Connection.Open();
                r = cmd.ExecuteReader();

                if (r.Read())
                {
                    grow.Last_Name = SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.Last_Name);
                    grow.First_Name = SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.First_Name);
                    grow.Middle_Initial = SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.Middle_Initial);
                    grow.Address_1 = SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.Address_1);
                    grow.Address_2 = SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.Address_2);
                    grow.City = SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.City);
                    grow.State = SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.State);
                    grow.Zip_Code = SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.Zip_Code);
                    // Phones go through Utils.HL7PhoneNumber, so a kind 2 guarantor's phones match
                    // the format of those copied from a patient row.
                    grow.Home_Phone = Utils.HL7PhoneNumber(SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.Home_Phone));
                    grow.Work_Phone = Utils.HL7PhoneNumber(SQLUtilityFunctions.GetNullableStringSql(r, (int)GuarantorColumns.Work_Phone));
                }
                else
                {
                    // Not found is only logged. grow keeps its GuarantorID and the defaults set by
                    // GetGuarantorRow, and GetPatient still adds it.
                    BelriBexLogging.WriteErrorLogFile("Warning (Critial): GetGuarantor()-> not found for ID: " + Code);
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Exception error: GetGuarantor()-> not found for ID: " + Code + " :" + e.Message + e.StackTrace);
            } finally {
                if (r != null) { r.Close(); }
                cmd.Connection.Close();
            }
        }

        public void GetPatientList(StringCollection Patients, DateTime dtStartFromDate)
        {
            SqlDataReader r = null;
            // Cleared before the query, so on failure the collection never holds charts from an
            // earlier call.
            Patients.Clear();

            string sql = string.Empty;
            // A MinValue date or any year before 1990 returns every chart, inactive ones included.
            // Otherwise the cutoff is the first of that month, e.g. 2023-07-15 gives '07/01/2023
            // 00:00:00.000'.
            if (dtStartFromDate == DateTime.MinValue || dtStartFromDate.Year < 1990)
            {
                sql = "SELECT [Chart Number] from Patient";
            }
            else
            {
                // UNION removes charts present in both billing and appointments. Only active
                // patients with a non-empty chart are listed.
                sql = string.Format("Select [Chart] as [Patient Chart] From [Billing Detail] JOIN [Patient] on [Billing Detail].[Chart] = [Patient].[Chart Number] AND [Patient].[Inactive] = 0 Where [Service Date 1] >= '{1:D2}/01/{0:D4} 00:00:00.000' AND [Chart] <> '' Union Select [Chart] as [Patient Chart] From [Appointment] JOIN [Patient] on [Appointment].[Chart] = [Patient].[Chart Number] AND [Patient].[Inactive] = 0 Where [Appt Date] >= '{1:D2}/01/{0:D4} 00:00:00.000' AND [Chart] <> ''", dtStartFromDate.Year, dtStartFromDate.Month);
            }
            // Neither query form takes parameters, since only the year and month of a DateTime are
            // formatted into the SQL.
            SqlCommand cmd = new SqlCommand(sql, sqlPracticeConnection);
            try
            {
                cmd.Connection.Open();
                r = cmd.ExecuteReader();

                while (r.Read())
                {
                    // Column 0 is the chart in both query forms. The list is cleared first, so on
                    // error it holds only the rows read before the failure.
                    string thechart = r.GetString(0);
                    // StringCollection keeps duplicates. The full-table form returns one entry per
                    // Patient row, while the UNION form already removes repeated charts.
                    Patients.Add(thechart);
                }
            }
            catch (Exception e)
            {
                BelriBexLogging.WriteErrorLogFile("Exception error: GetPatientList()-> retrieving patient list: " + e.Message + e.StackTrace);
            } finally {
                if (r != null) { r.Close(); }
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Always passes MinValue, so this overload lists every chart in the Patient table,
        /// inactive ones included.
        /// </summary>
        public void GetPatientList(StringCollection Patients)
        {
            GetPatientList(Patients, DateTime.MinValue);
        }



    }
}
