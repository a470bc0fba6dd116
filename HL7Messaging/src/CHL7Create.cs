/*
 * Builds HL7 v2.4 message text, with pipe-delimited segments, for patient ADT events and SIU
 * appointment events, and wraps each result in a CMessage that carries the connection name and the
 * trigger ID. The public builders load their rows through the shared DLMain.GetDB() data layer,
 * usually after copying the connection's target type and mapping flag onto it. They then join the
 * output of private segment builders in a fixed order. Each segment builder ends its segment with
 * a carriage return, and appointment messages also end with a line feed. CreateMSH increments the
 * connection's Sequence, so every MSH that is built consumes one message control ID. For the
 * PracticeChoice target, a patient is validated and rewritten before any segment is built, and
 * failures go to a static log file shared by all instances.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Text;
using System.Windows.Forms;

using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using BelriBex.Common.DataSets;
using PatientTblRow = BelriBex.Common.DataSets.Patient.PatientTblRow;
using GuarantorTblRow = BelriBex.Common.DataSets.Patient.GuarantorTblRow;
using InsuranceTblRow = BelriBex.Common.DataSets.Patient.InsuranceTblRow;

using HL7.DataLayer.DLMain;

using Yaulw.File;
using Yaulw.Tools;

namespace HL7Messaging
{
    /// <summary>
    /// Summary description for CreateHL7Messages.
    /// </summary>
    public class CHL7Create
    {
        #region Fields

        /// <summary>
        /// Read once in the constructor. When true, finished message text is written to the message
        /// log. CreateAppointmentMessage also uses this flag, not LogEvents, to decide whether to
        /// log a skipped appointment that has no patient.
        /// </summary>
        private bool LogMessageData = false;
        /// <summary>
        /// Read once in the constructor. When true, every segment builder writes its finished
        /// segment to the event log, and the public builders log what they are creating.
        /// </summary>
        private bool LogEvents = false;
        /// <summary>
        /// Static, so all instances share one validation logger. It stays null until
        /// CreatePracticeChoiceLogger first runs and is not replaced after that.
        /// </summary>
        private static Logging s_PracticeChoiceValidation_Logger = null;
        /// <summary>
        /// Created only when the Choice_Debug registry flag is set. Once created, it stays in place
        /// for the life of the process, even if the flag is later cleared.
        /// </summary>
        private static Logging s_PracticeChoiceDebug_Logger = null;
        /// <summary>
        /// Passed to TrimEnd so that trailing spaces, and only spaces, are removed from IDs and
        /// codes. Leading spaces and tabs are kept.
        /// </summary>
        private char[] trimChars = new char[] { ' ' };
        /// <summary>
        /// These delimiters must match the encoding characters written literally into MSH-2 as
        /// "^~\&amp;". Changing one here without changing that literal produces messages that a
        /// receiver would split incorrectly.
        /// </summary>
        private const string FLDSEP = "|";
        private const string COMPSEP = "^";
        private const string REPETITIONSEP = "~";
        private const string ESCAPE = "\\";
        private const string SUBCOMPSEP = "&";
        /// <summary>
        /// Default header values for MSH. CreateMSH replaces the sending application, sending
        /// facility and receiving facility for certain targets.
        /// </summary>
        private const string SENDAPP = "COMMUNICATIONS MANAGER";
        private const string SENDFAC = "SEND FAC";
        private const string RECVAPP = "";
        private const string RECVFAC = "RECV FAC";
        private const string SECURITY = "NO SECURITY";
        /// <summary>
        /// Written into MSH-12 and MSH-11 respectively on every message header.
        /// </summary>
        private const string HL7VERSION = "2.4";
        private const string PROCESSINGID = "P";
        /// <summary>
        /// Each segment builder ends its segment with the carriage return. The line feed is
        /// appended only to whole appointment messages; CreatePatientMessage does not add it.
        /// </summary>
        private const string SEGMENTTERMINATOR = "\r";
        private const string MESSAGETERMINATOR = "\n";
        #endregion
        #region General Methods
        /// <summary>
        /// The two logging flags are copied from the application settings once. Changing the
        /// settings afterwards has no effect on an instance that already exists.
        /// </summary>
        public CHL7Create()
        {
            if (ApplicationSettings.appSettings().LogMessageData)
                LogMessageData = true;
            if (ApplicationSettings.appSettings().LogEvents)
                LogEvents = true;
        }
        /// <summary>
        /// Does a case-insensitive linear search of a fixed list of two-letter codes, so "ny"
        /// matches "NY". A null or empty input returns false without searching. Input with
        /// surrounding spaces, such as " NY", does not match.
        /// </summary>
        private bool ValidatePracticeChoice_IsValidUSA_State(string state)
        {
            string[] usStateAbbreviations = new string[] { "AK", "AL", "AR", "AZ", "CA", "CO", "CT", "DC", "DE", "FL", "GA",
                                               "HI", "IA", "ID", "IL", "IN", "KS", "KY", "LA", "MA", "MD", "ME",
                                               "MI", "MN", "MO", "MS", "MT", "NC", "ND", "NE", "NH", "NJ", "NM",
                                               "NV", "NY", "OH", "OK", "OR", "PA", "RI", "TN", "TX", "UT", "VA",
                                               "VT", "WA", "WI", "WV", "WY", "AS", "FM", "GU", "MH", "MP", "PR",
                                               "PW", "VI", "AA", "AE", "AP", "SC", "SD" };
            if (!String.IsNullOrEmpty(state))
            {
                foreach (string s in usStateAbbreviations)
                {
                    if (s.ToLower() == state.ToLower())
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same case-insensitive exact match as the USA check. The multi-word entry "Q
        /// ROO" matches only when the input contains that same single space.
        /// </summary>
        private bool ValidatePracticeChoice_IsValidMexico_State(string state)
        {
            string[] mexicoStateAbbreviations = new string[] { "AGS", "BC", "BCS", "CAM", "CHIH", "CHIS", "COL", "DF",
                                                               "DGO", "GRO", "GTO", "HGO", "JAL", "MEX", "NAY", "NL",
                                                               "OAX", "PUE", "Q ROO", "QRO", "SIN", "SLP", "SON",
                                                               "TAB", "TAMPS", "TLAX", "VER", "YUC", "ZAC" };
            if (!String.IsNullOrEmpty(state))
            {
                foreach (string s in mexicoStateAbbreviations)
                {
                    if (s.ToLower() == state.ToLower())
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Uses the same case-insensitive search. None of these codes appears in the USA list, so a
        /// state code can satisfy at most one of the USA and Canada checks.
        /// </summary>
        private bool ValidatePracticeChoice_IsValidCanada_State(string state)
        {
            string[] canadaStateAbbreviations = new string[] { "AB", "BC", "MB", "NB", "NL", "NS", "NT", "NU", "ON", "PE", "QC", "SK", "YT" };
            if (!String.IsNullOrEmpty(state))
            {
                foreach (string s in canadaStateAbbreviations)
                {
                    if (s.ToLower() == state.ToLower())
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns false for null or empty input. Otherwise every character is checked, then the
        /// length is checked. For example, "1234" fails on length, "123456" fails because it has no
        /// hyphen and a length of 6, and "12345-678" has a hyphen but a length of 9 rather than 10,
        /// so it also fails.
        /// </summary>
        private bool IsValidUSAZipCode(string zipcode)
        {
            if (!String.IsNullOrEmpty(zipcode))
            {
                for (int i = 0; i < zipcode.Length; ++i)
                {
                    // A hyphen is allowed only at index 5. Every other character must be a digit.
                    // This accepts "12345", "123456789" and "12345-6789", and a 10-character
                    // value only with its hyphen.
                    if (i == 5 && zipcode[i] == '-')
                    {
                        continue;
                    }
                    else
                    {
                        if (!Char.IsDigit(zipcode[i]))
                            return false;
                    }
                }
                // The loop has already accepted only a digit or a hyphen at index 5, so this flag
                // decides which of the two allowed lengths applies.
                bool hyphen = zipcode.Length > 5 && zipcode[5] == '-';
                if (!hyphen && (zipcode.Length == 5 || zipcode.Length == 9) || hyphen && zipcode.Length == 10)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Accepts the pattern letter-digit-letter, then either a single space or nothing, then
        /// digit-letter-digit. Char.IsLetter accepts lowercase and non-ASCII letters, so "k1a 0b1"
        /// passes. "K1A-0B1" fails at index 3, and any length other than 6 or 7 returns false.
        /// </summary>
        private bool IsValidCanadaZipCode(string zipcode)
        {
            if (!String.IsNullOrEmpty(zipcode))
            {
                if (zipcode.Length == 7 || zipcode.Length == 6)// 7 = A1A 1A1,  6 = "A1A1A1"
                {
                    // A length of 6 means there is no separator, so the last three characters
                    // begin at index 3 rather than index 4.
                    bool isCompressed = (zipcode.Length == 6);
                    //Letter
                    if (!Char.IsLetter(zipcode[0])) return false;
                    //Digit
                    if (!Char.IsDigit(zipcode[1])) return false;
                    //Letter
                    if (!Char.IsLetter(zipcode[2])) return false;
                    if (isCompressed)
                    {
                        //Digit
                        if (!Char.IsDigit(zipcode[3])) return false;
                        //Letter
                        if (!Char.IsLetter(zipcode[4])) return false;
                        //Digit
                        if (!Char.IsDigit(zipcode[5])) return false;
                    }
                    else
                    {
                        //Space
                        if (zipcode[3] != ' ') return false;
                        //Digit
                        if (!Char.IsDigit(zipcode[4])) return false;
                        //Letter
                        if (!Char.IsLetter(zipcode[5])) return false;
                        //Digit
                        if (!Char.IsDigit(zipcode[6])) return false;
                    }
                    return true;
                }
            }
            return false;
        }
        #endregion  
        #region Main Entry Point
        /// <summary>
        /// Creates the debug logger lazily, so repeat calls after the first do nothing. If
        /// configuration or registration throws, a message box is shown and the exception is
        /// rethrown, so CreatePatientMessage's outer catch receives it.
        /// </summary>
        private static void CreatePracticeChoiceDebugLogger()
        {
            try
            {
                if (s_PracticeChoiceDebug_Logger == null)
                {
                    Logging_Configuration lc = new Logging_Configuration();
                    // The shared log directory is given a trailing slash before the file name is
                    // appended, so the path is valid whether or not the configured directory ends
                    // with a slash.
                    lc.LogFileNameNPath = PathNaming.PathEndsWithSlash(BelriBexLogging.LogPath) + "PracticeChoice_Debug.log";
                    lc.Detail = Logging_Detail.INFO;
                    lc.UseExclusiveFileLock = false;      // allow more than 1 log
                    lc.maxFileSizeInMB = 4;              // max log file size
                    lc.numOfBackupLogFiles = 1;         // rollover count
                    lc.LogCallingFunction = false;
                    lc.LogCallingType = false;
                    // Each line starts with the day, month and time to the millisecond, followed
                    // by the level and the message.
                    lc.Log4NetDetailPatternLayout = "%date{dd MMM HH:mm:ss,fff} [%level] - %message%newline";
                    // The logger is registered under the name "ChoiceDebug", and the returned
                    // instance is cached in the static field used by CreatePatientMessage.
                    s_PracticeChoiceDebug_Logger = Logging.AddGlobalLoggerConfiguration("ChoiceDebug", lc);
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Yaulw.dll is incorrect version. Choice Debug Log invalid.");
                throw x;
            }
        }
        /// <summary>
        /// Uses the same configuration as the debug logger but writes to its own validation-error
        /// file under the name "Choice". PracticeChoice_PatientValidation calls it first, because
        /// every check there writes through s_PracticeChoiceValidation_Logger.
        /// </summary>
        private static void CreatePracticeChoiceLogger()
        {
            try
            {
                if (s_PracticeChoiceValidation_Logger == null)
                {
                    Logging_Configuration lc = new Logging_Configuration();
                    lc.LogFileNameNPath = PathNaming.PathEndsWithSlash(BelriBexLogging.LogPath) + "PracticeChoice_ValidationErrors.log";
                    lc.Detail = Logging_Detail.INFO;
                    lc.UseExclusiveFileLock = false;      // allow more than 1 log
                    lc.maxFileSizeInMB = 4;              // max log file size
                    lc.numOfBackupLogFiles = 1;         // rollover count
                    lc.LogCallingFunction = false;
                    lc.LogCallingType = false;
                    lc.Log4NetDetailPatternLayout = "%date{dd MMM HH:mm:ss,fff} [%level] - %message%newline";
                    s_PracticeChoiceValidation_Logger = Logging.AddGlobalLoggerConfiguration("Choice", lc);
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Yaulw.dll is incorrect version. Choice Validation Log invalid.");
                throw x;
            }
        }
        /// <summary>
        /// Checks a patient row against the PracticeChoice rules. Every failed check is logged
        /// rather than stopping at the first one, so a single run lists all of a patient's
        /// problems. Sex, race, ethnicity, the phone numbers and the email are rewritten in place
        /// on the row, and CreatePID later reads those rewritten values. Throws once at the end if
        /// any required check failed.
        /// </summary>
        private void PracticeChoice_PatientValidation(PatientTblRow p, bool bIsQuadero, string DatabaseName, string OrgID)
        {
            // Set by each failing required check. It is tested only after all checks have run, so
            // the log receives every failure for this patient.
            bool bError = false;
            try
            {
                CreatePracticeChoiceLogger();

                //First Name : Required field - String up to 50 characters. 
                if (String.IsNullOrEmpty(p.First_Name) || p.First_Name.Length > 50 || p.First_Name.Trim().Length == 0)
                {
                    bError = true;
                    s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - Invalid First Name field (must exist and be <= 50 Characters)", DatabaseName, p.PatientID, OrgID);
                }
                //Last Name : Required field - String up to 50 characters.
                if (String.IsNullOrEmpty(p.Last_Name) || p.Last_Name.Length > 50 || p.Last_Name.Trim().Length == 0)
                {
                    bError = true;
                    s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - Invalid Last Name field (must exist and be <= 50 Characters)", DatabaseName, p.PatientID, OrgID);
                }
                //DOB : Required field.
                if (p.Birth_Date.Year < 1900)
                {
                    bError = true;
                    s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - Invalid DOB field (must exist and year be >= 1900)", DatabaseName, p.PatientID, OrgID);
                }
                //Sex   :       Valid Values.
                //                  - "M"
                //                  - "F"
                //                  - "U"
                //Default will be 'U'.
                if (string.IsNullOrEmpty(p.Sex) || (p.Sex != "M" && p.Sex != "F" && p.Sex != "U"))
                {
                    p.Sex = "U";
                }
                //Race  :       Valid Values:
                //                  - "A"/"P": Asian
                //                  - "B"    : Black
                //                  - "C"/"7": Caucasian
                //                  - "I"    : Native American, Alaskan
                //                  - "E"    : Other
                //Invalid Values are sent as Unknown which is <Blank>
                if (string.IsNullOrEmpty(p.Race) || (p.Race != "A" && p.Race != "B" && p.Race != "C" && p.Race != "7" && p.Race != "I" && p.Race != "E" && p.Race != "P"))
                {
                    p.Race = string.Empty;
                }
                //Address 1  :  must exist
                if (string.IsNullOrEmpty(p.Address_1))
                {
                    bError = true;
                    s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - Address 1 field can not be blank (must exist)", DatabaseName, p.PatientID, OrgID);
                }
                //City :   must exist
                if (string.IsNullOrEmpty(p.City))
                {
                    bError = true;
                    s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - City field can not be blank (must exist)", DatabaseName, p.PatientID, OrgID);
                }
                //State :   must be a USA or Canada state abbreviation
                if (string.IsNullOrEmpty(p.State) || (!ValidatePracticeChoice_IsValidUSA_State(p.State) && !ValidatePracticeChoice_IsValidCanada_State(p.State))) // Mexico not valid
                {
                    bError = true;
                    s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - Invalid State field for USA or Canada", DatabaseName, p.PatientID, OrgID);
                }
                // US Zipcode
                if (!String.IsNullOrEmpty(p.State) && ValidatePracticeChoice_IsValidUSA_State(p.State))// USA State
                {
                    if (!IsValidUSAZipCode(p.Zip_Code))
                    {
                        bError = true;
                        s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - Invalid Zip Code field for USA", DatabaseName, p.PatientID, OrgID);
                    }
                }
                // Canada ZipCode
                if (!String.IsNullOrEmpty(p.State) && ValidatePracticeChoice_IsValidCanada_State(p.State))// Canada State
                {
                    if (!IsValidCanadaZipCode(p.Zip_Code))
                    {
                        bError = true;
                        s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - Invalid Zip Code field for Canada", DatabaseName, p.PatientID, OrgID);
                    }
                }
                // This check is separate from the country checks. An empty zip code with a USA or
                // Canada state therefore logs two errors: the country-format error and this one.
                if (string.IsNullOrEmpty(p.Zip_Code))
                {
                    bError = true;
                    s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - Zip Code field can not be blank (must exist)", DatabaseName, p.PatientID, OrgID);
                }

                //Ethnicity : Valid Values:
                //                  - "7": Not Hispanic or Latino
                //                  - "H": Hispanic or Latino
                //                  - "N": Not Specified
                //Invalid Values or Missing are sent as <Blank>
                if (string.IsNullOrEmpty(p.Ethnicity) || (p.Ethnicity != "H" && p.Ethnicity != "N" && p.Ethnicity != "7"))
                {
                    p.Ethnicity = string.Empty;
                }

                //Home_Phone
                bool bAtLeastOnePhone = false;
                if (!string.IsNullOrEmpty(p.Home_Phone))
                {
                    // convert the format: replace "(" with "" and ")" with "-"
                    if (p.Home_Phone.Contains(")"))
                    {
                        p.Home_Phone = p.Home_Phone.Replace("(", "");
                        p.Home_Phone = p.Home_Phone.Replace(")", "-");
                    }
                    else
                    {
                        p.Home_Phone = "999-" + p.Home_Phone;
                    }
                    bAtLeastOnePhone = true;
                }
                // The work and cell numbers follow the same rewrite rule as the home number. Any
                // one of the three is enough to satisfy the phone requirement.
                if (!string.IsNullOrEmpty(p.Work_Phone))
                {
                    if (p.Work_Phone.Contains(")"))
                    {
                        p.Work_Phone = p.Work_Phone.Replace("(", "");
                        p.Work_Phone = p.Work_Phone.Replace(")", "-");
                    }
                    else
                    {
                        p.Work_Phone = "999-" + p.Work_Phone;
                    }
                    bAtLeastOnePhone = true;
                }
                if (!string.IsNullOrEmpty(p.Cell_Phone))
                {
                    if (p.Cell_Phone.Contains(")"))
                    {
                        p.Cell_Phone = p.Cell_Phone.Replace("(", "");
                        p.Cell_Phone = p.Cell_Phone.Replace(")", "-");
                    }
                    else
                    {
                        p.Cell_Phone = "999-" + p.Cell_Phone;
                    }
                    bAtLeastOnePhone = true;
                }
                // Only presence is checked here. The rewritten phone numbers are not checked for
                // format afterwards.
                if (!bAtLeastOnePhone)
                {
                    bError = true;
                    s_PracticeChoiceValidation_Logger.Error("DB:[{0}] Org:[{2}] Patient Chart [{1}] - Doesn't have at least one phone number specified", DatabaseName, p.PatientID, OrgID);
                }

                // The MailAddress constructor throws on malformed input. The instance it creates
                // is discarded, so only whether it throws matters, and a rejected email is blanked
                // without failing validation.
                if (!String.IsNullOrEmpty(p.Email))
                {
                    try
                    {
                        // validate Email address - an invalid address is not sent
                        System.Net.Mail.MailAddress eAddress = new System.Net.Mail.MailAddress(p.Email);
                    }
                    catch (Exception)
                    {
                        p.Email = string.Empty;
                    }
                }

            }
            catch (Exception x)
            {
                s_PracticeChoiceValidation_Logger.Error("IMPORTANT: Exception thrown * this should not happen * during Validation of Practice Choice Patient an unexpected Error was thrown for DB:[{0}] Org:[{3}] Patient Chart [{1}] - {2}", DatabaseName, p.PatientID, x.Message, OrgID);
                throw x;
            }
            // Sets the static MainForm.s_bShowPracticeChoice_ValidationErrorLog flag, then throws.
            // The message starts with "Failed to validate", and CreatePatientMessage's catch
            // matches that prefix to pass the exception through unchanged.
            if (bError == true)
            {
                MainForm.s_bShowPracticeChoice_ValidationErrorLog = true;
                throw new Exception(string.Format("Failed to validate Patient Record for Practice Choice: DB:[{0}] Org:[{2}] Patient Chart [{1}]", DatabaseName, p.PatientID, OrgID), new Exception("Choice Validation Failed"));
            }
        }

        /// <summary>
        /// Loads the patient identified by Trigger.CharID and Trigger.CaseID, then builds MSH, EVN,
        /// PID and PV1, an optional GT1, up to three insurance segments and, for A40, an MRG.
        /// Returns null for PracticeChoice patients that are inactive or whose type starts with
        /// "g", so callers must handle null. A validation failure is rethrown as it is. Any other
        /// failure sets Trigger.ErrorMsg and becomes an HL7DBException.
        /// </summary>
        public CMessage CreatePatientMessage(CTrigger Trigger, CConnectionInfo Con)
        {
            bool bPracticeChoice_Debug = false;
            try
            {
                // The registry flag is read on every call, so turning debug logging on takes
                // effect with the next patient message without a restart.
                bPracticeChoice_Debug = Yaulw.Registry.RegKey.GetKey<bool>("CommMgr", "Choice_Debug", false);
                if (bPracticeChoice_Debug)
                    CreatePracticeChoiceDebugLogger();
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient Message Started");
                BelriBex.Common.DataSets.Patient p_Dataset = new BelriBex.Common.DataSets.Patient();
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 1");

                // The data layer is a shared singleton. Its target type and mapping flag are set
                // before each query so that they match this connection rather than whichever
                // connection used it last.
                DLMain.GetDB().ConnectionType = Con.TargetSystemType;
                DLMain.GetDB().EnableMapping = Con.EnableMapping;
                ((IPatientDemographics)DLMain.GetDB()).GetPatient(Trigger.CharID, Trigger.CaseID, p_Dataset);

                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 2");
                // Event logging for PracticeChoice is left to the separate debug and validation
                // logs, so the general event log entry is skipped for that target.
                if (LogEvents && (Con.TargetSystemType != eTargetSystem.PracticeChoice))
                    BelriBexLogging.WriteEventLogFile("Creating Patient Message for: " + Trigger.CharID + " and caseID: " + Trigger.CaseID);

                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 3");
                // Only the first patient row is used. If the lookup returned no rows, this
                // indexing throws, and the catch below reports it as "Failed to find Patient".
                PatientTblRow p = (PatientTblRow)p_Dataset.PatientTbl.Rows[0];
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 4");
                if (Con.TargetSystemType == eTargetSystem.PracticeChoice)
                {
                    // Applies only to PracticeChoice. Other targets receive inactive patients as
                    // usual.
                    if (p.Inactive == 1)            //do not send Inactive Patients (ex: merged)
                    {
                        if (LogEvents)
                            BelriBexLogging.WriteEventLogFile("Practice Choice is ingoring the creating Patient Message for: " + Trigger.CharID + " and caseID: " + Trigger.CaseID + " - Patient is marked Inactive");
                        return null;
                    }
                }
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 5");
                if (Con.TargetSystemType == eTargetSystem.PracticeChoice)
                {
                    // Matches any patient type that starts with "g" in either case, for example
                    // "G" or "Guarantor". Because of ToLower, a null PatientType throws here, and
                    // the catch below reports that as a lookup failure.
                    if (p.PatientType.ToLower().StartsWith("g"))    //do not send Guarantors
                    {
                        if (LogEvents)
                            BelriBexLogging.WriteEventLogFile("Practice Choice is ingoring the creating Patient Message for: " + Trigger.CharID + " and caseID: " + Trigger.CaseID + " - Patient is marked Guarantor");
                        return null;
                    }
                }

                //GuarantorTblRow
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 6");
                GuarantorTblRow g = null;
                // A patient without a guarantor row simply gets no GT1 segment.
                if (p_Dataset.GuarantorTbl.Rows.Count != 0)
                    g = (GuarantorTblRow)p_Dataset.GuarantorTbl.Rows[0];
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 7");
                // Practice Choice - Check for errors and log them
                if (Con.TargetSystemType == eTargetSystem.PracticeChoice)
                {
                    // Validation runs before MSH is built, so a failed patient uses up no sequence
                    // number. It also rewrites the row (sex, race, ethnicity, phones, email)
                    // before PID reads it.
                    PracticeChoice_PatientValidation(p, (Con.DBType == DatabaseProvider.Quadero), Con.Database, Con.PracticeID);
                }
                // The order is fixed: MSH first, because CreateMSH also consumes the sequence
                // number, then EVN, PID and PV1. PV1 can itself contain an STF segment ahead of
                // the PV1.
                StringBuilder message = new StringBuilder();
                message.Append(CreateMSH(Trigger, Con));
                message.Append(CreateEVN(Trigger, Con));
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 8");
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 9");
                message.Append(CreatePID(p, Con));
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 9.5");
                message.Append(CreatePV1(p, Con));
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 10");
                // GT1 is added only when the dataset contains a guarantor row.
                if (g != null)
                { message.Append(CreateGT1(g)); }
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 11");
                // Each insurance level is emitted when its insurance code on the patient row is
                // non-empty. All three levels produce IN1 segments, with set IDs 1, 2 and 3. The
                // "IN2" and "IN3" wording appears only in the log text.
                if (p.Primary_Insurance != "")
                {
                    if (LogEvents)
                        BelriBexLogging.WriteEventLogFile("Creating IN1 Segment: ");
                    message.Append(CreateIN1(p.InsuranceTblRowByInsuranceTblPatientTbl, 1, Con.TargetSystemType, p));
                }
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 12");
                if (p.Secondary_Insurance != "")
                {
                    if (LogEvents)
                        BelriBexLogging.WriteEventLogFile("Creating IN2 Segment: ");
                    message.Append(CreateIN1(p.InsuranceTblRowByInsuranceTblPatientTbl1, 2, Con.TargetSystemType, p));
                }
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 13");
                if (p.Tertiary_Insurance != "")
                {
                    if (LogEvents)
                        BelriBexLogging.WriteEventLogFile("Creating IN3 Segment: ");
                    message.Append(CreateIN1(p.InsuranceTblRowByInsuranceTblPatientTbl2, 3, Con.TargetSystemType, p));
                }
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 14");
                // The MRG segment, which carries the old identifier, is added only for A40 merge
                // events.
                if (Trigger.EventType == eHL7EventType.A40)
                { message.Append(CreateMRG(Trigger)); }
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 15");
                // The segment strings have already been copied into the StringBuilder, so
                // disposing the dataset here does not affect the message text.
                p_Dataset.Dispose();
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 16");
                // Unlike appointment messages, no MESSAGETERMINATOR is appended, so a patient
                // message ends with the carriage return of its last segment.
                CMessage msg = new CMessage();
                msg.Connection = Con.ConnectionName;
                msg.MessageData = message.ToString();
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 17");
                if (LogMessageData)
                    BelriBexLogging.WriteMessageLogFile(msg.MessageData + Environment.NewLine);
                msg.TriggerID = Trigger.ID;
                if (bPracticeChoice_Debug)
                    s_PracticeChoiceDebug_Logger.Info("Create Patient 18");
                return msg;
            }
            catch (Exception x)
            {
                // A validation failure is recognised by its message prefix and rethrown without
                // changing Trigger.ErrorMsg. Renaming that message in
                // PracticeChoice_PatientValidation would route validation failures into the branch
                // below.
                if (x.Message.StartsWith("Failed to validate"))
                {
                    throw x;
                }
                else
                {
                    BelriBexLogging.WriteErrorLogFile("Error creating Patient Message for " + Trigger.CharID + ".  Error=" + x.Message);
                    Trigger.ErrorMsg = "Error creating Patient Message for " + Trigger.CharID + ".  Error= " + x.Message + ". Inner Exception: " + (x.InnerException != null ? x.InnerException.ToString() : string.Empty);
                    // Every other failure, including a missing patient row or a segment builder
                    // error, is reported as HL7DBException. The full original message and the
                    // inner exception are kept in Trigger.ErrorMsg.
                    throw new HL7DBException("Failed to find Patient: " + Trigger.CharID);
                }
            }
        }
        /// <summary>
        /// MergeSequence chooses which of seven MRG fields receives Trigger.MergeReference. Every
        /// case writes the same eight separators, so the field count stays constant. For example,
        /// Seq3 yields "MRG|||ref|||||". A value that matches no case produces a bare "MRG"
        /// followed by the terminator.
        /// </summary>
        private string CreateMRG(CTrigger Trigger)
        {
            StringBuilder segment = new StringBuilder();
            switch (Trigger.MergeSequence)
            {
                case eMergeSequence.Seq1:
                    segment.Append("MRG|" + Trigger.MergeReference + "|||||||");
                    break;
                case eMergeSequence.Seq2:
                    segment.Append("MRG||" + Trigger.MergeReference + "||||||");
                    break;
                case eMergeSequence.Seq3:
                    segment.Append("MRG|||" + Trigger.MergeReference + "|||||");
                    break;
                case eMergeSequence.Seq4:
                    segment.Append("MRG||||" + Trigger.MergeReference + "||||");
                    break;
                case eMergeSequence.Seq5:
                    segment.Append("MRG|||||" + Trigger.MergeReference + "|||");
                    break;
                case eMergeSequence.Seq6:
                    segment.Append("MRG||||||" + Trigger.MergeReference + "||");
                    break;
                case eMergeSequence.Seq7:
                    segment.Append("MRG|||||||" + Trigger.MergeReference + "|");
                    break;
            }
            segment.Append(SEGMENTTERMINATOR);
            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating A40 Segment: " + segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }

        #endregion

        #region Appointment Messages
        /// <summary>
        /// for each patient appointment record, a SIU message is created that contains
        /// information about appointment - the information contained in the appointment
        /// segments is used for resource scheduling
        /// </summary>
        /// <param name="Trigger"></param>
        /// <param name="Con"></param>
        /// <param name="RepeatID"></param>
        public CMessage CreateAppointmentMessage(CTrigger Trigger, CConnectionInfo Con, int RepeatID)
        {
            // Builds one SIU message for the appointment in Trigger.IntID, in the order MSH, SCH,
            // NTE, PID, RGS, AIP and then the line feed. Returns null when there is no appointment
            // row, when the appointment has no chart number, when the lookup reports that nothing
            // was found, or when the first instance has already started. Every null return happens
            // before CreateMSH, so skipped appointments consume no sequence number.
            Appointment ds = new Appointment();

            DLMain.GetDB().ConnectionType = Con.TargetSystemType;
            DLMain.GetDB().EnableMapping = Con.EnableMapping;

            // The lookup's result flag is kept and tested later. The code checks the dataset's row
            // count first and checks the flag only after the chart-number test.
            bool bAppointmentFound = ((IScheduling)DLMain.GetDB()).GetSingleAppointment(Trigger.IntID, ds);

            if (ds._Appointment.Rows.Count > 0)
            {
                Appointment.AppointmentRow prov = (Appointment.AppointmentRow)ds._Appointment.Rows[0];

                // Does the Appointment have a Patient?
                if (prov.Chart_Number == "")
                {
                    if (LogMessageData)
                    {
                        BelriBexLogging.WriteEventLogFile("Processed an appointment without a patient. ApptId:" + prov.AppointmentID + " No message was sent, this was probably a new patient or a schedule for office personnel.");
                    }
                    return null;
                }
                
                Appointment.InstanceTblRow AptInstance;
                if (LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Creating Appointment Message for: " + Trigger.CharID +
                                                            " and intID: " + Trigger.IntID + " and type: " + Trigger.HL7MsgType.ToString() +
                                                            " and event: " + Trigger.EventType.ToString());
                }

                if (!bAppointmentFound)
                {
                    return null;
                }

                DateTime repeatApptDate;
                // Only the first instance row is used. Its Start_Date is combined with the
                // appointment's Time to produce the instance's start.
                AptInstance = (Appointment.InstanceTblRow)ds.InstanceTbl.Rows[0];
                repeatApptDate = Utils.CreateDtFromStrings(AptInstance.Start_Date, prov.Time);

                // Instances whose start (Start_Date and Time combined) has passed are never sent;
                // an appointment later today is.
                if (repeatApptDate <= DateTime.Now)
                {
                    return null;
                }

                CMessage newMessage = new CMessage();
                StringBuilder message = new StringBuilder();
                message.Append(CreateMSH(Trigger, Con));
                // A positive RepeatID switches SCH-1 to the repeat identifier form.
                // CreateTemplateMessages relies on this by passing its template ID.
                message.Append(CreateSCH(Trigger, Con, prov, AptInstance.Start_Date, RepeatID));
                // NTE carries the appointment comment, its separator characters escaped.
                message.Append(CreateNTE(prov.Comment));

                // Output Patient Information in the PID Segment
                BelriBex.Common.DataSets.Patient ds2 = new BelriBex.Common.DataSets.Patient();
                if (prov.Chart_Number != "")
                {
                    DLMain.GetDB().ConnectionType = Con.TargetSystemType;
                    DLMain.GetDB().EnableMapping = Con.EnableMapping;

                    // Given there will only be one match we will use Patient ID -> returns recent instance and case data
                    ((IPatientDemographics)DLMain.GetDB()).GetPatient(prov.Chart_Number, -1, ds2);
                    PatientTblRow prow = (PatientTblRow)ds2.PatientTbl.Rows[0];

                    message.Append(CreatePID(prow, Con));
                }
                else
                {
                    BelriBexLogging.WriteEventLogFile("Warning: trigger: " + newMessage.TriggerID + " with appointmentID: " + prov.AppointmentID +
                                " has no patient associated with it.  " +
                                "the appointment will not be sent to the emr until a patient is associated with it.");
                }
                // RGS and AIP both take their action code from Trigger.EventType through
                // GetActionCode, so the two segments always agree with each other.
                message.Append(CreateRGS(Trigger.EventType));

                message.Append(CreateAIP(prov, Trigger.EventType, AptInstance.Start_Date));

                // The line feed marks the end of the whole message, after the carriage return of
                // the AIP segment.
                message.Append(MESSAGETERMINATOR);

                newMessage.Connection = Con.ConnectionName;
                newMessage.MessageData = message.ToString();
                if (LogMessageData)
                {
                    BelriBexLogging.WriteMessageLogFile(newMessage.MessageData + Environment.NewLine);
                }
                newMessage.TriggerID = Trigger.ID;
              
                return newMessage;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Every patient appointment record will potentially have one or more repeated appointments
        /// associated with it.  This method should handle creating the exact number of messages
        /// required to inform the EMR system about the instances of a particular patient 
        /// appointment.
        /// </summary>
        /// <param name="Trigger"></param>
        /// <param name="Con"></param>
        /// <param name="HL7Messages"></param>
        /// <param name="LastInstanceDate"></param>
        /// <returns></returns>
        public int CreateRepeatApptS12Messages(CTrigger Trigger, CConnectionInfo Con,
                                                ArrayList HL7Messages, ref DateTime LastInstanceDate)
        {
            // Works out the date window for repeat instances and delegates to
            // CreateRepeatApptMessages. The start is the day after LastProcessedDt but never
            // earlier than now, and the end is now plus Con.AppointmentWindow days. For example,
            // with LastProcessedDt three days ago and a window of 30, the range runs from now to
            // 30 days ahead.
            int cnt = 0;

            if (Trigger.LastProcessedDt == DateTime.MinValue)
            {
                // An unset LastProcessedDt is written back to the trigger as yesterday, so the
                // start of the window becomes today and the trigger keeps the value after this
                // call.
                Trigger.LastProcessedDt = DateTime.Now.AddDays(-1);
            }

            //move dates ahead 1 more day if needed
            DateTime start = Trigger.LastProcessedDt.AddDays(1);
            if (start < DateTime.Now)
                start = DateTime.Now;

            DateTime end = DateTime.Now.AddDays(Con.AppointmentWindow);
            //don't bother running the repeat calc if we are already done.
            if (end <= start)
            {
                return 0;
            }

            CRepeatInfo ri = new CRepeatInfo(start, end);
            cnt = CreateRepeatApptMessages(Trigger, Con, HL7Messages, ref LastInstanceDate, ri);

            return cnt;
        }
        /// <summary>
        /// used by repeating step messages and for the daily update of
        /// lab information from outside entities.
        /// </summary>
        /// <param name="Trigger"></param>
        /// <param name="Con"></param>
        /// <param name="HL7Messages"></param>
        /// <param name="LastInstanceDate"></param>
        public void CreateRepeatApptStepMessages(CTrigger Trigger, CConnectionInfo Con,
                                                ArrayList HL7Messages, ref DateTime LastInstanceDate)
        {
            // Uses the end of LastProcessedDt's date, at 23:59:59, as the end of the range, and
            // now as its start. For example, if LastProcessedDt is any time today, the range runs
            // from now until tonight at 23:59:59. The count returned by CreateRepeatApptMessages
            // is not passed on.
            DateTime today = DateTime.Now;

            int start_year = Trigger.LastProcessedDt.Year, start_month = Trigger.LastProcessedDt.Month,
                start_day = Trigger.LastProcessedDt.Day, hour = 23, minute = 59, second = 59;

            DateTime LastProcessedDate = new DateTime(start_year, start_month, start_day, hour, minute, second);

            // A date that has already ended stops the method. The second condition exempts the
            // end-of-day value built from DateTime.MinValue, which is year 1, so an unset
            // LastProcessedDt is not treated as finished.
            if (LastProcessedDate <= today
                && LastProcessedDate != new DateTime(1, 1, 1, hour, minute, second))
            {
                return; // there is nothing to do here, the process is over, all messages have been sent
            }

            CRepeatInfo ri = new CRepeatInfo(today, LastProcessedDate);
            CreateRepeatApptMessages(Trigger, Con, HL7Messages, ref LastInstanceDate, ri);
        }
        /// <summary>
        /// creates one message for each instance of a repeating appointment
        /// within the given date range
        /// </summary>
        /// <param name="Trigger"></param>
        /// <param name="Con"></param>
        /// <param name="HL7Messages"></param>
        /// <param name="LastInstanceDate"></param>
        /// <param name="ri"></param>
        /// <returns></returns>
        public int CreateRepeatApptMessages(CTrigger Trigger, CConnectionInfo Con,
                                            ArrayList HL7Messages, ref DateTime LastInstanceDate, CRepeatInfo ri)
        {
            // Builds one SIU message per repeat instance that the data layer returns for the range
            // in ri, appends each message to HL7Messages, and returns the number added. When the
            // query finds no appointment, the trigger's status is set to EndRepeat, so repeat
            // processing for it stops.
            int cnt = 0,
                hour = 0, minute = 0;

            Appointment ds = new Appointment();
            bool hasApptRows = ((IScheduling)DLMain.GetDB()).GetRepeatingAppointment(Trigger.IntID, ri, ds);

            //need for message logging
            if (LogMessageData)
            {
                BelriBexLogging.WriteMessageLogFile("Processing patient appointments for date range: " + ri.Start.ToString() + " thru: " + ri.End.ToString() + Environment.NewLine);
            }

            if (!hasApptRows)
            {
                // The data layer is set up for this connection before the trigger status is
                // written, because the shared instance may hold another connection's settings.
                DLMain.GetDB().ConnectionType = Con.TargetSystemType;
                DLMain.GetDB().EnableMapping = Con.EnableMapping;
                ((IHL7Tables)DLMain.GetDB()).SetTriggerStatus(Trigger.ID, eTriggerStatus.EndRepeat);

                return 0;
            }

            Appointment.AppointmentRow AptRow = (Appointment.AppointmentRow)ds._Appointment.Rows[0];
            // An appointment row with no instance rows produces nothing. Unlike the no-rows case
            // above, the trigger status is left unchanged.
            if (ds.InstanceTbl.Rows.Count == 0)
            {
                return 0;
            }

            // NTE, PID and RGS are built once and shared by every instance. MSH, SCH and AIP
            // differ: each instance has its own control ID and carries its date.
            string tmpNte = CreateNTE(AptRow.Comment);
            string Pid = "";
            string tmpRgs = CreateRGS(Trigger.EventType);

            // PID is built once, from the first patient row for the chart. When the chart number
            // is empty, every instance message is sent without a PID segment.
            if (AptRow.Chart_Number != "")
            {
                BelriBex.Common.DataSets.Patient ds2 = new BelriBex.Common.DataSets.Patient();

                DLMain.GetDB().ConnectionType = Con.TargetSystemType;
                DLMain.GetDB().EnableMapping = Con.EnableMapping;

                // Given there will only be one match we will use Patient ID -> returns recent instance and case data
                ((IPatientDemographics)DLMain.GetDB()).GetPatient(AptRow.Chart_Number, -1, ds2);
                PatientTblRow prow = (PatientTblRow)ds2.PatientTbl.Rows[0];
                Pid = CreatePID(prow, Con);
            }

            //get the time associated with the appointment being repeated
            try
            {
                // Time is read as HHMM, so "0930" gives an hour of 9 and a minute of 30. If the
                // minute part fails to parse, the hour already parsed is kept and the minute stays
                // 0. If the text is too short or not a number, the time stays 00:00.
                hour = int.Parse(AptRow.Time.Substring(0, 2));
                minute = int.Parse(AptRow.Time.Substring(2, 2));
            }
            catch (Exception)
            {
                //maybe its not a time, like with specialty patients
            }
            TimeSpan apptTime = new TimeSpan(hour, minute, 0);

            foreach (Appointment.InstanceTblRow row in ds.InstanceTbl.Rows)
            {
                CMessage HL7Message = new CMessage();
                StringBuilder message = new StringBuilder();
                // DateTime.Parse throws on a Start_Date it cannot read. Nothing here catches that,
                // so the exception reaches the caller, and messages already added to HL7Messages
                // stay in the list.
                HL7Message.AptRepeatDate = DateTime.Parse(row.Start_Date);
                HL7Message.Connection = Con.ConnectionName;
                HL7Message.ErrorMsg = "";
                HL7Message.TriggerID = Trigger.ID;

                // Each instance calls CreateMSH, so each consumes its own sequence number and gets
                // its own control ID.
                message.Append(CreateMSH(Trigger, Con));
                // RepeatID 0 selects the appointment-ID form of SCH-1, so every instance shares
                // the same placer ID. The instances differ only in the dates written into SCH and
                // AIP.
                message.Append(CreateSCH(Trigger, Con, AptRow, row.Start_Date, 0));
                message.Append(tmpNte);
                message.Append(Pid);
                message.Append(tmpRgs);
                message.Append(CreateAIP(AptRow, Trigger.EventType, row.Start_Date));
                message.Append(MESSAGETERMINATOR);

                HL7Message.MessageData = message.ToString();
                // LastInstanceDate ends up as the last row processed, with the appointment time
                // added to its date. For example, with a time of "0930" it is that instance's date
                // at 09:30. The rows are used in the order the data layer returns them.
                LastInstanceDate = HL7Message.AptRepeatDate.AddHours(apptTime.Hours).AddMinutes(apptTime.Minutes);
                cnt++;
                HL7Messages.Add(HL7Message);
                if (LogMessageData)
                {
                    BelriBexLogging.WriteMessageLogFile("Adding repeat appointment: " + HL7Message.MessageData + Environment.NewLine);
                }
            }

            return cnt;
        }
        private string CreateSCH(CTrigger Trigger, CConnectionInfo Con,
                                    Appointment.AppointmentRow AptRow, string InstanceDate, int RepeatID)
        {
            // The appointment timestamp comes from the instance date given as a parameter, not
            // from the appointment row, so each repeat instance carries its own date.
            StringBuilder segment = new StringBuilder();

            DateTime dTime = Utils.CreateDtFromStrings(InstanceDate, AptRow.Time);

            segment.Append("SCH" + FLDSEP);
            // A positive RepeatID produces an ID made of RepeatID, the instance date stamp and
            // "R", for example "12" followed by the stamp and "R". Otherwise the ID is
            // AppointmentID followed by "A".
            if (RepeatID > 0)
            {
                segment.Append(RepeatID + Utils.HL7DateStamp(dTime) + "R" + FLDSEP);
            }
            else
            {
                segment.Append(AptRow.AppointmentID + "A" + FLDSEP);
            }

            // Filler Appointment ID
            segment.Append("" + FLDSEP);
            // Occurrence Number
            segment.Append("" + FLDSEP);
            // Placer Group Number
            segment.Append("" + FLDSEP);
            // Schedule ID
            segment.Append("" + FLDSEP);
            // Event Reason
            segment.Append("" + FLDSEP);

            // Appointment Reason
            segment.Append("^" + AptRow.Reason + FLDSEP);

            // Appointment Type
            segment.Append("NORMAL" + FLDSEP);

            // Appointment Dur
            segment.Append(AptRow.Duration + FLDSEP);

            // Appointment Dur Units
            segment.Append("min" + FLDSEP);

            // Appointment Timing
            segment.Append("^^^" + Utils.HL7TimeStamp(dTime) + "^^^^^" + FLDSEP);

            // Placer Contact Person
            segment.Append("" + FLDSEP);
            // Placer Contact Phone Number
            segment.Append("" + FLDSEP);
            // Placer Contact Address
            segment.Append("" + FLDSEP);
            // Placer Contact Location
            segment.Append("" + FLDSEP);

            // Filler Contact
            segment.Append(AptRow.Filler_Contact_Person + FLDSEP);
            // The filler contact values are copied from the appointment row without escaping.
            segment.Append(AptRow.Filler_Contact_Phone + FLDSEP);
            segment.Append(AptRow.Filler_Contact_Address + FLDSEP);
            segment.Append(AptRow.Filler_Contact_Location + FLDSEP);

            // Entered by Person
            segment.Append("" + FLDSEP);
            // Entered by Contact
            segment.Append("" + FLDSEP);

            // Entered by Phone
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);

            // Entered by Location
            segment.Append("" + FLDSEP);

            // Filler Status Code
            if (Con.TargetSystemType == eTargetSystem.IndianaRCM || Con.TargetSystemType == eTargetSystem.IndianaIHS2004xml)
            {
                if (Con.SendApptStatus == true)
                {
                    if (Trigger.HL7MsgType == eHL7MessageType.SIU)
                    {
                        if (Trigger.EventType == eHL7EventType.S13)
                            segment.Append("");
                        else
                            segment.Append(AptRow.Status);
                    }
                    else
                    {
                        segment.Append(AptRow.Status);
                    }
                }
                else
                {
                    segment.Append("");
                }
            }
            else
            {
                segment.Append(AptRow.Status);
            }
            segment.Append(SEGMENTTERMINATOR);

            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating SCH Segment: " + segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }
        /// <summary>
        /// Produces an NTE segment with an empty first field, the note in the second field and an
        /// empty third field. A null note becomes empty. For example, the note "a|b" is written as
        /// "a\F\b", so the pipe cannot break the segment apart.
        /// </summary>
        private string CreateNTE(string Note)
        {
            StringBuilder segment = new StringBuilder();

            segment.Append("NTE" + FLDSEP);
            segment.Append("" + FLDSEP);
            // HL7 escape sequences, the escape character first.
            Note = (Note ?? "").Replace(ESCAPE, "\\E\\").Replace(FLDSEP, "\\F\\").Replace(COMPSEP, "\\S\\")
                .Replace(REPETITIONSEP, "\\R\\").Replace(SUBCOMPSEP, "\\T\\");
            segment.Append(Note + FLDSEP);
            segment.Append("");
            segment.Append(SEGMENTTERMINATOR);

            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating NTE Segment: " + segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }
        /// <summary>
        /// RGS always uses set ID 1 and the action code for the event, so each message carries only
        /// one resource group.
        /// </summary>
        private string CreateRGS(eHL7EventType EvType)
        {
            StringBuilder segment = new StringBuilder();
            segment.Append("RGS" + FLDSEP);
            segment.Append("1" + FLDSEP);

            string ActionCode = GetActionCode(EvType);

            segment.Append(ActionCode + FLDSEP);
            segment.Append("");
            segment.Append(SEGMENTTERMINATOR);

            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating RSG Segment: " + segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }
        /// <summary>
        /// Builds the AIP segment from the appointment's resource with the same instance date and
        /// time as SCH, so the resource's start and the appointment's timing agree.
        /// </summary>
        private string CreateAIP(Appointment.AppointmentRow AptRow, eHL7EventType EvType, string InstanceDate)
        {
            DateTime dTime = Utils.CreateDtFromStrings(InstanceDate, AptRow.Time);

            StringBuilder segment = new StringBuilder();
            segment.Append("AIP" + FLDSEP);
            // Segment Set Id
            segment.Append("1" + FLDSEP);
            string ActionCode = GetActionCode(EvType);
            segment.Append(ActionCode + FLDSEP);

            // Resource ID
            segment.Append(
                (AptRow.Resource_Code.TrimEnd(trimChars))+ COMPSEP
                + AptRow.Resource_Last_Name + COMPSEP
                + AptRow.Resource_First_Name + COMPSEP
                + AptRow.Resource_Middle_Name + COMPSEP + COMPSEP
                + AptRow.Resource_Credentials + FLDSEP);

            // Resource Type
            segment.Append("" + FLDSEP);
            // Resource Group
            segment.Append("" + FLDSEP);

            // Start Date/Time
            segment.Append(Utils.HL7TimeStamp(dTime) + FLDSEP);
            // Start Date/Time Offset
            segment.Append("" + FLDSEP);
            // Start Date/Time Offset Units
            segment.Append("" + FLDSEP);

            // Duration
            segment.Append(AptRow.Duration + FLDSEP);
            // Duration units
            segment.Append("min" + FLDSEP);
            // Allow Substitution Code
            segment.Append("" + FLDSEP);
            // Filler Status Codes
            segment.Append("");
            segment.Append(SEGMENTTERMINATOR);

            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating AIP Segment: " + segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }

        /// <summary>
        /// this enumerates various codes as sent in the RGS and AIP segments based 
        /// on the type of appointment; anything not listed results
        /// in the generic "add" command
        /// </summary>
        /// <param name="EvType"></param>
        /// <returns></returns>
        private string GetActionCode(eHL7EventType EvType)
        {
            string ActionCode = "A";
            switch (EvType)
            {
                // Resource Action Code        0206
                case eHL7EventType.S12:
                    ActionCode = "A";
                    break;
                case eHL7EventType.S13:
                    ActionCode = "U";
                    break;
                case eHL7EventType.S14:
                    ActionCode = "U";
                    break;
                case eHL7EventType.S15:
                    ActionCode = "D";
                    break;
                case eHL7EventType.S17:
                    ActionCode = "D";
                    break;
            }
            return ActionCode;
        }

        #endregion

        #region Create HL7 Messages        

        #region MSH
        /// <summary>
        /// Builds the MSH header and consumes one sequence number from the connection. Several
        /// header fields depend on the target system. The Indiana S13 rewrite temporarily changes
        /// Trigger.EventType and then restores it before returning.
        /// </summary>
        private string CreateMSH(CTrigger Trigger, CConnectionInfo Con)
        {
            StringBuilder MSH = new StringBuilder();
            MSH.Append("MSH" + FLDSEP);

            // ^~\& encoding characters are the standard values for HL7 messaging between trading partners
            MSH.Append("^~\\&" + FLDSEP);

            // Sending Application
            if (Con.TargetSystemType == eTargetSystem.CAE)
                MSH.Append(Con.PracticeID + FLDSEP);
            else
                MSH.Append(SENDAPP + FLDSEP);

            // Sending Facility
            if (Con.TargetSystemType == eTargetSystem.Teladoc)
                MSH.Append(Con.PartnerID + FLDSEP);
            else
                MSH.Append(SENDFAC + FLDSEP);

            // Receiving Application
            if (Con.TargetSystemType == eTargetSystem.CAE)
                MSH.Append("INSTANTDX" + FLDSEP);
            else
                MSH.Append("" + FLDSEP);

            // Receiving Facility
            if (Con.TargetSystemType == eTargetSystem.PracticeChoice)
                MSH.Append(Con.PracticeID + FLDSEP);
            else
                MSH.Append(RECVFAC + FLDSEP);

            // Date/Time Of Message
            if (Con.TargetSystemType == eTargetSystem.Teladoc)
                MSH.Append(Utils.HL7TimeStamp(DateTime.Now) + FLDSEP);
            else
                MSH.Append(Utils.HL7TimeStamp(DateTime.Now) + FLDSEP);

            // Security
            MSH.Append(SECURITY + FLDSEP);

            // Message Type
            if (Con.TargetSystemType == eTargetSystem.Teladoc)
            {
                if (Trigger.EventType == eHL7EventType.A04)
                {
                    MSH.Append(Trigger.HL7MsgType.ToString().ToUpper() + COMPSEP
                            + eHL7EventType.A08.ToString().ToUpper() + FLDSEP);
                }
                else if (Trigger.EventType == eHL7EventType.A08)
                {
                    MSH.Append(Trigger.HL7MsgType.ToString().ToUpper() + COMPSEP
                            + eHL7EventType.A08.ToString().ToUpper() + FLDSEP);
                }
            }
            else if (Con.TargetSystemType == eTargetSystem.IndianaRCM || Con.TargetSystemType == eTargetSystem.IndianaIHS2004xml)
            {
                if (Trigger.HL7MsgType == eHL7MessageType.SIU)
                {
                    // For Indiana targets, S13 is written as S14 by temporarily changing the
                    // trigger. The value is restored right away because SCH and GetActionCode read
                    // Trigger.EventType later while the same message is being built.
                    if (Trigger.EventType == eHL7EventType.S13)
                    {
                        // S13 is sent as S14
                        Trigger.EventType = eHL7EventType.S14;
                        MSH.Append(Trigger.HL7MsgType.ToString().ToUpper() + COMPSEP
                                 + Trigger.EventType.ToString().ToUpper() + FLDSEP);
                        Trigger.EventType = eHL7EventType.S13;
                    }
                    else
                        MSH.Append(Trigger.HL7MsgType.ToString().ToUpper() + COMPSEP
                                 + Trigger.EventType.ToString().ToUpper() + FLDSEP);
                }
                else
                {
                    MSH.Append(Trigger.HL7MsgType.ToString().ToUpper() + COMPSEP
                             + Trigger.EventType.ToString().ToUpper() + FLDSEP);
                }
            }
            else
            {
                MSH.Append(Trigger.HL7MsgType.ToString().ToUpper() + COMPSEP
                            + Trigger.EventType.ToString().ToUpper() + FLDSEP);
            }
            // "D8" left-pads with zeros to eight digits, for example 42 becomes "00000042". The
            // same value is written again after the version field.
            MSH.Append(Con.Sequence.ToString("D8") + FLDSEP);      // Message Control ID
            MSH.Append(PROCESSINGID + FLDSEP);
            MSH.Append(HL7VERSION + FLDSEP);

            MSH.Append(Con.Sequence.ToString("D8") + FLDSEP);

            // Non-Teladoc targets receive six more empty trailing fields. Teladoc headers end at
            // the repeated sequence field.
            if (Con.TargetSystemType != eTargetSystem.Teladoc)
            {
                MSH.Append("" + FLDSEP);                        // Continuation Pointer
                MSH.Append("" + FLDSEP);                        // Accept Ack Type
                MSH.Append("" + FLDSEP);                        // App Ack Type
                MSH.Append("" + FLDSEP);                        // Country Code
                MSH.Append("" + FLDSEP);                        // Character Set
                MSH.Append("" + FLDSEP);                        // Principal Language
                MSH.Append("");
            }
            MSH.Append(SEGMENTTERMINATOR);
            // Each MSH uses up one sequence number from the connection. The D8 format pads it to
            // eight digits, so 42 becomes "00000042".
            Con.Sequence++;

            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating MSH Segment: " + MSH.ToString() + Environment.NewLine);
            }
            return MSH.ToString();
        }
        #endregion

        #region EVN
        /// <summary>
        /// EVN-1 repeats the event code. Teladoc gets A08 for both A04 and A08, which matches its
        /// MSH. The event time is now, and "01" is written as the event reason code.
        /// </summary>
        private string CreateEVN(CTrigger Trigger, CConnectionInfo Con)
        {
            StringBuilder segment = new StringBuilder();
            segment.Append("EVN" + FLDSEP);

            if (Con.TargetSystemType == eTargetSystem.Teladoc)
            {
                if (Trigger.EventType == eHL7EventType.A04)
                    segment.Append(eHL7EventType.A08.ToString().ToUpper() + FLDSEP);
                else if (Trigger.EventType == eHL7EventType.A08)
                    segment.Append(eHL7EventType.A08.ToString().ToUpper() + FLDSEP);

                segment.Append(Utils.HL7TimeStamp(DateTime.Now) + FLDSEP);
            }
            else
            {
                segment.Append(Trigger.EventType.ToString().ToUpper() + FLDSEP);
                segment.Append(Utils.HL7TimeStamp(DateTime.Now) + FLDSEP);
            }
            segment.Append("" + FLDSEP);            // Date/Time Planned Event
            segment.Append("01" + FLDSEP);          // Event Reason Code
            segment.Append("" + FLDSEP);            // Operator ID
            segment.Append("");                     // Event Occurred
            segment.Append(SEGMENTTERMINATOR);

            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating EVN Segment: " + segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }
        #endregion

        #region PID - Patient Demographics
        /// <summary>
        /// Writes the PID segment from the patient row. Null fields are replaced with empty strings
        /// on the row itself, so later segments see the same values. An empty sex becomes "U". Some
        /// fields depend on the database provider and on the target system. Teladoc output stops
        /// after the Social Security field.
        /// </summary>
        private string CreatePID(PatientTblRow p, CConnectionInfo Con)
        {
            StringBuilder segment = new StringBuilder();
            segment.Append("PID" + FLDSEP);
            segment.Append("1" + FLDSEP);

            // These assignments change the caller's row, so the defaults stay in place after this
            // method returns.
            if (String.IsNullOrEmpty(p.PatientID)) { p.PatientID = string.Empty; }
            if (String.IsNullOrEmpty(p.Patient_Code)) { p.Patient_Code = string.Empty; }

            if (String.IsNullOrEmpty(p.Last_Name)) { p.Last_Name = string.Empty; }
            if (String.IsNullOrEmpty(p.First_Name)) { p.First_Name = string.Empty; }
            if (String.IsNullOrEmpty(p.Middle_Initial)) { p.Middle_Initial = string.Empty; }
            if (String.IsNullOrEmpty(p.Suffix)) { p.Suffix = string.Empty; }
            if (String.IsNullOrEmpty(p.Sex)) { p.Sex = "U"; }

            if (String.IsNullOrEmpty(p.Race)) { p.Race = string.Empty; }
            if (String.IsNullOrEmpty(p.Address_1)) { p.Address_1 = string.Empty; }
            if (String.IsNullOrEmpty(p.Address_2)) { p.Address_2 = string.Empty; }
            if (String.IsNullOrEmpty(p.City)) { p.City = string.Empty; }
            if (String.IsNullOrEmpty(p.State)) { p.State = string.Empty; }
            if (String.IsNullOrEmpty(p.Zip_Code)) { p.Zip_Code = string.Empty; }

            if (String.IsNullOrEmpty(p.Home_Phone)) { p.Home_Phone = string.Empty; }
            if (String.IsNullOrEmpty(p.Cell_Phone)) { p.Cell_Phone = string.Empty; }
            if (String.IsNullOrEmpty(p.Email)) { p.Email = string.Empty; }

            if (String.IsNullOrEmpty(p.Work_Phone)) { p.Work_Phone = string.Empty; }

            if (String.IsNullOrEmpty(p.Language)) { p.Language = string.Empty; }
            if (String.IsNullOrEmpty(p.Social_Security)) { p.Social_Security = string.Empty; }
            if (String.IsNullOrEmpty(p.Ethnicity)) { p.Ethnicity = string.Empty; }

            // PID-2 is the chart number. The next two fields depend on the database provider. For
            // a provider other than Quadero or eClinicalWorks, both are sent empty.
            segment.Append(p.PatientID + FLDSEP);           //First one uses Chart#

            if (Con.DBType == DatabaseProvider.Quadero)
            {
                // For Teladoc, the chart number gets identifier components added, with a different
                // assigning code for each provider. For other targets it is sent bare.
                if (Con.TargetSystemType == eTargetSystem.Teladoc)
                    segment.Append(p.PatientID + "^^^MS^MRN" + FLDSEP);
                else
                    segment.Append(p.PatientID + FLDSEP);
                segment.Append(p.Patient_Code + FLDSEP);            //Quadero required field
            }
            else if (Con.DBType == DatabaseProvider.eClinicalWorks)
            {
                if (Con.TargetSystemType == eTargetSystem.Teladoc)
                    segment.Append(p.PatientID + "^^^LY^MRN" + FLDSEP);
                else
                    segment.Append(p.PatientID + FLDSEP);

                segment.Append(p.PatientID + FLDSEP);           //eCW required second field
            }
            else
                segment.Append(FLDSEP + FLDSEP);

            //Last^First^Middle^Suffix
            segment.Append(p.Last_Name + COMPSEP
                + p.First_Name + COMPSEP
                + p.Middle_Initial + COMPSEP
                + p.Suffix + FLDSEP);

            //Mother Maiden's Name
            segment.Append(FLDSEP);

            //Date of Birth
            if (p.Birth_Date > DateTime.MinValue)
                segment.Append(Utils.HL7DateStamp(p.Birth_Date) + FLDSEP);
            else
                segment.Append(FLDSEP);

            //Sex ex) F
            segment.Append(p.Sex + FLDSEP);

            //Patient Alias
            segment.Append(FLDSEP);

            //Race
            segment.Append(p.Race + FLDSEP);

            //Patient Address
            segment.Append(p.Address_1 + COMPSEP
                + p.Address_2 + COMPSEP
                + p.City + COMPSEP
                + p.State + COMPSEP
                + p.Zip_Code + FLDSEP);

            // County Code
            segment.Append("" + FLDSEP);

            //Phone numbers
            if (Con.TargetSystemType == eTargetSystem.IndianaIHS2004xml
                || Con.TargetSystemType == eTargetSystem.IndianaRCM
                || Con.TargetSystemType == eTargetSystem.Kipu
                || Con.TargetSystemType == eTargetSystem.PracticeChoice)
            {
                segment.Append(p.Home_Phone + COMPSEP
                    + p.Cell_Phone + COMPSEP
                    + COMPSEP
                    + p.Email + FLDSEP);
            }
            else
                segment.Append(p.Home_Phone + FLDSEP);

            //Work Phone
            segment.Append(p.Work_Phone + FLDSEP);

            //Primary Language
            segment.Append(p.Language + FLDSEP);

            string MaritalStatus = "";

            // Any exception raised while reading Marital_Status is swallowed and leaves the field
            // empty, so a bad marital status never stops the message.
            try
            {
                // A marital status value that matches no case leaves the field empty. Single is
                // sent as "O" for Quadero and "A" otherwise.
                eMaritalStatus stat = (eMaritalStatus)p.Marital_Status;
                switch (stat)
                {
                    case eMaritalStatus.Divorced:
                        MaritalStatus = "D";
                        break;
                    case eMaritalStatus.Married:
                        MaritalStatus = "M";
                        break;
                    case eMaritalStatus.Single:
                        if (Con.DBType == DatabaseProvider.Quadero)
                            MaritalStatus = "O";
                        else
                            MaritalStatus = "A";
                        break;
                    case eMaritalStatus.Separated:
                        MaritalStatus = "S";
                        break;
                    case eMaritalStatus.Widowed:
                        MaritalStatus = "W";
                        break;
                }
            }
            catch (Exception)
            {
            }

            segment.Append(MaritalStatus + FLDSEP);

            // Religion
            segment.Append("" + FLDSEP);

            // Patient Account Number
            segment.Append(p.PatientID + FLDSEP);

            // Social Security Number
            segment.Append(Utils.HL7SocialSecurityNumber(p.Social_Security) + FLDSEP);

            // Teladoc stops after the Social Security field. The other targets receive ethnicity
            // and death date, with empty fields between them.
            if (Con.TargetSystemType != eTargetSystem.Teladoc)
            {
                //Drivers License
                segment.Append("" + FLDSEP);

                // Mother Identifier
                segment.Append("" + FLDSEP);

                //Ethnicity
                segment.Append(p.Ethnicity + FLDSEP);

                segment.Append("" + FLDSEP);

                segment.Append("" + FLDSEP);

                segment.Append("" + FLDSEP);

                segment.Append("" + FLDSEP);

                segment.Append("" + FLDSEP);

                segment.Append("" + FLDSEP);

                //Death Date: an unset one (MinValue or MaxValue) is sent empty.
                if (p.Death_Date > DateTime.MinValue && p.Death_Date < DateTime.Now)
                    segment.Append(Utils.HL7DateStamp(p.Death_Date) + FLDSEP);
                else
                    segment.Append(FLDSEP);
            }

            segment.Append(SEGMENTTERMINATOR);

            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating PID Segment: " + segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }

        #endregion

        #region PV1 - Visit Information
        /// <summary>
        /// Builds PV1 as patient class "O", with attending and referring providers and a six-digit
        /// visit number. For Kipu and the Indiana targets, when a referring provider exists, an STF
        /// segment with that provider's details is placed in front of PV1, so the returned text can
        /// hold two segments.
        /// </summary>
        private string CreatePV1(PatientTblRow p, CConnectionInfo con)
        {
            StringBuilder segment = new StringBuilder();
            if (con.TargetSystemType == eTargetSystem.Kipu || con.TargetSystemType == eTargetSystem.IndianaRCM || con.TargetSystemType == eTargetSystem.IndianaIHS2004xml)
            {
                // The STF segment is written only when the patient has a referring provider. It
                // uses set ID 1, the provider ID and name, the code "RP", and then contact
                // details.
                if (p.Referring_Provider.Length > 0)
                {
                    segment.Append("STF" + FLDSEP);
                    segment.Append("1" + FLDSEP);

                    string id = p.Referring_Provider.TrimEnd(trimChars);

                    string lastName = p.ProviderTblRowByProviderPatient1.Last_Name;
                    string firstName = p.ProviderTblRowByProviderPatient1.First_Name;

                    string middle = p.ProviderTblRowByProviderPatient1.Middle_Name;

                    segment.Append(id + FLDSEP
                        + lastName + COMPSEP
                        + firstName + COMPSEP
                        + middle + COMPSEP
                        + p.ProviderTblRowByProviderPatient1.Credentials + FLDSEP);

                    segment.Append("RP" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);

                    // Spaces are removed from each phone number, for example "555 123 4567"
                    // becomes "5551234567". The four numbers are joined as home^work^cell^fax.
                    string home = p.ProviderTblRowByProviderPatient1.HomePhone.Replace(" ", string.Empty);
                    string work = p.ProviderTblRowByProviderPatient1.WorkPhone.Replace(" ", string.Empty);
                    string cell = p.ProviderTblRowByProviderPatient1.CellPhone.Replace(" ", string.Empty);
                    string fax = p.ProviderTblRowByProviderPatient1.FaxNumber.Replace(" ", string.Empty);

                    segment.Append(home + COMPSEP + work + COMPSEP + cell + COMPSEP + fax + FLDSEP);

                    string address = p.ProviderTblRowByProviderPatient1.Address1;
                    string address2 = p.ProviderTblRowByProviderPatient1.Address2;
                    string city = p.ProviderTblRowByProviderPatient1.City;
                    string state = p.ProviderTblRowByProviderPatient1.State;
                    string zip = p.ProviderTblRowByProviderPatient1.Zip;

                    segment.Append(address + COMPSEP
                        + address2 + COMPSEP
                        + city + COMPSEP
                        + state + COMPSEP
                        + zip + FLDSEP);

                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);

                    segment.Append(p.ProviderTblRowByProviderPatient1.Email + FLDSEP);

                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);
                    segment.Append("" + FLDSEP);

                    segment.Append(SEGMENTTERMINATOR);
                }

            }
            segment.Append("PV1" + FLDSEP);

            segment.Append("1" + FLDSEP);

            segment.Append("O" + FLDSEP);

            // Location / Assigned Patient Location
            if (con.TargetSystemType == eTargetSystem.Teladoc)
                segment.Append(con.PracticeID + FLDSEP);
            else
                segment.Append("" + FLDSEP);

            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);

            //ATTENDING CODE
            if (String.IsNullOrEmpty(p.Attending_Provider) || p.Attending_Provider == "")
            {
                segment.Append("" + FLDSEP);
            }
            else if (con.TargetSystemType == eTargetSystem.Teladoc)
            {
                string id = p.Attending_Provider.TrimEnd(trimChars);
                string lastName = p.ProviderTblRowByProviderPatient.Last_Name;
                string firstName = p.ProviderTblRowByProviderPatient.First_Name;
                string middle = p.ProviderTblRowByProviderPatient.Middle_Name;
                string suf = "";
                string title = p.ProviderTblRowByProviderPatient.Credentials;
                segment.Append(id + COMPSEP
                    + lastName + COMPSEP
                    + firstName + COMPSEP
                    + middle + COMPSEP
                    + suf + COMPSEP
                    + title + "^^^^ExternalID" + FLDSEP);
            }

            else
            {
                try
                {
                    string id = p.Attending_Provider.TrimEnd(trimChars);
                    string lastName = p.ProviderTblRowByProviderPatient.Last_Name;
                    string firstName = p.ProviderTblRowByProviderPatient.First_Name;
                    string middle = p.ProviderTblRowByProviderPatient.Middle_Name;
                    string suf = "";
                    string title = p.ProviderTblRowByProviderPatient.Credentials;
                    segment.Append(id + COMPSEP
                        + lastName + COMPSEP
                        + firstName + COMPSEP
                        + middle + COMPSEP
                        + suf + COMPSEP
                        + title + FLDSEP);
                }
                catch (Exception)
                {
                    segment.Append("^^^^^" + FLDSEP);
                }
            }

            //REFERRING CODE
            if (String.IsNullOrEmpty(p.Referring_Provider) || p.Referring_Provider == "")
            {
                segment.Append("" + FLDSEP);
            }
            else if (con.TargetSystemType == eTargetSystem.Teladoc)
            {
                string id = p.Referring_Provider.TrimEnd(trimChars);
                string lastName = p.ProviderTblRowByProviderPatient1.Last_Name;
                string firstName = p.ProviderTblRowByProviderPatient1.First_Name;
                string middle = p.ProviderTblRowByProviderPatient1.Middle_Name;
                string title = p.ProviderTblRowByProviderPatient1.Credentials;
                segment.Append(id + COMPSEP
                    + lastName + COMPSEP
                    + firstName + COMPSEP
                    + middle + COMPSEP
                    + title + "^^^^ExternalID" + FLDSEP);
            }

            else
            {
                try
                {
                    string id = p.Referring_Provider.TrimEnd(trimChars);
                    string lastName = p.ProviderTblRowByProviderPatient1.Last_Name;
                    string firstName = p.ProviderTblRowByProviderPatient1.First_Name;
                    string middle = p.ProviderTblRowByProviderPatient1.Middle_Name;
                    string title = p.ProviderTblRowByProviderPatient1.Credentials;
                    segment.Append(id + COMPSEP
                        + lastName + COMPSEP
                        + firstName + COMPSEP
                        + middle + COMPSEP
                        + title + FLDSEP);
                }
                catch (Exception)
                {
                    segment.Append("^^^^" + FLDSEP);
                }
            }
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);

            // Visit Number
            if (p.CaseID == -1 || p.CaseID > 999999)
            {
                segment.Append("" + FLDSEP);
            }
            else
            {
                segment.Append(p.CaseID.ToString("D6") + FLDSEP);
            }
            // Teladoc output stops after the visit number. Other targets receive 29 more empty
            // fields and then a final empty value without a separator.
            if (con.TargetSystemType != eTargetSystem.Teladoc)
            {
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("" + FLDSEP);
                segment.Append("");
            }
            segment.Append(SEGMENTTERMINATOR);
            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating PV1 Segment: " + segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }
        #endregion

        #region GT1 - Guarantor Segment
        /// <summary>
        /// Builds GT1 directly from the guarantor row: ID, last^first^middle name, address, phones,
        /// birth date, sex and Social Security number. The remaining fields are empty. Unlike
        /// CreatePID, no null defaults are applied here.
        /// </summary>
        private string CreateGT1(GuarantorTblRow grow)
        {
            StringBuilder segment = new StringBuilder();
            segment.Append("GT1" + FLDSEP);
            segment.Append("1" + FLDSEP);
            segment.Append(grow.GuarantorID + FLDSEP);
            string last = grow.Last_Name;
            string first = grow.First_Name;
            string middle = grow.Middle_Initial;
            segment.Append(last + COMPSEP + first + COMPSEP + middle + FLDSEP);
            // Guarantor Spouse Name
            segment.Append("" + FLDSEP);
            string address = grow.Address_1;
            string address2 = grow.Address_2;
            string city = grow.City;
            string state = grow.State;
            string zip = grow.Zip_Code;
            segment.Append(address + COMPSEP
                + address2 + COMPSEP
                + city + COMPSEP
                + state + COMPSEP
                + zip + FLDSEP);
            segment.Append(grow.Home_Phone + FLDSEP);
            segment.Append(grow.Work_Phone + FLDSEP);
            // An unset birth date is sent as an empty field, using the same rule as PID.
            if (grow.Birth_Date > DateTime.MinValue)
                segment.Append(Utils.HL7DateStamp(grow.Birth_Date) + FLDSEP);
            else
                segment.Append(FLDSEP);
            segment.Append(grow.Sex + FLDSEP);

            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append(grow.Social_Security + FLDSEP);

            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("" + FLDSEP);
            segment.Append("");
            segment.Append(SEGMENTTERMINATOR);

            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Creating GT1 Segment: " + segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }
        #endregion

        #region IN1 - Insurance Segment
        /// <summary>
        /// Builds one IN1 segment, using InsNumber as the set ID and to choose which of the
        /// patient's primary, secondary or tertiary fields to read. Teladoc output ends after the
        /// insurer address. Other targets continue with the group, dates, insured person, policy
        /// number and insured sex.
        /// </summary>
        private string CreateIN1(InsuranceTblRow insrow, int InsNumber, eTargetSystem target, PatientTblRow patRow)
        {
            StringBuilder segment = new StringBuilder();

            segment.Append("IN1" + FLDSEP);

            segment.Append(InsNumber + FLDSEP);

            // Trailing spaces are removed from the plan ID and the insurer code before they are
            // written.
            segment.Append((insrow.PlanID.TrimEnd(trimChars)) + FLDSEP);

            segment.Append((insrow.Code.TrimEnd(trimChars)) + FLDSEP);

            segment.Append(insrow.Name + FLDSEP);
            string address = insrow.Address_1;
            string address2 = insrow.Address_2;
            string city = insrow.City;
            string state = insrow.State;
            string zip = insrow.Zip_Code;
            segment.Append(address + COMPSEP
                + address2 + COMPSEP
                + city + COMPSEP
                + state + COMPSEP
                + zip + FLDSEP);

            if (target != eTargetSystem.Teladoc)
            {
                segment.Append(insrow.Contact + FLDSEP);
                segment.Append(insrow.Phone + FLDSEP);

                segment.Append(insrow.Group_Number + FLDSEP);
                segment.Append((insrow.Group_Name.TrimEnd(trimChars)) + FLDSEP);
                segment.Append("" + FLDSEP);                            //Field 10

                // The patient's group name for this insurance level goes into the field after the
                // empty field 10.
                switch (InsNumber)
                {
                    case 1:
                        segment.Append(patRow.Primary_Group_Name + FLDSEP);
                        break;
                    case 2:
                        segment.Append(patRow.Secondary_Group_Name + FLDSEP);
                        break;
                    case 3:
                        segment.Append(patRow.Tertiary_Group_Name + FLDSEP);
                        break;
                }

                // Unset effective and expiration dates are written as empty fields rather than
                // year-1 dates.
                if (insrow.Plan_Effective_Date == DateTime.MinValue)
                    segment.Append(FLDSEP);
                else
                    segment.Append(Utils.HL7DateStamp(insrow.Plan_Effective_Date) + FLDSEP);

                if (insrow.Plan_Expiration_Date == DateTime.MinValue)
                    segment.Append(FLDSEP);
                else
                    segment.Append(Utils.HL7DateStamp(insrow.Plan_Expiration_Date) + FLDSEP);

                segment.Append("" + FLDSEP);                            //  Authorization Information
                segment.Append("" + FLDSEP);                            //  Plan Type
                switch (InsNumber)
                {
                    case 1:
                        // The insured name comes from the policy-holder name when the insured is
                        // the patient or another party, and from the guarantor field when the
                        // insured is the guarantor. Any other value is written empty. The relation
                        // for this level follows.
                        switch (patRow.Primary_Insurance_Is)
                        {
                            case (int)eInsuredIs.Patient:
                                segment.Append(patRow.Primary_Insurance_PolicyHolder_Name + FLDSEP);
                                break;
                            case (int)eInsuredIs.OtherParty:
                                segment.Append(patRow.Primary_Insurance_PolicyHolder_Name + FLDSEP);
                                break;
                            case (int)eInsuredIs.Guarantor:
                                segment.Append(patRow.Primary_Insurance_Guarantor + FLDSEP);
                                break;
                            default:
                                segment.Append("" + FLDSEP);
                                break;
                        }
                        segment.Append(patRow.Primary_Ins_Relation + FLDSEP);
                        break;
                    case 2:
                        switch (patRow.Secondary_Insurance_Is)
                        {
                            case (int)eInsuredIs.Patient:
                                segment.Append(patRow.Secondary_Insurance_PolicyHolder_Name + FLDSEP);
                                break;
                            case (int)eInsuredIs.OtherParty:
                                segment.Append(patRow.Secondary_Insurance_PolicyHolder_Name + FLDSEP);
                                break;
                            case (int)eInsuredIs.Guarantor:
                                segment.Append(patRow.Secondary_Insurance_Guarantor + FLDSEP);
                                break;
                            default:
                                segment.Append("" + FLDSEP);
                                break;
                        }
                        segment.Append(patRow.Second_Ins_Relation + FLDSEP);
                        break;
                    case 3:
                        switch (patRow.Tertiary_Insurance_Is)
                        {
                            case (int)eInsuredIs.Patient:
                                segment.Append(patRow.Tertiary_Insurance_PolicyHolder_Name + FLDSEP);
                                break;
                            case (int)eInsuredIs.OtherParty:
                                segment.Append(patRow.Tertiary_Insurance_PolicyHolder_Name + FLDSEP);
                                break;
                            case (int)eInsuredIs.Guarantor:
                                segment.Append(patRow.Tertiary_Insurance_Guarantor + FLDSEP);
                                break;
                            default:
                                segment.Append("" + FLDSEP);
                                break;
                        }
                        segment.Append(patRow.Tert_Ins_Relation + FLDSEP);
                        break;
                    // An InsNumber outside 1 to 3 reuses the primary policy holder, written only
                    // if it is not blank after trimming, and the primary relation.
                    default:
                        if (patRow.Primary_Insurance_PolicyHolder_Name.Trim().Length > 0)
                        {
                            segment.Append(patRow.Primary_Insurance_PolicyHolder_Name + FLDSEP);
                        }
                        else
                        {
                            segment.Append("" + FLDSEP);
                        }
                        segment.Append(patRow.Primary_Ins_Relation + FLDSEP);
                        break;
                }

                if (insrow.Insured_Birth_Date == DateTime.MinValue)
                    segment.Append(FLDSEP);
                else
                    segment.Append(Utils.HL7DateStamp(insrow.Insured_Birth_Date) + FLDSEP);

                // The insured person's address reuses the local variables and writes the same five
                // components as the insurer address.
                address = insrow.Insured_Address_1;
                address2 = insrow.Insured_Address_2;
                city = insrow.Insured_City;
                state = insrow.Insured_State;
                zip = insrow.Insured_Zip_Code;

                segment.Append(address + COMPSEP
                    + address2 + COMPSEP
                    + city + COMPSEP
                    + state + COMPSEP
                    + zip + FLDSEP);

                segment.Append("" + FLDSEP);                           //Field 20
                segment.Append("" + FLDSEP);                           //Field 21
                segment.Append("" + FLDSEP);                           //Field 22
                segment.Append("" + FLDSEP);                           //Field 23
                segment.Append("" + FLDSEP);                           //Field 24
                segment.Append("" + FLDSEP);                           //Field 25
                segment.Append("" + FLDSEP);                           //Field 26
                segment.Append("" + FLDSEP);                           //Field 27
                segment.Append("" + FLDSEP);                           //Field 28
                segment.Append("" + FLDSEP);                           //Field 29
                segment.Append("" + FLDSEP);                           //Field 30
                segment.Append("" + FLDSEP);                           //Field 31
                segment.Append("" + FLDSEP);                           //Field 32
                segment.Append("" + FLDSEP);                           //Field 33
                segment.Append("" + FLDSEP);                               //Field 34
                segment.Append("" + FLDSEP);                               //Field 35
                segment.Append(insrow.Policy_Number.TrimEnd(trimChars) + FLDSEP);  //Field 36
                segment.Append("" + FLDSEP);                               //Field 37
                segment.Append("" + FLDSEP);                               //Field 38
                segment.Append("" + FLDSEP);                               //Field 39
                segment.Append("" + FLDSEP);                               //Field 40
                segment.Append("" + FLDSEP);                               //Field 41
                segment.Append("" + FLDSEP);                               //Field 42
                segment.Append(insrow.Insured_Sex + FLDSEP);               //Field 43
                segment.Append("" + FLDSEP);                               //Field 44
                segment.Append("" + FLDSEP);                               //Field 45
                segment.Append("" + FLDSEP);                               //Field 46
                segment.Append("" + FLDSEP);                               //Field 47
                segment.Append("" + FLDSEP);                               //Field 48
                segment.Append("");
            }
            segment.Append(SEGMENTTERMINATOR);

            if (LogEvents)
            {
                BelriBexLogging.WriteEventLogFile(segment.ToString() + Environment.NewLine);
            }
            return segment.ToString();
        }
        #endregion

        #region ZPD

        /// <summary>
        /// Returns a fixed ZPD segment with three "Active" flags. The connection argument does not
        /// affect the output.
        /// </summary>
        private string CreateZPD(CConnectionInfo Con)
        {
            StringBuilder segment = new StringBuilder();
            segment.Append("ZPD" + FLDSEP);
            segment.Append("Active^ActiveFlagPhy" + FLDSEP);
            segment.Append("Active^ActiveFlagPractice" + FLDSEP);
            segment.Append("Active^ActiveFlagMedGp" + FLDSEP);
            segment.Append(SEGMENTTERMINATOR);
            return segment.ToString();
        }
        #endregion

        /// <summary>
        /// Builds cancellations from messages already stored for the trigger instead of building
        /// new ones. Returns null, not an empty list, when nothing was stored. Because the stored
        /// MSH text is reused, its control ID and timestamp are kept and Con.Sequence is not
        /// incremented.
        /// </summary>
        public ArrayList CreateDeleteMessage(CTrigger Trigger, CConnectionInfo Con)
        {
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("CreateDeleteMessage... ");
            }

            ArrayList HL7Messages = new ArrayList();
            // The data layer is set up for this connection before the stored messages are fetched,
            // because the instance is shared.
            DLMain.GetDB().ConnectionType = Con.TargetSystemType;
            DLMain.GetDB().EnableMapping = Con.EnableMapping;
            ((IScheduling)DLMain.GetDB()).GetS12MessageData(Trigger, Con.ConnectionName, HL7Messages);

            // Let the event pass silently do not want to make users nervous
            if (HL7Messages.Count == 0)
            {
                if (ApplicationSettings.appSettings().ShowWarnings)
                {
                    BelriBexLogging.WriteEventLogFile("Minor Warning: A New Appointment Message was not found, or was never sent.  A Delete message will not be sent for this appointment.");
                }
                return null;
            }

            ArrayList cancelMessages = new ArrayList();
            foreach (CMessage msg in HL7Messages)
            {
                if (msg.MessageData.Contains("SIU^S12"))
                {
                    // Cancellation reuses the text of earlier appointment messages and swaps the
                    // message type to S17, then the RGS and AIP action codes below. The order of
                    // the checks means only the first matching event code in a message is
                    // replaced.
                    msg.MessageData = msg.MessageData.Replace("SIU^S12", "SIU^S17");
                }
                else if (msg.MessageData.Contains("SIU^S13"))
                {
                    msg.MessageData = msg.MessageData.Replace("SIU^S13", "SIU^S17");
                }
                else if (msg.MessageData.Contains("SIU^S14"))
                {
                    msg.MessageData = msg.MessageData.Replace("SIU^S14", "SIU^S17");
                }
                else if (msg.MessageData.Contains("SIU^S15"))
                {
                    msg.MessageData = msg.MessageData.Replace("SIU^S15", "SIU^S17");
                }
                // Replaces the action code that follows "RGS|1|" or "AIP|1|" at the start of a
                // segment with "D". For example, "\rAIP|1|A|..." becomes "\rAIP|1|D|...". The
                // leading carriage return limits the match to segment starts, which works because
                // MSH always comes first.
                msg.MessageData = System.Text.RegularExpressions.Regex.Replace(msg.MessageData, "\r(RGS|AIP)\\|1\\|[^|\r]*", "\r$1|1|" + GetActionCode(eHL7EventType.S17));

                // Each rewritten message is re-stamped with the current connection name and
                // trigger ID, so the cancellations belong to this trigger rather than to the one
                // that first produced them.
                msg.Connection = Con.ConnectionName;
                msg.TriggerID = Trigger.ID;

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("CreateDeleteMessage()->Add msg.TriggerID " + msg.TriggerID);
                }
                cancelMessages.Add(msg);
                if (LogMessageData)
                {
                    BelriBexLogging.WriteMessageLogFile(msg.MessageData + Environment.NewLine);
                }
            }
            return cancelMessages;
        }

        /// <summary>
        /// Fetches the appointment IDs that belong to the template appointment in Trigger.IntID and
        /// builds an S17 SIU message for each one through CreateAppointmentMessage. The trigger is
        /// changed for each appointment and is left holding the last appointment's values. Null
        /// results, such as past or patient-less appointments, are skipped.
        /// </summary>
        public void CreateTemplateMessages(CTrigger Trigger, CConnectionInfo Con,
                                                ArrayList HL7Messages, eHL7EventType eType)
        {
            if(ApplicationSettings.appSettings().LogEvents)
               BelriBexLogging.WriteEventLogFile("Info: CreateTemplateMessages: Trigger.IntID = " + Trigger.IntID.ToString());

            // 1) get the list of Templated Appointment IDs
            ArrayList snglApptList = new ArrayList();
            DLMain.GetDB().ConnectionType = Con.TargetSystemType;
            DLMain.GetDB().EnableMapping = Con.EnableMapping;

            // The template ID is saved before the loop because Trigger.IntID is overwritten for
            // each appointment. Passing it as RepeatID makes SCH-1 use the repeat form when the ID
            // is positive.
            int Header = Trigger.IntID;
            //Get the appointment's template related appointments
            ((IScheduling)DLMain.GetDB()).GetSingleRepeatAppointmentList(Trigger.IntID, snglApptList);

            // 2) for each of the single appointments call CreateAppointmentMessage method to create SIU messages
            foreach (int appID in snglApptList)
            {
                //Setup necessary values into Trigger object to create SIU message for Appointment
                Trigger.EventType = eHL7EventType.S17;
                Trigger.HL7MsgType = eHL7MessageType.SIU;
                // CreateAppointmentMessage reads IntID, EventType and HL7MsgType from the trigger,
                // so these must be set before each call. S17 maps to action code "D" in RGS and
                // AIP.
                Trigger.CaseID = -1;//SIU does not have a CaseID
                
                //Separate message for each appointment
                Trigger.IntID = appID;
                
                CMessage newMessage =  null;
                
                newMessage = CreateAppointmentMessage(Trigger, Con, Header);
                
                if(newMessage != null)
                    HL7Messages.Add(newMessage);
            }
        }
        #endregion
	}
}
