/*
 * Parses an ANSI X12 997 acknowledgement file and shows it, or any other report file, in a
 * WinForms ReportViewer. ANSIX12_997_Envelope splits the raw text into Segment objects, keeps the
 * ISA, IEA and TA1 control segments, and groups everything between each GS and GE into an
 * ANSIX12_997. ReportAckCollection turns each group into a ReportAck keyed by transaction ID, then
 * reads a matching .TCH file under the practice data directory to attach the chart number, segment
 * text and line of the first reported error. The form's Load handler builds that collection for
 * "XA" reports and binds it to the 997 layout; other report types bind the ReportFile itself to
 * the default layout. The checkbox marks an unprocessed report as processed through the
 * ReportManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using BelriBex.Common;
using BelriBex.Common.Logging;
using BelriBex.Common.Utilities;
using Microsoft.Reporting.WinForms;
using System.IO;
using System.Diagnostics;

namespace BelriBex.Shared.Forms.Reports
{
    public class ReportFileBrowser : Form
    {
        #region ANSI X12 997 File 


        /// <summary>
        /// Holds one parsed 997 file. All parsing happens in the constructor, so ISA, IEA, TAI and
        /// ACKS are filled as soon as the object exists.
        /// </summary>
        public class ANSIX12_997_Envelope
        {
            string sFileContents = string.Empty;
            string[] arrRows = null;
            string[] arrFields = null;
            /// <summary>
            /// The ISA, IEA and TA1 fields are set only by IsControlSegment; if a segment name
            /// repeats, the last one read replaces the earlier one.
            /// </summary>
            Segment segment_ISA = null;
            Segment segment_IEA = null;
            Segment segment_TA1 = null;
            /// <summary>
            /// The group currently being filled; it is replaced at each GS and added to
            /// AckCollection at the matching GE.
            /// </summary>
            ANSIX12_997 current_ansi_997 = null;

            /// <summary>
            /// One entry per GS/GE pair, in file order.
            /// </summary>
            List<ReportFileBrowser.ANSIX12_997> AckCollection = new List<ANSIX12_997>();

            /// <summary>
            /// Parsing runs here, so any exception from a malformed file is thrown by the
            /// constructor itself.
            /// </summary>
            public ANSIX12_997_Envelope(string sData)
            {
                sFileContents = sData;
                ParseFile();
            }

            public List<ReportFileBrowser.ANSIX12_997> ACKS
            {
                get
                {
                    return AckCollection;
                }
            }

            private void ParseFile()
            {
                // Regex to remove extra white space, and tabs.
                System.Text.RegularExpressions.Regex whiteSpace = new System.Text.RegularExpressions.Regex(@"\s+");
                string segmentName;
                // '~' ends a segment and '*' separates its fields, so "AK1*HC*123~" becomes the
                // row "AK1*HC*123" and then the fields "AK1", "HC" and "123".
                arrRows = sFileContents.Split('~');

                for (int i = 0; i < arrRows.Length; i++)
                {
                    arrFields = arrRows[i].Split('*');

                    // Remove white spaces, and tabs.
                    arrFields[0] = whiteSpace.Replace(arrFields[0], @" ").Trim();

                    // Whitespace is collapsed only in field 0, so a name such as "\r\nGS" left
                    // over from a line break becomes "GS"; the other fields keep their text
                    // unchanged.
                    segmentName = arrFields[0];

                    // ISA, IEA and TA1 are stored on the envelope and skipped here, so they never
                    // land in a group.
                    if (IsControlSegment(arrFields)) continue;

                    // GS opens a new group; every following non-control segment up to GE is added
                    // to it.
                    if (segmentName.Equals("GS"))
                    {
                        current_ansi_997 = new ANSIX12_997();
                        current_ansi_997.GS = new Segment(arrFields);
                    }
                    else if (segmentName.Equals("GE")) //End group
                    {
                        // GE closes the group, and only then is it added to the list, so a GS with
                        // no later GE is never added.
                        current_ansi_997.GE = new Segment(arrFields);

                        AckCollection.Add(current_ansi_997);
                    }
                    else
                    {
                        // Anything else, such as AK1, AK3, AK4, AK5, AK9 or ST, goes into the
                        // current group through AddSegment, which keeps only the first segment of
                        // each name.
                        current_ansi_997.AddSegment(new Segment(arrFields));
                    }

                }
            }

            #region data members


            /// <summary>
            /// The interchange header; GetHeaderList reads fields 9, 10, 13 and 15 of it.
            /// </summary>
            public Segment ISA
            {
                get { return segment_ISA; }
                set { segment_ISA = value; }
            }

            public Segment IEA
            {
                get { return segment_IEA; }
                set { segment_IEA = value; }
            }

            /// <summary>
            /// Backed by the TA1 segment; SetTCHFile builds the .TCH file name from its field 1,
            /// and GetHeaderList reads fields 1 to 4.
            /// </summary>
            public Segment TAI
            {
                get { return segment_TA1; }
                set { segment_TA1 = value; }
            }

            #endregion

            #region Methods
            /// <summary>
            /// Writes ISA, TA1, each group and IEA to the console, in that order.
            /// </summary>
            public void Print()
            {
                string sOut = string.Empty;

                System.Console.WriteLine(segment_ISA.ToString());
                System.Console.WriteLine(segment_TA1.ToString());

                for (int i = 0; i < AckCollection.Count; i++)
                    System.Console.WriteLine(AckCollection[i].ToString());

                System.Console.WriteLine(segment_IEA.ToString());

            }

            /// <summary>
            /// Returns true and stores the segment when its name is ISA, IEA or TA1; any other name
            /// returns false and stores nothing.
            /// </summary>
            private bool IsControlSegment(string[] sSegData)
            {
                bool ctrlSegment = false;
                string sSegType = sSegData[0];

                if (IsSegment(sSegType, "ISA"))
                {
                    segment_ISA = new ReportFileBrowser.Segment(sSegData);
                    ctrlSegment = true;
                }
                else if (IsSegment(sSegType, "IEA"))
                {
                    segment_IEA = new ReportFileBrowser.Segment(sSegData);
                    ctrlSegment = true;
                }
                else if (IsSegment(sSegType, "TA1"))
                {
                    segment_TA1 = new ReportFileBrowser.Segment(sSegData);
                    ctrlSegment = true;
                }

                return ctrlSegment;
            }
            /// <summary>
            /// Compares names exactly and case-sensitively; if either argument is null the result
            /// is false.
            /// </summary>
            private bool IsSegment(string sSegName, string sSegType)
            {
                bool isSeg = false;

                if (sSegName != null && sSegType != null)
                    isSeg = sSegName.Equals(sSegType);

                return isSeg;
            }
            #endregion
        }

        /// <summary>
        /// Built by ANSIX12_997_Envelope.ParseFile; GS and GE are kept apart, and the segments
        /// between them are looked up by name.
        /// </summary>
        public class ANSIX12_997 // This is just one group in the ack 997 file
        {
            Segment segment_GS = null;
            Segment segment_GE = null;

            /// <summary>
            /// Keyed by field 0 of each segment, that is, its name.
            /// </summary>
            Dictionary<string, Segment> segmentsCollection = new Dictionary<string, Segment>();

            #region Methods
            public ANSIX12_997() { }

            public Segment GS
            {
                get { return segment_GS; }
                set { segment_GS = value; }
            }

            public Segment GE
            {
                get { return segment_GE; }
                set { segment_GE = value; }
            }

            public void AddSegment(Segment segFields)
            {
                // Keyed by segment name, so a group holds one segment of each name: the first. A
                // second AK3, for example, is left out.
                if (!segmentsCollection.ContainsKey(segFields.GetFieldData(0)))
                    segmentsCollection.Add(segFields.GetFieldData(0), segFields);
            }

            /// <summary>
            /// Uses the dictionary indexer, so a name that is not present throws
            /// KeyNotFoundException instead of returning null; ReportAck.SetValues, HasErrors and
            /// GetTCHFileData depend on catching that.
            /// </summary>
            public Segment GetSegment(string sSegmentName)
            {
                return segmentsCollection[sSegmentName];
            }

            /// <summary>
            /// Lists the stored segments one per line, each rejoined with '*'. GS and GE are not
            /// included.
            /// </summary>
            public string ToString()
            {
                System.Text.StringBuilder sb = new StringBuilder();

                foreach (Segment seg in segmentsCollection.Values)
                    sb.AppendLine(seg.ToString());

                return sb.ToString();
            }
            #endregion
        }

        #region The Segment class is just wrapper around the array which holds the fields of the segment.
        /// <summary>
        /// The array passed in is kept as it is and not copied, so field i is the text between the
        /// i-th and (i+1)-th '*' of the row.
        /// </summary>
        public class Segment
        {
            string sSegmentName = "";
            string[] arrRowData = null;

            /// <summary>
            /// The name is field 0, which ParseFile has already trimmed.
            /// </summary>
            public Segment(string[] arrRow)
            {
                arrRowData = arrRow;
                sSegmentName = GetFieldData(0);
            }

            #region data members

            /// <summary>
            /// Field numbers count from the segment name, so GetFieldData(1) is the first data
            /// element; an index past the last field throws IndexOutOfRangeException.
            /// </summary>
            public string GetFieldData(int idx)
            {
                return arrRowData[idx];
            }

            public string Name
            {
                get { return sSegmentName; }
            }

            #endregion

            #region Methods
            /// <summary>
            /// Joins the fields back with '*'. It is declared without override, so only calls
            /// through a Segment-typed reference reach it.
            /// </summary>
            public string ToString()
            {
                string s = "";

                s = String.Join("*", arrRowData);

                return s;
            }
            #endregion
        }
        #endregion

        #endregion

        #region ReportAckCollection
        /// <summary>
        /// Maps transaction ID (AK1 field 2) to its ReportAck. Every step of the build runs in the
        /// constructor, and any exception it raises is caught by CreateReportAckCollection.
        /// </summary>
        public class ReportAckCollection : Dictionary<string, ReportAck>
        {
            /// <summary>
            /// Parsed once in the constructor; GetHeaderList and SetTCHFile both read its ISA and
            /// TAI segments.
            /// </summary>
            ANSIX12_997_Envelope _envelope = null;
            /// <summary>
            /// A running count of lines read from the .TCH file. Only ReadLine raises it, so at any
            /// point it is the 1-based number of the last line read.
            /// </summary>
            int _lineNumber = 0;
            string _dbDataDir = string.Empty;
            /// <summary>
            /// The full .TCH path that SetTCHFile builds; GetHeaderList also shows it as
            /// TAI_01_FilePath.
            /// </summary>
            string _file_TCH = string.Empty;


            public ReportAckCollection(string s997File, string sDataDir)
            {
                _envelope = new ANSIX12_997_Envelope(s997File);
                _dbDataDir = sDataDir;

                // The three steps must run in this order: LoadAcks fills the dictionary that
                // GetTCHFileData looks up, and SetTCHFile sets the path that GetTCHFileData opens.
                LoadAcks();

                SetTCHFile();

                GetTCHFileData();

            }

            public ANSIX12_997_Envelope ANSIEnvelope
            {
                get
                {
                    return _envelope;
                }
            }

            /*
             * This creates one ReportAck object for each  ANSIX12_997 object found in the Envelope, adding
             * each of these ReportAck to the dictionary (creates the collection of report ack objects.
             */
            private void LoadAcks()
            {
                for (int i = 0; i < _envelope.ACKS.Count; i++)
                {
                    ReportAck ack = new ReportAck(_envelope.ACKS[i]);

                    // Dictionary.Add throws ArgumentException if two groups carry the same AK1
                    // transaction ID, and that stops construction.
                    this.Add(ack.TransactionID, ack);
                }
            }

            /// <summary>
            /// A copy of the values for the ReportViewer data source, which binds to a list.
            /// </summary>
            public List<ReportAck> GetList()
            {
                List<ReportAck> ReportAckList = new List<ReportAck>();

                foreach (KeyValuePair<string, ReportAck> eligAck in this)
                {
                    ReportAckList.Add(eligAck.Value);
                }

                return ReportAckList;
            }

            /// <summary>
            /// The report layout binds the header through a data source, so the single
            /// ReportAckHeader is returned inside a one-element list.
            /// </summary>
            public List<ReportAckHeader> GetHeaderList()
            {
                ReportAckHeader ackHeader = new ReportAckHeader();
                ackHeader.ISA_09 = _envelope.ISA.GetFieldData(9);
                ackHeader.ISA_10 = _envelope.ISA.GetFieldData(10);
                ackHeader.ISA_13 = _envelope.ISA.GetFieldData(13);
                ackHeader.ISA_15 = _envelope.ISA.GetFieldData(15); // Test = "T" or Production = "P"
                ackHeader.TAI_01 = _envelope.TAI.GetFieldData(1);
                ackHeader.TAI_02 = _envelope.TAI.GetFieldData(2);
                ackHeader.TAI_03 = _envelope.TAI.GetFieldData(3);
                ackHeader.TAI_04 = _envelope.TAI.GetFieldData(4);
                ackHeader.TAI_01_FilePath = _file_TCH;
                List<ReportAckHeader> lsh = new List<ReportAckHeader>();
                lsh.Add(ackHeader);

                return lsh;
            }

            /// <summary>
            /// Convert.ToInt32 strips leading zeros, so a TA1 field 1 of "000000123" becomes "123"
            /// and the path becomes &lt;data dir&gt;\RELH\EMC\123.TCH. A non-numeric value throws
            /// FormatException, and a file without a TA1 segment throws NullReferenceException;
            /// either one ends construction.
            /// </summary>
            private void SetTCHFile()
            {
                string sTCHTransID = Convert.ToInt32(_envelope.TAI.GetFieldData(1)).ToString();
                _file_TCH = _dbDataDir + @"\RELH\EMC\" + sTCHTransID + ".TCH";
            }

            // Get the .TCH File, and populate the ReportAck with source and level data.
            public void GetTCHFileData()
            {
                string sFileName = _file_TCH;
                StreamReader fileHandle;

                // If the file cannot be opened, the method returns quietly and every ReportAck
                // keeps the "File Not Found" and "N/A" defaults set in SetValues.
                try
                {
                    fileHandle = File.OpenText(sFileName);
                }
                catch (Exception e)
                {
                    return;
                }

                string sReadFile = "";

                // Each pass finds the next GROUP HDR line and then, through PopulateReportAck,
                // reads forward from the same reader. Headers and their details are therefore
                // taken in file order with one reader and one line count.
                while (!fileHandle.EndOfStream)
                {
                    sReadFile = GetNextHeaderSegment(fileHandle);

                    string sTransHdr = String.Empty;

                    if (sReadFile != null)
                    {
                        // The ID is field 6 of the header's text from column 21 on, and it is
                        // matched against the AK1 field 2 keys.
                        sTransHdr = GetTrasactionID(sReadFile);

                        try
                        {
                            // A header whose ID is not in the dictionary, or whose group lacks AK3
                            // or AK4, throws KeyNotFoundException; the empty catch skips it, and
                            // that ReportAck keeps its defaults.
                            Segment ak3_segment = this[sTransHdr].ACK.GetSegment("AK3");
                            Segment ak4_segment = this[sTransHdr].ACK.GetSegment("AK4");

                            if (ak3_segment != null && ak4_segment != null)
                            {
                                // Only groups that report both a segment error (AK3) and an
                                // element error (AK4) are searched for in the .TCH file.
                                PopulateReportAck(fileHandle, sTransHdr, ak3_segment, ak4_segment);
                            }
                        }
                        catch (Exception e)
                        {
                        }
                    }

                    // At end of stream GetNextHeaderSegment returns null, so this prints an empty
                    // string.
                    Console.WriteLine(sTransHdr);
                }

                fileHandle.Close();
            }

            public void Print()
            {
                foreach (KeyValuePair<string, ReportAck> eligAck in this)
                {
                    eligAck.Value.Print();
                }
            }

            #region private members

            /// <summary>
            /// Reads forward until it finds the line for this error's loop and segment, or reaches
            /// the group's footer. When it matches, it copies the chart number, the segment text
            /// and the current line count into the ReportAck.
            /// </summary>
            private void PopulateReportAck(StreamReader sr, string transID, Segment segAK03, Segment segAK04)
            {
                string strTemp = "";
                string strLoopMatch = "";

                string strSeqNumberLoopId = "";
                string strSegmentPos = "";
                string strElementRefNumber = "";

                // AK3 field 3 is the loop identifier and field 1 the segment ID. If field 3 is
                // "2000" and field 1 is "NM1", a matching line starts with "LOOP2000" and has
                // "NM1" at column 21.
                strLoopMatch = "LOOP" + segAK03.GetFieldData(3);
                strSegmentPos = segAK03.GetFieldData(1);
                strElementRefNumber = segAK04.GetFieldData(1);

                while (strTemp != null)
                {
                    strTemp = ReadLine(sr);

                    string strTemp2 = "";

                    if (strTemp != null && strTemp.StartsWith(strLoopMatch))
                    {
                        // Columns 0 to 20 hold the loop label and the chart number, and the
                        // segment text starts at column 21.
                        strTemp2 = strTemp.Substring(21);

                        if (strTemp2.StartsWith(strSegmentPos))
                        {
                            // The chart number is the 9 characters from column 11, trimmed. When
                            // they are blank, the error is reported as "Batch level".
                            string _chartNumber = strTemp.Substring(11, 9).Trim();
                            base[transID].ChartNumber = _chartNumber != string.Empty ? _chartNumber : "Batch level";
                            base[transID].SegmentData = strTemp2;
                            // _lineNumber was just raised by ReadLine, so this is the 1-based line
                            // number of the matching line in the .TCH file.
                            base[transID].LinePosition = _lineNumber.ToString();
                            // Setting strTemp to null ends the loop. Later lines are left for the
                            // next GetNextHeaderSegment call.
                            strTemp = null;
                        }
                    }
                    // The group's footer ends the search, so a group without a match leaves the
                    // later groups to be read.
                    else if (strTemp != null && strTemp.StartsWith("GROUP FTR"))
                    {
                        strTemp = null;
                    }
                }
            }

            /// <summary>
            /// Every read of the .TCH file must go through here so that _lineNumber matches the
            /// reader's position.
            /// </summary>
            private string ReadLine(StreamReader sr)
            {
                _lineNumber++;
                return sr.ReadLine();
            }

            /// <summary>
            /// Skips lines up to the next one starting with "GROUP HDR" and returns its text from
            /// column 21 on. It returns null when the stream ends first.
            /// </summary>
            private string GetNextHeaderSegment(StreamReader sr)
            {
                string sRetVal = null;

                string sRowData = "";

                while (sRowData != null)
                {
                    sRowData = ReadLine(sr);

                    if (sRowData != null && sRowData.StartsWith("GROUP HDR"))
                    {
                        sRetVal = sRowData.Substring(21);
                        sRowData = null;
                    }
                }
                return sRetVal;
            }

            private string GetTrasactionID(string sTCHLine)
            {
                string[] TCHdr = sTCHLine.Split('*');

                // Field 6 is the seventh '*'-separated value; a header with fewer fields throws
                // IndexOutOfRangeException.
                return TCHdr[6];
            }
            #endregion 
        }
        #endregion

        #region ReportAckHeader
        /// <summary>
        /// Holds the single header row of the 997 report. The getters reformat raw X12 values for
        /// display, and the setters store them unchanged.
        /// </summary>
        public class ReportAckHeader
        {
            private string _isa_13 = null;
            private string _isa_09 = null;
            private string _isa_10 = null;
            private string _isa_15 = string.Empty;
            private string _tai_01 = null;
            private string _tai_02 = null;
            private string _tai_03 = null;
            private string _tai_04 = null;
            private string _st_02 = null;
            private string _tai_01_filePath = null;

            public ReportAckHeader() { }

            public string ISA_13
            {
                get
                {
                    return _isa_13;
                }
                set
                {
                    _isa_13 = value;
                }
            }

            public string ISA_09
            {
                get
                {
                    // A 6-character YYMMDD value is shown as MM/DD/YY: "abcdef" becomes
                    // "cd/ef/ab". Values of any other length are returned as stored.
                    if (_isa_09.Length == 6)
                        return _isa_09.Substring(2, 2) + "/" + _isa_09.Substring(4, 2) + "/" + _isa_09.Substring(0, 2);
                    else
                        return _isa_09;

                }
                set
                {
                    _isa_09 = value;
                }
            }

            public string ISA_10
            {
                get
                {
                    // A 4-character HHMM value gets a colon, so "1230" becomes "12:30".
                    if (_isa_10.Length == 4)
                        return _isa_10.Insert(2, ":");
                    else
                        return _isa_10;
                }
                set
                {
                    _isa_10 = value;
                }
            }

            public string ISA_15
            {
                get
                {
                    // The ISA usage indicator is trimmed before comparing, so "T " still maps to
                    // "Test". Any other value is returned untrimmed.
                    if (_isa_15.Trim() == "T")
                        return "Test";
                    else if (_isa_15.Trim() == "P")
                        return "Production";

                    return _isa_15;
                }
                set
                {
                    _isa_15 = value;
                }
            }

            public string TAI_01_FilePath
            {
                get
                {
                    return _tai_01_filePath;
                }
                set
                {
                    _tai_01_filePath = value;
                }
            }

            public string TAI_01
            {
                get
                {
                    return _tai_01;
                }
                set
                {
                    _tai_01 = value;
                }
            }

            public string TAI_02
            {
                get
                {
                    // Reformatted the same way as ISA_09: "abcdef" becomes "cd/ef/ab".
                    if (_tai_02.Length == 6)
                        return _tai_02.Substring(2, 2) + "/" + _tai_02.Substring(4, 2) + "/" + _tai_02.Substring(0, 2);
                    else
                        return _tai_02;
                }
                set
                {
                    _tai_02 = value;
                }
            }

            public string TAI_03
            {
                get
                {
                    // Same HHMM-to-HH:MM change as ISA_10.
                    if (_tai_03.Length == 4)
                        return _tai_03.Insert(2, ":");
                    else
                        return _tai_03;
                }
                set
                {
                    _tai_03 = value;
                }
            }

            public string TAI_04
            {
                get
                {
                    // The TA1 acknowledgement code is compared exactly; other codes pass through
                    // unchanged.
                    if (_tai_04 == "A") return "Accepted";
                    if (_tai_04 == "R") return "Rejected";

                    return _tai_04;
                }
                set
                {
                    _tai_04 = value;
                }

            }
            public string ST_02
            {
                get
                {
                    return _st_02;
                }
                set
                {
                    _st_02 = value;
                }
            }

        }
        #endregion

        #region ReportAck
        /// <summary>
        /// One row of the 997 report, built from one GS/GE group. SetValues fills the fields from
        /// the group's segments; ReportAckCollection may later replace ChartNumber, SegmentData and
        /// LinePosition with values from the .TCH file.
        /// </summary>
        public class ReportAck
        {
            #region class private data members
            private string _chartNumber = null;
            private string _loopNumber = null;
            private string _segmentElementName = null;
            private string _linePos = null;
            private string _segmentData = null;
            private string _segmentErrorMsg = null;
            private string _elementErrorMsg = null;
            private string _acceptStatusMsg = null;
            private string _tranSetsTotal = null;
            private string _tranSetsRejected = null;
            private string _tranSetsAccepted = null;
            private string _functionalGroupAckStatusMessage = null;
            private string _transID = null;
            private bool _hasErrors = false;
            private string _transSetControlNum = null;

            /// <summary>
            /// The group this row comes from. ReportAckCollection.GetTCHFileData reads it again
            /// through ACK to find the AK3 and AK4 segments.
            /// </summary>
            private ANSIX12_997 _ansi_997 = null;

            #endregion

            /// <summary>
            /// Values are read at construction, so a group without AK1, AK5, AK9 or ST throws here,
            /// and that exception stops the whole ReportAckCollection build.
            /// </summary>
            public ReportAck(ANSIX12_997 obj)
            {
                _ansi_997 = obj;

                SetValues();
            }

            private void SetValues()
            {
                // Defaults that stay when the .TCH file is missing or has no matching line.
                _chartNumber = "N/A";
                _segmentData = "File Not Found";
                _linePos = "N/A";

                
                Segment AK1Segment = _ansi_997.GetSegment("AK1");

                // AK1 field 2 is the group's transaction ID, the key used by ReportAckCollection.
                _transID = AK1Segment.GetFieldData(2);

                Segment AK3Segment = null;
                Segment AK4Segment = null;

                #region Try to grab the errors
                // AK3 and AK4 are optional. If AK3 exists but AK4 does not, the second lookup
                // throws, AK4Segment stays null, and the error fields below are left null.
                try
                {
                    AK3Segment = _ansi_997.GetSegment("AK3");
                    AK4Segment = _ansi_997.GetSegment("AK4");

                }
                catch (Exception e)
                {
                }
                #endregion
                

                // AK3 and AK4 has been found, so there are errors.
                if (AK3Segment != null && AK4Segment != null)
                {
                    _loopNumber = AK3Segment.GetFieldData(3);

                    // The segment ID from AK3 is joined to the element position from AK4, so "NM1"
                    // and "03" give "NM103".
                    _segmentElementName = AK3Segment.GetFieldData(1) + AK4Segment.GetFieldData(1);
                    _segmentErrorMsg = GetSegmentErrorMessage(AK3Segment.GetFieldData(4));
                    _elementErrorMsg = GetElementErrorMessage(AK4Segment.GetFieldData(3));

                }

                // Transaction Set Acknowledgement Status.
                Segment segAK5 = _ansi_997.GetSegment("AK5");
                // AK5, AK9 and ST are required; unlike AK3 and AK4, no catch surrounds these
                // lookups.
                Segment segAK9 = _ansi_997.GetSegment("AK9");

                _acceptStatusMsg = GetStatusMessage(segAK5.GetFieldData(1));
                _functionalGroupAckStatusMessage = GetStatusMessage(segAK9.GetFieldData(1));
                // AK9 fields 3 and 4 must be integers, or int.Parse throws FormatException. With 5
                // received and 3 accepted, the rejected count is "2".
                _tranSetsTotal = segAK9.GetFieldData(2);
                // AK9 gives the sets received (3) and accepted (4); the rest were rejected.
                _tranSetsRejected = (int.Parse(segAK9.GetFieldData(3)) - int.Parse(segAK9.GetFieldData(4))).ToString();
                _tranSetsAccepted = segAK9.GetFieldData(4);

                Segment segST = _ansi_997.GetSegment("ST");
                // ST field 2 is the transaction set control number, shown as
                // TransactionControlNumber.
                _transSetControlNum = segST.GetFieldData(2);
            }

            // Pass in a code... get the message.
            private string GetSegmentErrorMessage(string sCode)
            {
                string sErrorMessage = String.Empty;

                // Maps AK3 field 4 (the segment syntax error code) to text. Codes outside 1 to 8
                // give "Error for code[x] not found" and do not throw.
                if (sCode == "1") sErrorMessage = "Unrecognized Segment ID.";
                else if (sCode == "2") sErrorMessage = "Unexpected Segment.";
                else if (sCode == "3") sErrorMessage = "Mandatory Segment Missing.";
                else if (sCode == "4") sErrorMessage = "Loop Occurs Over Maximum Times.";
                else if (sCode == "5") sErrorMessage = "Segment Exceeds Maximum Use.";
                else if (sCode == "6") sErrorMessage = "Segment Not Defined in Transaction Set.";
                else if (sCode == "7") sErrorMessage = "Segment Not in Proper Sequence.";
                else if (sCode == "8") sErrorMessage = "Segment Has Data Element Errors.";
                else sErrorMessage = string.Format("Error for code[{0}] not found", sCode);
                    
                return sErrorMessage;
            }

            private string GetElementErrorMessage(string sCode)
            {
                string sErrorMessage = String.Empty;

                // Maps AK4 field 3 (the element syntax error code) to text. Codes outside 1 to 10
                // give the "not found" message.
                if (sCode == "1") sErrorMessage = "Mandatory Data Element Missing.";
                else if (sCode == "2") sErrorMessage = "Conditional Required Data Element Missing.";
                else if (sCode == "3") sErrorMessage = "Too Many Data Elements.";
                else if (sCode == "4") sErrorMessage = "Data Element Too Short.";
                else if (sCode == "5") sErrorMessage = "Data Element Too Long.";
                else if (sCode == "6") sErrorMessage = "Invalid Character in Data Element.";
                else if (sCode == "7") sErrorMessage = "Invalid Code Value.";
                else if (sCode == "8") sErrorMessage = "Invalid Date.";
                else if (sCode == "9") sErrorMessage = "Invalid Time.";
                else if (sCode == "10") sErrorMessage = "Exclusion Condition Violated.";
                else sErrorMessage = string.Format("Error for code[{0}] not found", sCode);

                return sErrorMessage;
            }

            private string GetStatusMessage(string sCode)
            {
                string sStatus = String.Empty;

                // Used for both AK5 field 1 and AK9 field 1. The letter codes are compared
                // case-sensitively, and unknown ones give the "not found" message.
                if (sCode == "A") sStatus = "Accepted";
                else if (sCode == "E") sStatus = "Accepted, but Errors Noted";
                else if (sCode == "M") sStatus = "Rejected, Message Authentication Code Failed";
                else if (sCode == "P") sStatus = "Partially Accepted, At Least One Transaction Set Rejected";
                else if (sCode == "R") sStatus = "Rejected";
                else if (sCode == "W") sStatus = "Rejected, Assurance Failed Validity Tests";
                else if (sCode == "X") sStatus = "Rejected, Content After Decryption Could Not be Analyzed";
                else sStatus = string.Format("Error for code[{0}] not found", sCode);

                return sStatus;
            }

            /// <summary>
            /// Uses reflection to print every public property as "Name: value", including
            /// HasErrors, which runs its own AK3 lookup.
            /// </summary>
            public void Print()
            {
                System.Type myType = this.GetType();
                System.Reflection.PropertyInfo[] myPropertyInfo;

                myPropertyInfo = myType.GetProperties();

                System.Console.WriteLine("");

                for (int i = 0; i < myPropertyInfo.Length; i++)
                {

                    System.Console.WriteLine(
                    String.Format("{0}: {1}", myPropertyInfo[i].Name, myPropertyInfo[i].GetValue(this, null)));
                }
            }

            #region public members
            public string TransactionControlNumber
            {
                get
                {
                    return _transSetControlNum;
                }
                set
                {
                    _transSetControlNum = value;
                }
            }


            public ANSIX12_997 ACK
            {
                get
                {
                    return _ansi_997;
                }
                set
                {
                    _ansi_997 = value;
                }
            }

            public bool HasErrors
            {
                get
                {
                    try
                    {
                        // GetSegment throws when AK3 is absent, so the catch is the path that
                        // returns false.
                        return _ansi_997.GetSegment("AK3") != null;

                    }
                    catch (Exception e)
                    {
                        return false;
                    }
                }

            }

            /// <summary>
            /// This is the key in ReportAckCollection and the value matched against field 6 of .TCH
            /// GROUP HDR lines.
            /// </summary>
            public string TransactionID
            {
                get
                {
                    return _transID;
                }
                set
                {
                    _transID = value;
                }
            }

            public string StatusMessageFunctionalGroupAck
            {
                get
                {
                    return _functionalGroupAckStatusMessage;
                }
                set
                {
                    _functionalGroupAckStatusMessage = value;
                }
            }

            public string NumTransactionSetsAccepted
            {
                get
                {
                    return _tranSetsAccepted;
                }
                set
                {
                    _tranSetsAccepted = value;
                }
            }

            public string NumTransactionSetsRejected
            {
                get
                {
                    return _tranSetsRejected;
                }
                set
                {
                    _tranSetsRejected = value;
                }
            }

            public string NumTransactionSets
            {
                get
                {
                    return _tranSetsTotal;
                }
                set
                {
                    _tranSetsTotal = value;
                }
            }

            public string StatusMessage
            {
                get
                {
                    return _acceptStatusMsg;
                }
                set
                {
                    _acceptStatusMsg = value;
                }
            }
            //AK4
            public string ElementErrorMessage
            {
                get
                {
                    return _elementErrorMsg;
                }
                set
                {
                    _elementErrorMsg = value;
                }
            }
            //AK3
            public string SegmentErrorMessage
            {
                get
                {
                    return _segmentErrorMsg;
                }
                set
                {
                    _segmentErrorMsg = value;
                }
            }

            public string SegmentData
            {
                get
                {
                    return _segmentData;
                }
                set
                {
                    _segmentData = value;
                }
            }

            public string ChartNumber
            {
                get
                {
                    return _chartNumber;
                }
                set
                {
                    _chartNumber = value;
                }
            }

            public string LoopNumber
            {
                get
                {
                    return _loopNumber;
                }
                set
                {
                    _loopNumber = value;
                }
            }

            public string SegmentElementName
            {
                get
                {
                    return _segmentElementName;
                }
                set
                {
                    _segmentElementName = value;
                }
            }

            public string LinePosition
            {
                get
                {
                    return _linePos;
                }
                set
                {
                    _linePos = value;
                }
            }
            #endregion
        }
        #endregion

        #region data members
        /// <summary>
        /// Becomes true only after a report has been marked processed in the database; callers read
        /// it through IsDirty.
        /// </summary>
        private bool _dirty = false;
        /// <summary>
        /// The two-argument constructor passes true. Only the non-XA load path reads this value.
        /// </summary>
        private bool _firstLoad = true;

        private ReportFile _reportFile;
        private ReportManager _reportManager;
        private System.Windows.Forms.BindingSource ReportFileBindingSource;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkProcessed;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.StatusStrip statBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private IContainer components = null;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        #endregion

        #region constructors
        /// <summary>
        /// Sets only the static logging file paths; it does not call InitializeComponent, so no
        /// controls are created.
        /// </summary>
        public ReportFileBrowser()
        {
            BelriBexLogging.ErrorLogFile = Resource.EligibilityErrorLog;
            BelriBexLogging.MessageLogFile = Resource.EligibilityMessageLog;
            BelriBexLogging.EventLogFile = Resource.EligibilityEventLog;
            BelriBexLogging.ErrorLogViewFile = Resource.EligibilityErrorLogView;
            BelriBexLogging.ErrorLogFileArchive = Resource.EligibiltyErrorLogArchive;
        }

        public ReportFileBrowser(ReportFile reportFile, ReportManager reportMgr, bool firstLoad)
        {
            // Must run before SetProcessedState, which uses chkProcessed and toolStripStatusLabel.
            InitializeComponent();

            _reportFile = reportFile;
            _reportManager = reportMgr;
            _firstLoad = firstLoad;

            // The checkbox and status colour are set from the ReportFile before the form is shown.
            SetProcessedState();

            this.Text = _reportFile.Name;

            // These paths are static on BelriBexLogging, so setting them here affects all logging
            // in the process, not just this form.
            BelriBexLogging.ErrorLogFile = Resource.EligibilityErrorLog;
            BelriBexLogging.MessageLogFile = Resource.EligibilityMessageLog;
            BelriBexLogging.EventLogFile = Resource.EligibilityEventLog;
            BelriBexLogging.ErrorLogViewFile = Resource.EligibilityErrorLogView;
            BelriBexLogging.ErrorLogFileArchive = Resource.EligibiltyErrorLogArchive;
        }

        /// <summary>
        /// Chains to the three-argument constructor with firstLoad true, so the logging paths are
        /// assigned there and then again here.
        /// </summary>
        public ReportFileBrowser(ReportFile reportFile, ReportManager reportMgr)
            : this(reportFile, reportMgr, true)
        {
            BelriBexLogging.ErrorLogFile = Resource.EligibilityErrorLog;
            BelriBexLogging.MessageLogFile = Resource.EligibilityMessageLog;
            BelriBexLogging.EventLogFile = Resource.EligibilityEventLog;
            BelriBexLogging.ErrorLogViewFile = Resource.EligibilityErrorLogView;
            BelriBexLogging.ErrorLogFileArchive = Resource.EligibiltyErrorLogArchive;
        }
        #endregion

        #region methods
        private void ReportFileBrowser_Load(object sender, EventArgs e)
        {


            try
            {
                // "XA" reports are parsed as 997 acknowledgements and use their own layout; every
                // other type binds the ReportFile to the layout set up in InitializeComponent.
                if (_reportFile.ReportType == "XA")
                {
                    bool error = false;
                    // error is set only when building the collection throws; in that case
                    // ackCollection is null and must not be used.
                    ReportAckCollection ackCollection = CreateReportAckCollection(this._reportFile.FileContents, this._reportManager.PracticeDataDirectory, ref error);

                    if (!error)
                    {
                        // The data sources are cleared and the viewer reset before the new
                        // embedded layout is set, so the ReportFile data source added in
                        // InitializeComponent does not stay attached to the 997 layout.
                        this.reportViewer1.LocalReport.DataSources.Clear();
                        reportViewer1.Reset();
                        this.reportViewer1.LocalReport.ReportEmbeddedResource = "BelriBex.Shared.Forms.Reports.ReportLayout_XA_997.rdlc";
                        // These names must match the dataset names defined in the .rdlc layout, or
                        // the report cannot bind its data.
                        this.reportViewer1.LocalReport.DataSources.Add(GetReportDataSource("BelriBex_Shared_Forms_Reports_ReportAck", ackCollection.GetList()));
                        this.reportViewer1.LocalReport.DataSources.Add(GetReportDataSource("BelriBex_Shared_Forms_Reports_ReportAckHeader", ackCollection.GetHeaderList()));

                        this.reportViewer1.LocalReport.Refresh();
                    }
                    else
                    {
                        if (_reportFile.ReportType == "ERA")
                        {

                        }
                        else
                        {
                            // On a parse failure the raw file is shown with the default layout.
                            ReportFileBindingSource.DataSource = this._reportFile;
                        }
                    }
                }
                else
                {

                    // SlowDown runs only on the first load of non-XA reports.
                    if (_firstLoad) SlowDown();

                    ReportFileBindingSource.DataSource = this._reportFile;
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    BelriBexLogging.WriteEventLogFile("Report Viewer - load report file browser");
                }
            }
            catch (Exception ex)
            {
                // Any load failure is shown to the user and also written to the error log. The
                // form still opens.
                MessageBox.Show("exception: " + ex.Message);
                BelriBexLogging.WriteErrorLogFile(ex.Message);
            }
        }

        /// <summary>
        /// Wraps the list in a BindingSource and names it so the local report can find it by
        /// dataset name.
        /// </summary>
        private ReportDataSource GetReportDataSource(string sDataSourceName, object dataList)
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = dataList;

            ReportDataSource reportDataSource = new ReportDataSource();
            reportDataSource.Name = sDataSourceName;
            reportDataSource.Value = bs;

            return reportDataSource;
        }

        /// <summary>
        /// Turns any exception from parsing, the .TCH path or ReportAck construction into error =
        /// true and a null return.
        /// </summary>
        private ReportAckCollection CreateReportAckCollection(string reportFileContent, string practiceDataDirectory, ref bool error)
        {
            ReportAckCollection ackCollection = null;

            try
            {
                ackCollection = new ReportAckCollection(reportFileContent, practiceDataDirectory);
            }
            catch (Exception e)
            {
                error = true;
            }

            return ackCollection;
        }

        /// <summary>
        /// The checkbox is enabled only for a report whose status is "unprocessed" (any case) and
        /// that is not archived. Red marks unprocessed, green everything else.
        /// </summary>
        private void SetProcessedState()
        {
            toolStripStatusLabel.Text = string.Format("Status: {0}", _reportFile.Status);

            if (_reportFile.Status.ToLower() == "unprocessed" && _reportFile.FileLocation != "Archived")
            {
                chkProcessed.Enabled = true;
                toolStripStatusLabel.ForeColor = Color.Red;
            }
            else
            {
                chkProcessed.Enabled = false;
                toolStripStatusLabel.ForeColor = Color.Green;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only checking the box updates the database. Unchecking it just turns the status text
        /// red.
        /// </summary>
        private void chkProcessed_CheckedChanged(object sender, EventArgs e)
        {
            bool state = ((CheckBox)sender).Checked;

            if (state)
            {
                try
                {
                    // The local status is set before the database call so that the catch can put
                    // it back if the update fails.
                    this._reportFile.Status = "processed";

                    string strReportID = Convert.ToString(this._reportFile.ReportID);

                    this._reportManager.UpdateReports(strReportID, "processed");

                    toolStripStatusLabel.ForeColor = Color.Green;
                    // Once the update succeeds the checkbox is disabled, so a processed report
                    // cannot be unmarked here.
                    chkProcessed.Enabled = false;
                    toolStripStatusLabel.Text = string.Format("Status: {0}", this._reportFile.Status);
                    _dirty = true;
                }
                catch (Exception ex)
                {
                    // After a failure the checkbox stays checked and enabled, so the user can
                    // uncheck it and try again.
                    this._reportFile.Status = "unprocessed"; //this change wasn't able to be made to the DB

                    string s = "The following error has occurred while updating the report status:\n\n" + ex.Message;

                    MessageBox.Show(s, "Update Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                toolStripStatusLabel.ForeColor = Color.Red;
            }

        }
        #endregion
        #region properties
        /// <summary>
        /// Tells the caller that a report status changed in the database while the form was open.
        /// </summary>
        public bool IsDirty { get { return _dirty; } }

        #endregion

        #region report viewer events
        /// <summary>
        /// Writes to the event log only when LogEvents is enabled in the application settings.
        /// </summary>
        private void reportViewer1_Load(object sender, EventArgs e)
        {
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Report Viewer - load report viewer");
            }
        }
        #endregion

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Like the handlers below, it writes to the event log only when LogEvents is on.
        /// </summary>
        private void reportViewer1_RenderingBegin(object sender, CancelEventArgs e)
        {
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Report Viewer - rendering begin");
            }
        }

        private void reportViewer1_RenderingComplete(object sender, RenderingCompleteEventArgs e)
        {
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Report Viewer - rendering complete");
            }
        }

        /// <summary>
        /// The exception message goes to the error log only when LogEvents is on; otherwise the
        /// error is not recorded here.
        /// </summary>
        private void reportViewer1_ReportError(object sender, ReportErrorEventArgs e)
        {
            if (ApplicationSettings.appSettings().LogEvents)
            {
                BelriBexLogging.WriteEventLogFile("Report Viewer - error");
                BelriBexLogging.WriteErrorLogFile(e.Exception.Message);
            }
        }

        private void reportViewer1_ReportRefresh(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Renders the report after Load has set its layout and data sources.
        /// </summary>
        private void ReportFileBrowser_Shown(object sender, EventArgs e)
        {
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Throws an exception and catches it at once, with no other effect; it returns normally.
        /// </summary>
        private void SlowDown()
        {
            try
            {
                throw new Exception("Slowing down exception");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disposes the designer container, which holds the BindingSource created in
        /// InitializeComponent, and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            this.ReportFileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnClose = new System.Windows.Forms.Button();
            this.chkProcessed = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.statBar = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ReportFileBindingSource)).BeginInit();
            this.panel2.SuspendLayout();
            this.statBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReportFileBindingSource
            // 
            this.ReportFileBindingSource.DataSource = typeof(BelriBex.Shared.Forms.Reports.ReportFile);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(676, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 38);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // chkProcessed
            // 
            this.chkProcessed.AutoSize = true;
            this.chkProcessed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular);
            this.chkProcessed.Location = new System.Drawing.Point(14, 9);
            this.chkProcessed.Name = "chkProcessed";
            this.chkProcessed.Size = new System.Drawing.Size(187, 19);
            this.chkProcessed.TabIndex = 3;
            this.chkProcessed.Text = "Mark this report as processed";
            this.chkProcessed.UseVisualStyleBackColor = true;
            this.chkProcessed.CheckedChanged += new System.EventHandler(this.chkProcessed_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.statBar);
            this.panel2.Controls.Add(this.chkProcessed);
            this.panel2.Controls.Add(this.btnClose);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 362);
            this.panel2.Margin = new System.Windows.Forms.Padding(10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(777, 75);
            this.panel2.TabIndex = 5;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // statBar
            // 
            this.statBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statBar.Location = new System.Drawing.Point(0, 49);
            this.statBar.Name = "statBar";
            this.statBar.Size = new System.Drawing.Size(773, 22);
            this.statBar.TabIndex = 5;
            this.statBar.Text = "statusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(47, 17);
            this.toolStripStatusLabel.Text = "Status:";
            // 
            // reportViewer1
            // 
            this.reportViewer1.AutoScroll = true;
            this.reportViewer1.AutoSize = true;
            this.reportViewer1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.reportViewer1.CausesValidation = false;
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular);
            reportDataSource1.Name = "BelriBex_Shared_Forms_Reports_ReportFile";
            reportDataSource1.Value = this.ReportFileBindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "BelriBex.Shared.Forms.Reports.ReportLayout.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(777, 362);
            this.reportViewer1.TabIndex = 6;
            this.reportViewer1.Load += new System.EventHandler(this.reportViewer1_Load);
            // 
            // ReportFileBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(777, 437);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.panel2);
            this.Name = "ReportFileBrowser";
            this.Text = "View Report";
            this.Load += new System.EventHandler(this.ReportFileBrowser_Load);
            this.Shown += new System.EventHandler(this.ReportFileBrowser_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ReportFileBindingSource)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.statBar.ResumeLayout(false);
            this.statBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
