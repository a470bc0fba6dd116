/*
 * Builds plain-text error messages from a request validation, an interchange acknowledgement or a
 * functional acknowledgement, turning each code into text through GetCodeDescription from the
 * OutputFormatter base class. A request validation gives one line, and an interchange
 * acknowledgement gives text only for code "R". A functional acknowledgement gives a block per
 * transaction note, followed by trailer lines chosen by acknowledgement code.
 */
using System;
using System.Text;

namespace BelriBex.Shared.EdiProcessor.Edi271.DataTransformation
{
    public class ErrorOutputFormatter : OutputFormatter
    {
        public string FormatRequestValidationError(RequestValidation validation)
        {
            string retVal = string.Empty;
            // One line: the rejection code's text from table 3, a space, then the follow-up code's
            // text from table 4.
            retVal = string.Format("{0} {1}\n", GetCodeDescription(3, validation.RejectionCode), GetCodeDescription(4, validation.FollowUpCode));
            return retVal;
        }
        
        public string FormatAcknowledgementError(InterchangeAcknowledgement acknowledgement)
        {
            string retVal = string.Empty;

            // Only code "R", after trimming spaces, yields text, taken from table 2 and keyed by
            // NoteCode; any other code returns an empty string.
            if (acknowledgement.Code.Trim().Equals("R"))
            {
                retVal = string.Format("{0}", GetCodeDescription(2, acknowledgement.NoteCode));
            }
            
            return retVal;                   
        }
        
        /// <summary>
        /// Each notes entry of each transaction gets its own underlined "Segment Notes" heading,
        /// and each element note under it repeats an indented "Element Notes" heading. With no
        /// transactions and a group code outside the listed ones, the result is an empty string.
        /// </summary>
        public string FormatAcknowledgementError(FunctionalAcknowledgement acknowledgement)
        {
            StringBuilder retVal = new StringBuilder();
            
            
            foreach (FunctionalAcknowledgementTransaction transaction in acknowledgement.Transactions)
            {
                foreach (FunctionalAcknowledgementTransactionNotes notes in transaction.Notes)
                {                   
                    string column1Name = "Segment Notes";
                    string indent = string.Empty;
                    retVal.AppendFormat("{0}\n", column1Name);
                    retVal.Append('¯', column1Name.Length);
                    retVal.AppendFormat("\nSegment Syntax Error: {0}\n", GetCodeDescription(12, notes.SegmentNote.SyntaxErrorCode));
                    retVal.AppendFormat("Loop ID: {0}\nSegment ID: {1}\nSegment Position: {2}\n", notes.SegmentNote.LoopIdCode, notes.SegmentNote.IdCode, notes.SegmentNote.SegmentPosition);
                                        
                    foreach (FunctionalAcknowledgementElementNote elementNote in notes.ElementNotes)
                    {
                        column1Name = "Element Notes";
                        // Five spaces set the element-note lines apart from the segment lines
                        // above them.
                        indent = "     ";
                        retVal.AppendFormat("\n{0}{1}", indent, column1Name);
                        retVal.AppendFormat("\n{0}", indent);
                        retVal.Append('¯', column1Name.Length);
                        retVal.AppendFormat("\n{0}Error Code: {1}", indent, GetCodeDescription(13, elementNote.ErrorCode));
                        retVal.AppendFormat("\n{0}Reference Number: {1}", indent, elementNote.ReferenceNumber);
                        retVal.AppendFormat("\n{0}Segment Position: {1}", indent, elementNote.SegmentPosition);
                        retVal.AppendFormat("\n{0}Bad Data Element: {1}\n", indent, elementNote.BadDataElement);
                    }
                }

                // After its notes, a transaction whose trailer code is M, R, W or X adds one line
                // with the table 14 text of SyntaxErrorCode1.
                if (transaction.Trailer.AcknowledgementCode.Equals("M") ||
                    transaction.Trailer.AcknowledgementCode.Equals("R") || 
                    transaction.Trailer.AcknowledgementCode.Equals("W") ||
                    transaction.Trailer.AcknowledgementCode.Equals("X"))
                {
                 	retVal.AppendFormat("{0}\n", GetCodeDescription(14, transaction.Trailer.SyntaxErrorCode1)); 
                }
            }

            // The group trailer is checked once, after all transactions; its code list also
            // includes P, and it adds the table 15 text of ErrorCode1.
            if (acknowledgement.GroupTrailer.GroupAcknowledgementCode.Equals("M") ||
                acknowledgement.GroupTrailer.GroupAcknowledgementCode.Equals("P") ||
                acknowledgement.GroupTrailer.GroupAcknowledgementCode.Equals("R") ||
                acknowledgement.GroupTrailer.GroupAcknowledgementCode.Equals("W") ||
                acknowledgement.GroupTrailer.GroupAcknowledgementCode.Equals("X"))
            {
            	retVal.AppendFormat("{0}\n", GetCodeDescription(15, acknowledgement.GroupTrailer.ErrorCode1));  
            }
                 
            return retVal.ToString();
        }
    }
}
