/*
 * Carries one interchange acknowledgement's raw fields as plain get/set properties, with no
 * parsing, validation or defaults.
 */
using BelriBex.Common.Utilities;


namespace BelriBex.Shared.EdiProcessor.Edi271
{
    /// <summary>
    /// All values stay raw strings and are null until set. Date and Time need EdiFormatter before
    /// display.
    /// </summary>
    public class InterchangeAcknowledgement
    {
        private string _controlNumber;
        private string _date;
        private string _time;
        private string _code;
        private string _noteCode;

        public string ControlNumber
        {
            get { return _controlNumber; }
            set { _controlNumber = value; }
        }
        /// <summary>
        /// Passing an unset Date or Time to EdiFormatter.FormatValue throws, because its date and
        /// time branches read value.Length; with Date_YYMMDD input, "240315" becomes "03/15/24".
        /// </summary>
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }
        /// <summary>
        /// With Time_HHMM input and output, "1430" formats as "14:30".
        /// </summary>
        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string NoteCode
        {
            get { return _noteCode; }
            set { _noteCode = value; }
        }


    }
    
    
}
