/*
 * Turns raw EDI text values into display strings, choosing the conversion by an output format and,
 * for dates and times, an input pattern looked up from the input format. Date and time branches
 * slice a fixed-length prefix, parse it exactly with the invariant culture, and fall back to
 * DateTime's default value instead of failing. Numeric branches parse with double.TryParse and
 * fall back to zero. The only exception raised is for a date or time output with no input pattern.
 * Output patterns are applied with the current culture, so separators and currency symbols follow
 * the running thread.
 */
using System;
using System.Globalization;
using BelriBex.Common.Utilities;
using BelriBex.Shared.Configuration;


namespace BelriBex.Shared.EdiProcessor
{
    /// <summary>
    /// The EdiFormatter provides static methods used to format values retrieved from the EDI document into values usable by the application.
    /// </summary>
    public class EdiFormatter
    {
        /// <summary>
        /// Retrieves a string format to use on a date/time object when parsing input values.
        /// </summary>
        private static string GetInputFormatString(EdiInputFormat inputFormat)
        {
            // Any input format not listed, including None, yields an empty string, which every
            // date and time branch treats as missing and rejects with ArgumentException.
            string format = string.Empty;
            switch (inputFormat)
            {
                case EdiInputFormat.Time_HHMM:
                    format = "HHmm";
                    break;
                case EdiInputFormat.Date_YYMMDD:
                    format = "yyMMdd";
                    break;
                case EdiInputFormat.Date_CCYYMMDD:
                    format = "yyyyMMdd";
                    break;
            }
            return format;
        }

        /// <summary>
        /// Passing None suits only outputs that ignore the input format (currency, percent,
        /// telephone and ZIP); any date or time output called through this overload throws.
        /// </summary>
        public static string FormatValue(string value, EdiOutputFormat outputFormat)
        {
            return FormatValue(value, EdiInputFormat.None, outputFormat);
        }

