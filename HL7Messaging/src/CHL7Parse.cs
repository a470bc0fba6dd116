/*
 * Splits a received HL7 message into segments, parses each one and adds the recognized ones to a
 * CParsedMessage. The constructor stores the text with trailing CR/LF removed and starts with
 * default delimiters. Parse then requires the first segment to be a message header of Scheduler,
 * Financial or ACK type. It copies that header's delimiters into the shared delimiter object and
 * parses the segments in turn with them, the header included. Results come back through the return
 * value, ErrorMsg, MessageType, EventType and ParsedMessage.ParsedOk.
 */
using System;
using BelriBex.Common;
using BelriBex.Common.HL7;
using BelriBex.Common.HL7.SegmentParsers;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;


namespace HL7Messaging
{
    public class CHL7Parse
    {
        /// <summary>
        /// HL7 segments are separated by a carriage return (0x0D).
        /// </summary>
        const char SEGMENTTERMINATOR = (char)0x0D;
        public eTargetSystem EMR { get; set; }

        private string m_HL7Message = "";
        private string[] m_Segments; 
        private CSegmentDelimiters SegmentDelimiters;
        public eHL7MessageType MessageType;
        public eHL7EventType EventType;
        public string ErrorMsg = "Unknown Error";
        public bool AckResult;


        public CHL7Parse(string HL7Message){
            InitParse(HL7Message);
        }

        public void InitParse(string HL7Message){        
            // Trimming trailing CR/LF keeps the split from producing an empty last segment; the
            // log line below still records the untrimmed text.
            m_HL7Message = HL7Message.TrimEnd('\r', '\n');
            SegmentDelimiters = new CSegmentDelimiters();
            if (ApplicationSettings.appSettings().LogMessageData) BelriBexLogging.WriteMessageLogFile("Received Message:\r\n" + HL7Message + "\r\n");
        }

        public bool Parse(CParsedMessage ParsedMessage){
            ParsedMessage.Message = m_HL7Message;

            m_Segments = m_HL7Message.Split(SEGMENTTERMINATOR);
            // If splitting on CR yields one piece, the separators may be LF, so LF is mapped to CR
            // and the split retried; a message that still gives one piece throws rather than
            // returning false.
            if (m_Segments.Length <= 1) {
                string tmpMessage = m_HL7Message.Replace('\n','\r');
                m_Segments = tmpMessage.Split(SEGMENTTERMINATOR);
                if (m_Segments.Length <= 1) throw new Exception("Message does not have at least 2 segments in it: Message: " + tmpMessage);
            }
            // EMR is set on the CSegmentParser class itself, not on an instance, so it carries
            // over to every later parse through that class.
            CSegmentParser.EMR = this.EMR;
            // The header is parsed with default delimiters, because its own delimiters are not
            // known yet.
            CHL7Segment seg = CSegmentParser.Parse(m_Segments[0], SegmentDelimiters);

            if (ApplicationSettings.appSettings().LogEvents) BelriBexLogging.WriteEventLogFile("Finished parsing message; segment type: " + seg.SegmentType.ToString());

            if (seg.SegmentType != eSegmentType.Message) return false; // must contain the message segment

            CMessageSegment messageSegment = (CMessageSegment)seg; 
            string messageTime = messageSegment.MessageTime;
            if (ApplicationSettings.appSettings().LogEvents) BelriBexLogging.WriteEventLogFile("Parsed message type: " + messageSegment.MessageType.ToString());
            // Only these three types go on; any other is logged and returns false before
            // MessageType and EventType are set.
            switch (messageSegment.MessageType)
            {
                case eHL7MessageType.Scheduler:
                    // do nothing for now
                    break;
                case eHL7MessageType.Financial:
                    // do nothing for now
                    break;
                case eHL7MessageType.ACK:
                    // do nothing, I should be receiving an acknowlegement
                    break;
                default:
                    BelriBexLogging.WriteErrorLogFile("Unknown message type received: " + messageSegment.MessageType.ToString());
                    return false; // bad message type
            }
            MessageType = messageSegment.MessageType;
            EventType = messageSegment.EventType;

            // The header's delimiters replace the defaults so that the loop parses every segment
            // with them.
            SegmentDelimiters.ComponentDelimiter = messageSegment.ComponentDelimiter;
            SegmentDelimiters.EscapeDelimiter = messageSegment.EscapeDelimiter;
            SegmentDelimiters.RepetitionDelimiter = messageSegment.RepetitionDelimiter;
            SegmentDelimiters.SubcomponentDelimiter = messageSegment.SubcomponentDelimiter;

            // Starts at 1, so diagnosis segments before any financial segment get parent 1; for
            // example, a financial segment with order 3 followed by two diagnosis segments gives
            // both parent 3.
            int currentProcessingOrder = 1; // ordering of input data 
            foreach (string segmentText in m_Segments)
            {
                CHL7Segment segment = CSegmentParser.Parse(segmentText, SegmentDelimiters);
                // A failing segment stops the parse with ErrorMsg set, and segments already added
                // stay in ParsedMessage; only for the MedTouch product are unknown segment types
                // skipped instead.
                if (!segment.ParsedSuccessfully)
                {
                    if (ApplicationSettings.appSettings().CoreProduct.ToUpper() == EProducts.MedTouch.ToString().ToUpper()
                        && segment.SegmentType == eSegmentType.Unknown)
                        continue; // skip unknown segments
                    if(ApplicationSettings.appSettings().LogEvents) BelriBexLogging.WriteEventLogFile("segment failed to parse: " + segment);
                    ErrorMsg = segment.ParseError + System.Environment.NewLine + segment.ToString();
                    return false;
                }

                if (segment.SegmentType == eSegmentType.Financial)
                {
                    CFinancialTransactionSegment financialSegment = (CFinancialTransactionSegment)segment;
                    currentProcessingOrder = financialSegment.ProcessingOrder;
                }

                if (segment.SegmentType == eSegmentType.Diagnosis)
                {
                    CDiagnosisSegment diagnosisSegment = (CDiagnosisSegment)segment;
                    diagnosisSegment.ParentSequenceNumber = currentProcessingOrder;
                }

                // schedule segment handled as a special case for medical, as medical includes the
                // message header as part of the schedule event, which suffers for the lack of a time hack
                // so we parse that here
                if (ApplicationSettings.appSettings().CoreProduct.ToLower(System.Globalization.CultureInfo.CurrentCulture) == "quadero"
                    && segment.SegmentType == eSegmentType.Schedule)
                {
                    // The appointment time comes from the header's message time; the break then
                    // leaves later segments unparsed and unadded.
                    ScheduleSegment scheduleSegment = (ScheduleSegment)segment;
                    scheduleSegment.AppointmentTime = Utils.HL7TimeStampToDT(messageTime);
                    ParsedMessage.Add(segment);
                    break; // we want to get out of this loop
                }

                // Unknown segments that parsed successfully are dropped without error.
                if (segment.SegmentType != eSegmentType.Unknown)
                {
                    ParsedMessage.Add(segment);
                }
            }
            // ParsedOk is set only here, after a full pass or the schedule break.
            ParsedMessage.ParsedOk = true;
            return true;
        }

    }
}
