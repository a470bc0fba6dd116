/*
 * Turns the X12 codes of 271, TA1 and 997 responses into readable descriptions for the formatters
 * derived from this class. The static constructor runs once, before the first formatter is used.
 * It parses each list string through AddCodeList into one shared table keyed by list number, and
 * after that the table is only read. Subclasses reach the table only through GetCodeDescription,
 * which looks up the list, then the code, and falls back to the code itself. List numbers are set
 * by the calls below and are not contiguous, so a number without a list behaves like an unknown
 * code.
 */
using System.Collections.Generic;

namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
    /// <summary>
    /// Base of the 271 text formatters: the descriptions of the X12 codes a 271, TA1 or 997
    /// carries, by code list. A code that a list does not hold is shown as it is.
    /// </summary>
    public abstract class OutputFormatter
    {
        /// <summary>
        /// Maps list number to (code to description). Codes are matched exactly and
        /// case-sensitively by the default string comparer, so "4" does not find "04" in list 3 and
        /// "y" does not find "Y" in list 16.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<string, string>> CodeLists = new Dictionary<int, Dictionary<string, string>>();

        /// <summary>
        /// Each call registers one list. Any exception here, such as a duplicate list number, a
        /// duplicate code or an entry without '=', escapes the static constructor as a
        /// TypeInitializationException and leaves OutputFormatter and its subclasses unusable for
        /// the life of the application domain.
        /// </summary>
        static OutputFormatter()
        {
            // 2: TA1 interchange note code (TA105).
            AddCodeList(2, "000=No error|001=The Interchange Control Number in the Header and Trailer Do Not Match|002=This Standard as Noted in the Control Standards Identifier is Not Supported|003=This Version of the Controls is Not Supported|004=The Segment Terminator is Invalid|005=Invalid Interchange ID Qualifier for Sender|006=Invalid Interchange Sender ID|007=Invalid Interchange ID Qualifier for Receiver|008=Invalid Interchange Receiver ID|009=Unknown Interchange Receiver ID|010=Invalid Authorization Information Qualifier Value|011=Invalid Authorization Information Value|012=Invalid Security Information Qualifier Value|013=Invalid Security Information Value|014=Invalid Interchange Date Value|015=Invalid Interchange Time Value|016=Invalid Interchange Standards Identifier Value|017=Invalid Interchange Version ID Value|018=Invalid Interchange Control Number Value|019=Invalid Acknowledgment Requested Value|020=Invalid Test Indicator Value|021=Invalid Number of Included Groups Value|022=Invalid Control Structure|023=Improper (Premature) End-of-File (Transmission)|024=Invalid Interchange Content|025=Duplicate Interchange Control Number|026=Invalid Data Element Separator|027=Invalid Component Element Separator");
            // 3: AAA03 reject reason.
            AddCodeList(3, "04=Authorized Quantity Exceeded|15=Required Application Data Missing|41=Authorization/Access Restrictions|42=Unable to Respond at Current Time|43=Invalid/Missing Provider Identification|44=Invalid/Missing Provider Name|45=Invalid/Missing Provider Specialty|46=Invalid/Missing Provider Phone Number|47=Invalid/Missing Provider State|48=Invalid/Missing Referring Provider Identification Number|49=Provider is Not Primary Care Physician|50=Provider Ineligible for Inquiries|51=Provider Not on File|52=Service Dates Not Within Provider Plan Enrollment|53=Inquired Benefit Inconsistent with Provider Type|54=Inappropriate Product/Service ID Qualifier|55=Inappropriate Product/Service ID|56=Inappropriate Date|57=Invalid/Missing Date(s) of Service|58=Invalid/Missing Date-of-Birth|60=Date of Birth Follows Date(s) of Service|61=Date of Death Precedes Date(s) of Service|62=Date of Service Not Within Allowable Inquiry Period|63=Date of Service in Future|64=Invalid/Missing Patient ID|65=Invalid/Missing Patient Name|66=Invalid/Missing Patient Gender Code|67=Patient Not Found|68=Duplicate Patient ID Number|69=Inconsistent with Patient's Age|70=Inconsistent with Patient's Gender|71=Patient Birth Date Does Not Match That for the Patient on the Database|72=Invalid/Missing Subscriber/Insured ID|73=Invalid/Missing Subscriber/Insured Name|74=Invalid/Missing Subscriber/Insured Gender Code|75=Subscriber/Insured Not Found|76=Duplicate Subscriber/Insured ID Number|77=Subscriber Found, Patient Not Found|78=Subscriber/Insured Not in Group/Plan Identified|79=Invalid Participant Identification|80=No Response Received - Transaction Terminated|97=Invalid or Missing Provider Address|T4=Payer Name or Identifier Missing");
            // 4: AAA04 follow-up action.
            AddCodeList(4, "C=Please Correct and Resubmit|N=Resubmission Not Allowed|P=Please Resubmit Original Transaction|R=Resubmission Allowed|S=Do Not Resubmit; Inquiry Initiated to a Third Party|W=Please Wait 30 Days and Resubmit|X=Please Wait 10 Days and Resubmit|Y=Do Not Resubmit; We Will Hand Deliver");
            // 5: EB02 coverage level.
            AddCodeList(5, "CHD=Children Only|DEP=Dependents Only|ECH=Employee and Children|EMP=Employee Only|ESP=Employee and Spouse|FAM=Family|IND=Individual|SPC=Spouse and Children|SPO=Spouse Only");
            // 6: EB03 service type.
            AddCodeList(6, "1=Medical Care|2=Surgical|3=Consultation|4=Diagnostic X-Ray|5=Diagnostic Lab|6=Radiation Therapy|7=Anesthesia|8=Surgical Assistance|12=Durable Medical Equipment Purchase|18=Durable Medical Equipment Rental|20=Second Surgical Opinion|23=Diagnostic Dental|30=Health Benefit Plan Coverage|33=Chiropractic|35=Dental Care|42=Home Health Care|45=Hospice|47=Hospital|48=Hospital - Inpatient|50=Hospital - Outpatient|51=Hospital - Emergency Accident|52=Hospital - Emergency Medical|53=Hospital - Ambulatory Surgical|54=Long Term Care|56=Medically Related Transportation|60=General Benefits|62=MRI/CAT Scan|65=Newborn Care|68=Well Baby Care|69=Maternity|73=Diagnostic Medical|76=Dialysis|78=Chemotherapy|80=Immunizations|81=Routine Physical|82=Family Planning|83=Infertility|86=Emergency Services|88=Pharmacy|93=Podiatry|98=Professional (Physician) Visit - Office|99=Professional (Physician) Visit - Inpatient|A0=Professional (Physician) Visit - Outpatient|A3=Professional (Physician) Visit - Home|A4=Psychiatric|A6=Psychotherapy|A7=Psychiatric - Inpatient|A8=Psychiatric - Outpatient|AD=Occupational Therapy|AE=Physical Medicine|AF=Speech Therapy|AG=Skilled Nursing Care|AI=Substance Abuse|AL=Vision (Optometry)|BG=Cardiac Rehabilitation|BH=Pediatric|BY=Physician Visit - Office: Sick|BZ=Physician Visit - Office: Well|DM=Durable Medical Equipment|MH=Mental Health|PT=Physical Therapy|UC=Urgent Care");
            // 7: EB01 eligibility or benefit information.
            AddCodeList(7, "1=Active Coverage|2=Active - Full Risk Capitation|3=Active - Services Capitated|4=Active - Services Capitated to Primary Care Physician|5=Active - Pending Investigation|6=Inactive|7=Inactive - Pending Eligibility Update|8=Inactive - Pending Investigation|A=Co-Insurance|B=Co-Payment|C=Deductible|CB=Coverage Basis|D=Benefit Description|E=Exclusions|F=Limitations|G=Out of Pocket (Stop Loss)|H=Unlimited|I=Non-Covered|J=Cost Containment|K=Reserve|L=Primary Care Provider|M=Pre-existing Condition|MC=Managed Care Coordinator|N=Services Restricted to Following Provider|O=Not Deemed a Medical Necessity|P=Benefit Disclaimer|Q=Second Surgical Opinion Required|R=Other or Additional Payor|S=Prior Year(s) History|T=Card(s) Reported Lost/Stolen|U=Contact Following Entity for Eligibility or Benefit Information|V=Cannot Process|W=Other Source of Data|X=Health Care Facility|Y=Spend Down");
            // 9: EB06 time period qualifier.
            AddCodeList(9, "6=Hour|7=Day|13=24 Hours|21=Years|22=Service Year|23=Calendar Year|24=Year to Date|25=Contract|26=Episode|27=Visit|28=Outlier|29=Remaining|30=Exceeded|31=Not Exceeded|32=Lifetime|33=Lifetime Remaining|34=Month|35=Week|36=Admission");
            // 10: EB09 quantity qualifier.
            AddCodeList(10, "8H=Minimum|99=Quantity Used|CA=Covered - Actual|CE=Covered - Estimated|D3=Number of Co-insurance Days|DB=Deductible Blood Units|DY=Days|HS=Hours|LA=Life-time Reserve - Actual|LE=Life-time Reserve - Estimated|M2=Maximum|MN=Month|P6=Number of Services or Procedures|QA=Quantity Approved|S7=Age, High Value|S8=Age, Low Value|VS=Visits|YY=Years");
            // 12: AK304 segment syntax error.
            AddCodeList(12, "1=Unrecognized segment ID|2=Unexpected segment|3=Mandatory segment missing|4=Loop Occurs Over Maximum Times|5=Segment Exceeds Maximum Use|6=Segment Not in Defined Transaction Set|7=Segment Not in Proper Sequence|8=Segment Has Data Element Errors");
            // 13: AK403 data element syntax error.
            AddCodeList(13, "1=Mandatory data element missing|2=Conditional required data element missing|3=Too many data elements|4=Data element too short|5=Data element too long|6=Invalid character in data element|7=Invalid code value|8=Invalid Date|9=Invalid Time|10=Exclusion Condition Violated");
            // 14: AK502 transaction set syntax error.
            AddCodeList(14, "1=Transaction Set Not Supported|2=Transaction Set Trailer Missing|3=Transaction Set Control Number in Header and Trailer Do Not Match|4=Number of Included Segments Does Not Match Actual Count|5=One or More Segments in Error|6=Missing or Invalid Transaction Set Identifier|7=Missing or Invalid Transaction Set Control Number|23=Transaction Set Control Number Not Unique within the Functional Group");
            // 15: AK905 functional group syntax error.
            AddCodeList(15, "1=Functional Group Not Supported|2=Functional Group Version Not Supported|3=Functional Group Trailer Missing|4=Group Control Number in the Functional Group Header and Trailer Do Not Agree|5=Number of Included Transaction Sets Does Not Match Actual Count|6=Group Control Number Violates Syntax");
            // 16: EB12 in plan network indicator.
            AddCodeList(16, "N=Out of Network|U=Network Unknown|W=Network Not Applicable|Y=In Network");
        }

        /// <summary>
        /// Parses one list string of the form code=description|code=description into a dictionary
        /// and stores it under codeList. Entries are not trimmed, so spaces around '|' or '=' would
        /// become part of the code or the description.
        /// </summary>
        private static void AddCodeList(int codeList, string codes)
        {
            Dictionary<string, string> descriptions = new Dictionary<string, string>();
            // Splitting on '|' means a description cannot itself contain '|'. An empty entry, such
            // as one left by a trailing '|', has no '=' and fails below.
            foreach (string code in codes.Split('|'))
            {
                // Only the first '=' splits the entry: for "8H=Minimum" the code is "8H" and the
                // description is "Minimum", and a description may hold further '=' signs. Without
                // any '=', equals is -1 and Substring throws ArgumentOutOfRangeException.
                int equals = code.IndexOf('=');
                // Add, not the indexer, so a code repeated within one list throws
                // ArgumentException instead of silently keeping the later description.
                descriptions.Add(code.Substring(0, equals), code.Substring(equals + 1));
            }
            // A list number registered twice throws ArgumentException the same way, so each
            // AddCodeList call in the static constructor needs its own number.
            CodeLists.Add(codeList, descriptions);
        }

        /// <summary>
        /// Returns the description of code in list codeList, or code unchanged when the code is
        /// null, the list number has no list (such as 1, 8 or 11) or the list lacks the code.
        /// Example: (16, "Y") gives "In Network", (3, "99") gives "99" and (2, null) gives null.
        /// </summary>
        protected string GetCodeDescription(int codeList, string code)
        {
            string description;
            Dictionary<string, string> descriptions;
            // The null check comes first because Dictionary.TryGetValue throws
            // ArgumentNullException on a null key.
            if (code != null && CodeLists.TryGetValue(codeList, out descriptions) && descriptions.TryGetValue(code, out description))
            {
                return description;
            }
            // With this fallback the caller gets the raw code rather than an empty string or an
            // exception, so an unlisted code still shows in the formatted text.
            return code;
        }
    }
}