        /// <summary>
        /// Value must be non-null for every branch except Currency, Percent and PercentAvailable,
        /// which use TryParse and treat null as zero; the others read value.Length first.
        /// </summary>
        public static string FormatValue(string value, EdiInputFormat inputFormat, EdiOutputFormat outputFormat)
        {
            string inputDate;
            DateTime dtInputDate;
            string inputTime;
            DateTime dtInputTime;
            string inputFormatString;
            // Stays empty and is returned as such for any output format the switch does not
            // handle.
            string formattedValue = string.Empty;
            DateTime dtStartDate;
            DateTime dtEndDate;
            double doubleValue = 0;
            double doubleParsedValue;
            double percentage;
            string telephoneNbr;
            string formattedTelephoneNbr;
            string extension;
            string zip;
            string formattedZip;

            switch (outputFormat)
            {
                case EdiOutputFormat.Date_MMDDYY:
                    inputFormatString = GetInputFormatString(inputFormat);
                    inputDate = string.Empty;
                    if (inputFormatString.Equals(string.Empty))
                    {
                        throw new System.ArgumentException("Unable to format output. No InputFormat was specified for a Date Value");
                    }
                    // Only the first six characters are parsed. With Date_YYMMDD, "240315" gives
                    // "03/15/24". Six characters cannot satisfy "yyyyMMdd", so Date_CCYYMMDD, like
                    // a short or invalid value, falls back to DateTime's default and prints
                    // "01/01/01".
                    if (value.Length >= 6)
                    {
                        inputDate = value.Substring(0, 6);
                        if (!DateTime.TryParseExact(inputDate, inputFormatString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dtInputDate))
                        {
                            dtInputDate = new DateTime();
                        }
                    }
                    else
                    {
                        dtInputDate = new DateTime();
                    }
                    // In a custom format "/" is the culture's date separator, so the output shape
                    // follows the current culture.
                    formattedValue = string.Format("{0:MM/dd/yy}", dtInputDate);
                    break;
                case EdiOutputFormat.Date_MMDDCCYY:
                    inputFormatString = GetInputFormatString(inputFormat);
                    inputDate = string.Empty;
                    if (inputFormatString.Equals(string.Empty))
                    {
                        throw new System.ArgumentException("Unable to format output. No InputFormat was specified for a Date Value");
                    }
                    // Only the first eight characters are used, so with Date_CCYYMMDD, "20240315"
                    // gives "03/15/2024" and the start of a range like "20240101-20241231" gives
                    // "01/01/2024".
                    if (value.Length >= 8)
                    {
                        inputDate = value.Substring(0, 8);
                        if (!DateTime.TryParseExact(inputDate, inputFormatString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dtInputDate))
                        {
                            dtInputDate = new DateTime();
                        }
                    }
                    else
                    {
                        dtInputDate = new DateTime();
                    }
                    formattedValue = string.Format("{0:MM/dd/yyyy}", dtInputDate);
                    break;
                case EdiOutputFormat.Date_MMDDCCYYWithDashes:
                    inputFormatString = GetInputFormatString(inputFormat);
                    inputDate = string.Empty;
                    if (inputFormatString.Equals(string.Empty))
                    {
                        throw new System.ArgumentException("Unable to format output. No InputFormat was specified for a Date Value");
                    }
                    if (value.Length >= 8)
                    {
                        inputDate = value.Substring(0, 8);
                        if (!DateTime.TryParseExact(inputDate, inputFormatString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dtInputDate))
                        {
                            dtInputDate = new DateTime();
                        }
                    }
                    else
                    {
                        dtInputDate = new DateTime();
                    }
                    // The dashes here are literal characters, unlike "/" above, so this shape does
                    // not vary with culture.
                    formattedValue = string.Format("{0:MM-dd-yyyy}", dtInputDate);
                    break;
                case EdiOutputFormat.DateRange_MMDDCCYY:
                    inputFormatString = GetInputFormatString(inputFormat);
                    inputDate = string.Empty;
                    if (inputFormatString.Equals(string.Empty))
                    {
                        throw new System.ArgumentException("Unable to format output. No InputFormat was specified for a Date Value");
                    }
                    // Two 8-character dates, as RD8 gives them with a dash between: "20240101-20241231"
                    // gives "01/01/2024 to 12/31/2024". A value of 8 to 15 characters yields only
                    // the start date, with the end printed as "01/01/0001".
                    value = value.Replace("-", string.Empty);
                    if (value.Length >= 16)
                    {
                        inputDate = value.Substring(0, 8);
                        if (!DateTime.TryParseExact(inputDate, inputFormatString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dtStartDate))
                        {
                            dtStartDate = new DateTime();
                        }
                        // After dashes are removed, characters 9 to 16 form the end date; anything
                        // beyond 16 characters is ignored.
                        inputDate = value.Substring(8, 8);
                        if (!DateTime.TryParseExact(inputDate, inputFormatString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dtEndDate))
                        {
                            dtEndDate = new DateTime();
                        }
                    }
                    else
                    {
                        if (value.Length >= 8)
                        {
                            inputDate = value.Substring(0, 8);
                            if (!DateTime.TryParseExact(inputDate, inputFormatString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dtStartDate))
                            {
                                dtStartDate = new DateTime();
                            }
                        }
                        else
                        {
                            dtStartDate = new DateTime();
                        }
                        dtEndDate = new DateTime();
                    }
                    formattedValue = string.Format("{0:MM/dd/yyyy} to {1:MM/dd/yyyy}", dtStartDate, dtEndDate);
                    break;
                // Input and output are 24-hour: "1430" gives "14:30", and failure gives "00:00".
                case EdiOutputFormat.Time_HHMM:
                    inputFormatString = GetInputFormatString(inputFormat);
                    inputTime = string.Empty;
                    if (inputFormatString.Equals(string.Empty))
                    {
                        throw new System.ArgumentException("Unable to format output. No InputFormat was specified for a Time Value");
                    }
                    if (value.Length >= 4)
                    {
                        inputTime = value.Substring(0, 4);
                        // The parse follows the input pattern, so a Time_HHMM input gives "HHmm"
                        // and "930" is too short and prints "00:00"; ":" in the output is the
                        // culture's time separator.
                        if (!DateTime.TryParseExact(inputTime, inputFormatString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dtInputTime))
                        {
                            dtInputTime = new DateTime();
                        }
                    }
                    else
                    {
                        dtInputTime = new DateTime();
                    }
                    formattedValue = string.Format("{0:HH:mm}", dtInputTime);
                    break;
                case EdiOutputFormat.Currency:
                    inputFormatString = GetInputFormatString(inputFormat);
                    doubleValue = 0.0;
                    // The input format is not used. Parsing and the "c" format both use the
                    // current culture, so under en-US "125.5" gives "$125.50" and unparsable text
                    // gives "$0.00".
                    if (double.TryParse(value, out doubleParsedValue))
                    {
                        doubleValue = doubleParsedValue;
                    }
                    formattedValue = string.Format("{0:c}", doubleValue);
                    break;
                case EdiOutputFormat.Percent:
                    inputFormatString = GetInputFormatString(inputFormat);
                    percentage = 0.0;
                    // The value is a fraction: "0.2" gives "20%", because the "%" pattern
                    // multiplies by 100 and rounds to a whole percent. Negative values become
                    // "0%", but values above 1 are kept, so "1.5" gives "150%".
                    if (double.TryParse(value, out doubleParsedValue))
                    {
                        if (doubleParsedValue >= 0)
                        {
                            percentage = doubleParsedValue;
                        }
                        else
                        {
                            percentage = 0.0;
                        }
                    }
                    formattedValue = string.Format("{0:0%}", percentage);
                    break;
                case EdiOutputFormat.PercentAvailable:
                    inputFormatString = GetInputFormatString(inputFormat);
                    percentage = 0.0;
                    if (double.TryParse(value, out doubleParsedValue))
                    {
                        // Shows the remainder of the whole: "0.2" gives "80%". Values above 1 give
                        // "0%", a negative value grows past 100% ("-0.5" gives "150%"), and
                        // unparsable or empty text gives "0%".
                        if (doubleParsedValue <= 1)
                        {
                            percentage = 1.0 - doubleParsedValue;
                        }
                        else
                        {
                            percentage = 0.0;
                        }
                    }
                    formattedValue = string.Format("{0:0%}", percentage);
                    break;
                case EdiOutputFormat.TelephoneNumber:
                    inputFormatString = GetInputFormatString(inputFormat);
                    formattedTelephoneNbr = string.Empty;
                    telephoneNbr = string.Empty;
                    extension = string.Empty;
                    // Expects digits only, since separators are not stripped. Ten or more
                    // characters use the first ten, "5551234567" giving "(555) 123-4567"; seven to
                    // nine use the first seven, "1234567" giving "123-4567"; anything shorter is
                    // returned trimmed. Characters past the tenth are dropped.
                    if (value.Length >= 10)
                    {
                        telephoneNbr = value.Substring(0, 10);
                        formattedTelephoneNbr = string.Format("({0}) {1}-{2}", telephoneNbr.Substring(0, 3), telephoneNbr.Substring(3, 3), telephoneNbr.Substring(6, 4));
                    }
                    else if (value.Length >= 7)
                    {
                        telephoneNbr = value.Substring(0, 7);
                        formattedTelephoneNbr = string.Format("{0}-{1}", telephoneNbr.Substring(0, 3), telephoneNbr.Substring(3, 4));
                    }
                    else
                    {
                        formattedTelephoneNbr = value.Trim();
                    }
                    formattedValue = formattedTelephoneNbr;
                    break;
                case EdiOutputFormat.ZipCode:
                    inputFormatString = GetInputFormatString(inputFormat);
                    formattedZip = string.Empty;
                    zip = string.Empty;
                    // "787011234" and an already hyphenated "78701-1234" give "78701-1234". Text
                    // shorter than 9 digits, such as a 5-digit ZIP, is returned trimmed.
                    value = value.Replace("-", string.Empty);
                    // Characters past the ninth, after dashes are removed, are dropped.
                    if (value.Length >= 9)
                    {
                        zip = value.Substring(0, 9);
                        formattedZip = string.Format("{0}-{1}", zip.Substring(0, 5), zip.Substring(5, 4));
                    }
                    else
                    {
                        formattedZip = value.Trim();
                    }
                    formattedValue = formattedZip;
                    break;
            }

            return formattedValue;
        }
    }
}
