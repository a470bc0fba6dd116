/*
 * Turns grouped, parsed eligibility benefits into plain-text tables, one table per benefit group,
 * each with a header row, an underline row of '¯' characters and one row per benefit.
 * OutputGroupAsText takes the group's list from GroupedBenefits and hands it to the matching
 * Format method. Each Format method writes a column-separator placeholder between the two columns,
 * records each distinct placeholder in a dictionary and tracks the widest first-column value. Once
 * all rows are written, the numeric UpdateColumnSeparatorCollection overload turns each
 * placeholder into padding spaces. ReplaceColumnSeparators then swaps the padding into the text so
 * the second column lines up.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
    /// <summary>
    /// GetCodeDescription, used here for every code-to-text lookup, comes from the OutputFormatter
    /// base class.
    /// </summary>
    public class EligibilityBenefitsOutputFormatter : OutputFormatter
    {
        /// <summary>
        /// Source of every table; it must be set before OutputGroupAsText is called, because it is
        /// dereferenced there without a null check.
        /// </summary>
        private GroupedEligibilityBenefits _groupedBenefits;
        
        public GroupedEligibilityBenefits GroupedBenefits
        {
            get { return _groupedBenefits; }
            set { _groupedBenefits = value; }
        }
        
        /// <summary>
        /// Returns the table text for one group. A group with no benefits gives an empty string,
        /// and so does a group value that no case handles, since the list is then never used.
        /// </summary>
        public string OutputGroupAsText(EligibilityBenefitGroup group)
        {
            List<ParsedEligibilityBenefit> benefits = _groupedBenefits.GetBenefitGroup(group);
            string formattedBenefits = string.Empty;
            
            switch (group)
            {
                case EligibilityBenefitGroup.EligibilityStatus:
                    formattedBenefits = FormatEligibilityStatus(benefits);
                    break;
                case EligibilityBenefitGroup.MedicalBenefitLimitations:
                    formattedBenefits = FormatMedicalBenefitLimitations(benefits);
                    break;
                case EligibilityBenefitGroup.MedicalCoInsurance:
                    formattedBenefits = FormatMedicalCoInsurance(benefits);
                    break;
                case EligibilityBenefitGroup.MedicalCoPayments:
                    formattedBenefits = FormatMedicalCoPayments(benefits);
                    break;
                case EligibilityBenefitGroup.MedicalOutOfPocketMaximums:
                    formattedBenefits = FormatMedicalOutOfPocketMaximums(benefits);
                    break;
            }
            
            return formattedBenefits;
        }

        /// <summary>
        /// Each row holds the status text, possibly followed by an "as of" date, and the benefit's
        /// coverage description in the second column.
        /// </summary>
        private string FormatEligibilityStatus(List<ParsedEligibilityBenefit> benefits)
        {
            StringBuilder formattedBenefits = new StringBuilder();
            string column1 = string.Empty;
            string column2Name = string.Empty;
            string columnHeaders = string.Empty;
            string column1_value = string.Empty;
            // Number of characters before the second column begins on every row; it starts at 60
            // and only grows, to a value's length plus 3, when a first-column value is longer than
            // the current width.
            int column1_space = 60;
            DateTime dateCheck;
            // Placeholder written between the two columns; LENGTH records how many characters come
            // before it on that row, so the padding can be worked out later. With colid 1 and a
            // first column of "Active", it reads "<COLUMNSEPARATOR COLUMN=1 LENGTH=6>".
            string column_separator = "<COLUMNSEPARATOR COLUMN={0} LENGTH={1}>";
            string colsep = string.Empty;
            // Holds one entry per distinct placeholder; rows whose first columns have equal length
            // share a key, and the values only become padding after every row is known.
            Dictionary<string, string> column_separators = new Dictionary<string, string>();
            int colid = 1;
            
            // An empty list writes nothing, not even a header, so the method returns an empty
            // string.
            if (benefits.Count > 0)
            {
                column1 = "Eligibility Status";
                column2Name = "Plan Coverage Description";
                // The header has its own placeholder: "Eligibility Status" is 18 characters, so
                // with the final width of 60 it is replaced by 42 spaces and the second header
                // starts at character 61.
                colsep = string.Format(column_separator, colid, column1.Length);
                UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                columnHeaders = column1 + colsep + column2Name;
                
                formattedBenefits.Append(string.Format("\n{0}\n", columnHeaders));
                // The underline row reuses the header's placeholder, so its second run of '¯' sits
                // directly under the second header.
                formattedBenefits.Append('¯', column1.Length);
                formattedBenefits.Append(colsep);
                formattedBenefits.Append('¯', column2Name.Length);
                formattedBenefits.Append("\n");
                
                foreach (ParsedEligibilityBenefit benefit in benefits)
                {
					// An entry with qualifier "357" whose date (the last of an RD8 range) has passed
					// is described as information code "6"; the benefit itself keeps its code.
					string informationCode = benefit.InformationCode;
					if (benefit.DateQualifier == "357")
					{
						// DatePeriod must hold at least eight characters that end in a yyyyMMdd
						// date, or Substring or ParseExact throws.
						DateTime expirationDate = DateTime.ParseExact(benefit.DatePeriod.Substring(benefit.DatePeriod.Length - 8), "yyyyMMdd", new System.Globalization.CultureInfo("en-US"));
						
						// The parsed date has no time part, so it is midnight at the start of that
						// day; an end date of today already counts as passed.
						if (DateTime.Now > expirationDate)
						{
							informationCode = "6";
						}
					}
					
                    // The status text comes from code table 7, keyed by the information code. It
                    // has to come after the expiry rewrite above.
                    column1_value = GetCodeDescription(7, informationCode);
					
					// The suffix needs a non-empty DatePeriod and a DatePeriodAsSingleDate that
					// parses under the current culture, but the text shown is built from
					// DatePeriod, using the Date_CCYYMMDD input format and the Date_MMDDCCYY
					// output format of EdiFormatter.
					if (!benefit.DatePeriod.Equals(string.Empty) && DateTime.TryParse(benefit.DatePeriodAsSingleDate, out dateCheck))
					{
						column1_value = column1_value + " (as of " + EdiFormatter.FormatValue(benefit.DatePeriod, EdiInputFormat.Date_CCYYMMDD, EdiOutputFormat.Date_MMDDCCYY) + ")";
					}
					
                    formattedBenefits.Append(string.Format("{0}", column1_value));
                    
                    // Growing to length plus 3 leaves at least three spaces before the second
                    // column; a 70-character status raises the width from 60 to 73. Rows already
                    // written are still aligned, because padding is applied only at the end.
                    if (column1_value.Length > column1_space)
                    {
                        column1_space = column1_value.Length + 3;
                    }
                    
                    // This row's placeholder carries its own first-column length; colid stays 1
                    // for the whole table.
                    colsep = string.Format(column_separator, colid, column1_value.Length);
                    UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                    formattedBenefits.Append(colsep);
                    formattedBenefits.Append(benefit.CoverageDescription);
                    formattedBenefits.Append("\n");
                }
            }

            // Runs after the loop so that every placeholder, the header's included, is padded to
            // the final width rather than to the width known when its row was written.
            UpdateColumnSeparatorCollection(column_separators, colid, column1_space);
            return ReplaceColumnSeparators(column_separators, formattedBenefits.ToString());
        }
        
        /// <summary>
        /// Limitations table. The first column is either the service-type description or the
        /// message, chosen by the criterion the parser set. Benefits with any other
        /// criterion are skipped silently.
        /// </summary>
        private string FormatMedicalBenefitLimitations(List<ParsedEligibilityBenefit> benefits)
        {
            StringBuilder formattedBenefits = new StringBuilder();
            string column1 = string.Empty;
            string column2Name = string.Empty;
            string columnHeaders = string.Empty;
            string column1_value = string.Empty;
            int column1_space = 60;
            string column_separator = "<COLUMNSEPARATOR COLUMN={0} LENGTH={1}>";
            string colsep = string.Empty;
            Dictionary<string, string> column_separators = new Dictionary<string, string>();
            int colid = 1;
            
            if (benefits.Count > 0)
            {
                column1 = "Medical Benefit Limitations";
                column2Name = "Amount";
                colsep = string.Format(column_separator, colid, column1.Length);
                UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                columnHeaders = column1 + colsep + column2Name;
                
                formattedBenefits.Append(string.Format("\n{0}\n", columnHeaders));
                formattedBenefits.Append('¯', column1.Length);
                formattedBenefits.Append(colsep);
                formattedBenefits.Append('¯', column2Name.Length);
                formattedBenefits.Append("\n");
                
                foreach (ParsedEligibilityBenefit benefit in benefits)
                {
                    // Service-type rows take their first column from code table 6, keyed by
                    // ServiceType, while the UsingMessage branch below uses the Message text as
                    // is; the width tracking and the second column are built the same way in both.
                    if (benefit.FormattingCriteria == EligibilityBenefitCriteria.UsingServiceType)
                    {
                        column1_value = GetCodeDescription(6, benefit.ServiceType);
                        formattedBenefits.Append(column1_value);
                        
                        if (column1_value.Length > column1_space)
                        {
                            column1_space = column1_value.Length + 3;
                        }
                        
                        colsep = string.Format(column_separator, colid, column1_value.Length);
                        UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                        formattedBenefits.Append(colsep);
                        
                        // Quantity, qualifier text and " per " period: a quantity of 10 and
                        // qualifier text "Visits" read "10 Visits". Any missing part is left out.
                        if (!benefit.Quantity.Equals(string.Empty))
                        {
                            // The trailing space separates the quantity from the qualifier text,
                            // so a quantity with no qualifier leaves the row ending in a space.
                            formattedBenefits.Append(benefit.Quantity + " ");
                        }
                        
                        if (!benefit.QuantityQualifier.Equals(string.Empty))
                        {
                            formattedBenefits.Append(GetCodeDescription(10, benefit.QuantityQualifier));
                        }
                        
                        // A time period qualifier adds " per " and its code table 9 text: a
                        // quantity of 10, qualifier text "Visits" and period text "Year" read "10
                        // Visits per Year".
                        if (!benefit.TimePeriodQualifier.Equals(string.Empty))
                        {
                            formattedBenefits.Append(" per ");
                            formattedBenefits.Append(GetCodeDescription(9, benefit.TimePeriodQualifier));
                        }
                        
                        formattedBenefits.Append("\n");
                    }
                    else if (benefit.FormattingCriteria == EligibilityBenefitCriteria.UsingMessage)
                    {
                        // Message rows put the benefit's Message in the first column unchanged.
                        column1_value = benefit.Message;
                        formattedBenefits.Append(column1_value);
                        
                        if (column1_value.Length > column1_space)
                        {
                            column1_space = column1_value.Length + 3;
                        }
                        
                        colsep = string.Format(column_separator, colid, column1_value.Length);
                        UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                        formattedBenefits.Append(colsep);
                        
                        if (!benefit.Quantity.Equals(string.Empty))
                        {
                            formattedBenefits.Append(benefit.Quantity + " ");
                        }
                        
                        if (!benefit.QuantityQualifier.Equals(string.Empty))
                        {
                            formattedBenefits.Append(GetCodeDescription(10, benefit.QuantityQualifier));
                        }
                        
                        if (!benefit.TimePeriodQualifier.Equals(string.Empty))
                        {
                            formattedBenefits.Append(" per ");
                            formattedBenefits.Append(GetCodeDescription(9, benefit.TimePeriodQualifier));
                        }
                        
                        formattedBenefits.Append("\n");
                    }
                }
            }
            
            // Padding is fixed only once every row is written, as in the other tables.
            UpdateColumnSeparatorCollection(column_separators, colid, column1_space);
            return ReplaceColumnSeparators(column_separators, formattedBenefits.ToString());
        }

        /// <summary>
        /// Each row's first column is the service-type text or the message, followed by the
        /// coverage description and the network text in parentheses, and the second column is the
        /// percent; benefits with neither criterion add no row.
        /// </summary>
        private string FormatMedicalCoInsurance(List<ParsedEligibilityBenefit> benefits)
        {
            StringBuilder formattedBenefits = new StringBuilder();
            string column1 = string.Empty;
            string column2Name = string.Empty;
            string columnHeaders = string.Empty;
            string column1_value = string.Empty;
            int column1_space = 60;
            string column_separator = "<COLUMNSEPARATOR COLUMN={0} LENGTH={1}>";
            string colsep = string.Empty;
            Dictionary<string, string> column_separators = new Dictionary<string, string>();
            int colid = 1;
            
            if (benefits.Count > 0)
            {
                column1 = "Medical Coinsurance";
                column2Name = "Amount";
                colsep = string.Format(column_separator, colid, column1.Length);
                UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                columnHeaders = column1 + colsep + column2Name;
                
                formattedBenefits.Append(string.Format("\n{0}\n", columnHeaders));
                formattedBenefits.Append('¯', column1.Length);
                formattedBenefits.Append(colsep);
                formattedBenefits.Append('¯', column2Name.Length);
                formattedBenefits.Append("\n");
                
                foreach (ParsedEligibilityBenefit benefit in benefits)
                {
                    if (benefit.FormattingCriteria == EligibilityBenefitCriteria.UsingServiceType)
                    {
                        column1_value = GetCodeDescription(6, benefit.ServiceType);
                        
                        // Optional parts are appended in a fixed order: service text S, coverage
                        // description C and network text N from code table 16 give "S (C) (N)",
                        // and any empty part is left out.
                        if (!benefit.CoverageDescription.Equals(string.Empty))
                        {
                            column1_value = column1_value + " (" + benefit.CoverageDescription + ")";
                        }
                        
                        if (!benefit.InNetwork.Equals(string.Empty))
                        {
                            column1_value = column1_value + " (" + GetCodeDescription(16, benefit.InNetwork) + ")";
                        }

                        formattedBenefits.Append(column1_value);
                        
                        // The width check runs on the full value, parentheses included, so a long
                        // coverage description can widen the column.
                        if (column1_value.Length > column1_space)
                        {
                            column1_space = column1_value.Length + 3;
                        }
                        
                        colsep = string.Format(column_separator, colid, column1_value.Length);
                        UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                        formattedBenefits.Append(colsep);
                        // The second column is Percent, formatted by EdiFormatter with the
                        // PercentAvailable output format.
                        formattedBenefits.Append(EdiFormatter.FormatValue(benefit.Percent, EdiOutputFormat.PercentAvailable));

                        formattedBenefits.Append("\n");
                    }
                    else if (benefit.FormattingCriteria == EligibilityBenefitCriteria.UsingMessage)
                    {
                        // Message rows build the same parenthesised suffixes onto the Message
                        // text.
                        column1_value = benefit.Message;
                        
                        if (!benefit.CoverageDescription.Equals(string.Empty))
                        {
                            column1_value = column1_value + " (" + benefit.CoverageDescription + ")";
                        }
                        
                        if (!benefit.InNetwork.Equals(string.Empty))
                        {
                            column1_value = column1_value + " (" + GetCodeDescription(16, benefit.InNetwork) + ")";
                        }

                        formattedBenefits.Append(column1_value);
                        
                        if (column1_value.Length > column1_space)
                        {
                            column1_space = column1_value.Length + 3;
                        }
                        colsep = string.Format(column_separator, colid, column1_value.Length);
                        UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                        formattedBenefits.Append(colsep);
                        formattedBenefits.Append(EdiFormatter.FormatValue(benefit.Percent, EdiOutputFormat.PercentAvailable));

                        formattedBenefits.Append("\n");
                    }
                }
            }
            
            UpdateColumnSeparatorCollection(column_separators, colid, column1_space);
            return ReplaceColumnSeparators(column_separators, formattedBenefits.ToString());            
        }

        /// <summary>
        /// Same layout and selection as the coinsurance table, but the second column is
        /// MonetaryAmount, formatted by EdiFormatter as Currency.
        /// </summary>
        private string FormatMedicalCoPayments(List<ParsedEligibilityBenefit> benefits)
        {
            StringBuilder formattedBenefits = new StringBuilder();
            string column1 = string.Empty;
            string column2Name = string.Empty;
            string columnHeaders = string.Empty;
            string column1_value = string.Empty;
            int column1_space = 60;
            string column_separator = "<COLUMNSEPARATOR COLUMN={0} LENGTH={1}>";
            string colsep = string.Empty;
            Dictionary<string, string> column_separators = new Dictionary<string, string>();
            int colid = 1;
            
            if (benefits.Count > 0)
            {
                column1 = "Medical Copayments";
                column2Name = "Amount";
                colsep = string.Format(column_separator, colid, column1.Length);
                UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                columnHeaders = column1 + colsep + column2Name;
                
                formattedBenefits.Append(string.Format("\n{0}\n", columnHeaders));
                formattedBenefits.Append('¯', column1.Length);
                formattedBenefits.Append(colsep);
                formattedBenefits.Append('¯', column2Name.Length);
                formattedBenefits.Append("\n");
                
                foreach (ParsedEligibilityBenefit benefit in benefits)
                {
                    if (benefit.FormattingCriteria == EligibilityBenefitCriteria.UsingServiceType)
                    {
                        column1_value = GetCodeDescription(6, benefit.ServiceType);
                        
                        if (!benefit.CoverageDescription.Equals(string.Empty))
                        {
                            column1_value = column1_value + " (" + benefit.CoverageDescription + ")";
                        }
                        
                        if (!benefit.InNetwork.Equals(string.Empty))
                        {
                            column1_value = column1_value + " (" + GetCodeDescription(16, benefit.InNetwork) + ")";
                        }
                        
                        formattedBenefits.Append(column1_value);
                        
                        if (column1_value.Length > column1_space)
                        {
                            column1_space = column1_value.Length + 3;
                        }
                        
                        colsep = string.Format(column_separator, colid, column1_value.Length);
                        UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                        formattedBenefits.Append(colsep);
                        formattedBenefits.Append(EdiFormatter.FormatValue(benefit.MonetaryAmount, EdiOutputFormat.Currency));

                        formattedBenefits.Append("\n");
                    }
                    else if (benefit.FormattingCriteria == EligibilityBenefitCriteria.UsingMessage)
                    {
                        column1_value = benefit.Message;
                        
                        if (!benefit.CoverageDescription.Equals(string.Empty))
                        {
                            column1_value = column1_value + " (" + benefit.CoverageDescription + ")";
                        }
                        
                        if (!benefit.InNetwork.Equals(string.Empty))
                        {
                            column1_value = column1_value + " (" + GetCodeDescription(16, benefit.InNetwork) + ")";
                        }

                        formattedBenefits.Append(column1_value);
                        
                        if (column1_value.Length > column1_space)
                        {
                            column1_space = column1_value.Length + 3;
                        }
                        colsep = string.Format(column_separator, colid, column1_value.Length);
                        UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                        formattedBenefits.Append(colsep);
                        formattedBenefits.Append(EdiFormatter.FormatValue(benefit.MonetaryAmount, EdiOutputFormat.Currency));

                        formattedBenefits.Append("\n");
                    }
                }
            }
            
            UpdateColumnSeparatorCollection(column_separators, colid, column1_space);
            return ReplaceColumnSeparators(column_separators, formattedBenefits.ToString());            
        }

        /// <summary>
        /// Unlike the other amount tables, every benefit in the list gets a row whatever its
        /// FormattingCriteria; the first column is the code table 5 text keyed by CoverageLevel,
        /// with network text in parentheses when present.
        /// </summary>
        private string FormatMedicalOutOfPocketMaximums(List<ParsedEligibilityBenefit> benefits)
        {
            StringBuilder formattedBenefits = new StringBuilder();
            string column1 = string.Empty;
            string column2Name = string.Empty;
            string columnHeaders = string.Empty;
            string column1_value = string.Empty;
            int column1_space = 60;
            string column_separator = "<COLUMNSEPARATOR COLUMN={0} LENGTH={1}>";
            string colsep = string.Empty;
            Dictionary<string, string> column_separators = new Dictionary<string, string>();
            int colid = 1;
            
            if (benefits.Count > 0)
            {
                column1 = "Medical Out-of-Pocket Maximums";
                column2Name = "Amount";
                colsep = string.Format(column_separator, colid, column1.Length);
                UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                columnHeaders = column1 + colsep + column2Name;
                
                formattedBenefits.Append(string.Format("\n{0}\n", columnHeaders));
                formattedBenefits.Append('¯', column1.Length);
                formattedBenefits.Append(colsep);
                formattedBenefits.Append('¯', column2Name.Length);
                formattedBenefits.Append("\n");
                
                foreach (ParsedEligibilityBenefit benefit in benefits)
                {
                   column1_value = GetCodeDescription(5, benefit.CoverageLevel);
                        
                    if (!benefit.InNetwork.Equals(string.Empty))
                    {
                        column1_value = column1_value + " (" + GetCodeDescription(16, benefit.InNetwork) + ")";
                    }
                        
                    formattedBenefits.Append(column1_value);
                        
                    if (column1_value.Length > column1_space)
                    {
                        column1_space = column1_value.Length + 3;
                    }
                    
                    colsep = string.Format(column_separator, colid, column1_value.Length);
                    UpdateColumnSeparatorCollection(column_separators, colsep, string.Empty);
                    formattedBenefits.Append(colsep);
                    formattedBenefits.Append(EdiFormatter.FormatValue(benefit.MonetaryAmount, EdiOutputFormat.Currency));
                    
                    // The amount can be followed by " per " and the code table 9 text of
                    // TimePeriodQualifier.
                    if (!benefit.TimePeriodQualifier.Equals(string.Empty))
                    {
                        formattedBenefits.Append(" per ");
                        formattedBenefits.Append(GetCodeDescription(9, benefit.TimePeriodQualifier));
                    }
                        
                    formattedBenefits.Append("\n");
                }
            }
            
            UpdateColumnSeparatorCollection(column_separators, colid, column1_space);
            return ReplaceColumnSeparators(column_separators, formattedBenefits.ToString());            
        }

        /// <summary>
        /// Adds the key or overwrites its value, so the equal keys produced by rows of the same
        /// length never cause a duplicate-key exception. Every call in this class passes an empty
        /// value; the padding is filled in by the other overload.
        /// </summary>
        private void UpdateColumnSeparatorCollection(Dictionary<string, string> colSeparators, string key, string value)
        {
            if (colSeparators.ContainsKey(key))
            {
                colSeparators[key] = value;
            }
            else
            {
                colSeparators.Add(key, value);
            }
        }

        /// <summary>
        /// Sets each placeholder's padding to maxWidth minus its LENGTH number, in spaces. For
        /// "&lt;COLUMNSEPARATOR COLUMN=1 LENGTH=18&gt;" with maxWidth 60 the value becomes 42
        /// spaces; a LENGTH equal to or above maxWidth gives an empty string, so the second column
        /// follows the first with no gap.
        /// </summary>
        private void UpdateColumnSeparatorCollection(Dictionary<string, string> colSeparators, int columnID, int maxWidth)
        {
            // Values are reassigned inside the loop, so the loop walks a copy of the keys instead
            // of the live Keys collection.
            string[] sepKeys = new string[colSeparators.Keys.Count];
            colSeparators.Keys.CopyTo(sepKeys, 0);
            
            for (int i = 0; i < sepKeys.Length; i++)
            {
                // The COLUMN number runs from just after its '=' to the next space; a key whose
                // number does not parse as an integer keeps its current value.
                int colStartPosition = sepKeys[i].IndexOf("COLUMN=");
                int colIDStartPosition = sepKeys[i].IndexOf("=", colStartPosition) + 1;
                int colIDEndPosition = sepKeys[i].IndexOf(" ", colIDStartPosition);
                int colID;
                
                if (int.TryParse(sepKeys[i].Substring(colIDStartPosition, (colIDEndPosition - colIDStartPosition)), out colID))
                {
                    int colLengthStartPosition = sepKeys[i].IndexOf("LENGTH=");
                    int colLengthPosition = sepKeys[i].IndexOf("=", colLengthStartPosition) + 1;
                    // The LENGTH number ends one character before the end of the key, which drops
                    // the closing '>'.
                    int colLengthEndPosition = sepKeys[i].Length - 1;
                    int colLength;
                    
                    if (int.TryParse(sepKeys[i].Substring(colLengthPosition, (colLengthEndPosition - colLengthPosition)), out colLength))
                    {
                        int newLength = maxWidth - colLength;
                        string spaces = string.Empty;
                        
                        if (newLength > 0)
                        {
                            // PadRight on an empty string yields exactly newLength spaces.
                            spaces = "".PadRight(newLength);
                        }
                        
                        colSeparators[sepKeys[i]] = spaces;
                    }
                }
            }
        }
        
        /// <summary>
        /// Replaces every occurrence of each placeholder with its padding. Each key ends in '&gt;',
        /// so "LENGTH=1&gt;" cannot match inside "LENGTH=18&gt;", and the order in which the
        /// dictionary is walked does not change the result.
        /// </summary>
        private string ReplaceColumnSeparators(Dictionary<string, string> columnSeparators, string formattedString)
        {
            StringBuilder tempString = new StringBuilder(formattedString);
            
            string key;
            string value;
            
            foreach (KeyValuePair<string, string> obj in columnSeparators)
            {
                key = obj.Key;
                value = obj.Value;
                tempString.Replace(key, value);
            }
            
            return tempString.ToString();
        }
    }
}
