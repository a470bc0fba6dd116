/*
 * Value types that describe one acknowledged transaction: a header with ID code and control
 * number, a trailer, and a list of notes. Each note pairs one segment note with a list of element
 * notes. The lists inside these structs are references, so copies of a struct share them, while
 * the other fields are copied by value.
 */
using System.Collections.Generic;


namespace BelriBex.Shared.EdiProcessor.Edi271
{
    public struct FunctionalAcknowledgementTransactionHeader
    {
        private string _idCode;
        private string _controlNumber;

        public string IdCode
        {
            get { return _idCode;}
            set { _idCode = value; }
        }
        public string ControlNumber
        {
            get { return _controlNumber;}
            set { _controlNumber = value; }
        }

        public FunctionalAcknowledgementTransactionHeader(string idCode, string controlNumber)
        {
            _idCode = idCode;
            _controlNumber = controlNumber;
        }

    }

    /// <summary>
    /// Copies of this struct share the same list.
    /// </summary>
    public struct FunctionalAcknowledgementTransactionNotes
    {
        private FunctionalAcknowledgementSegmentNote _segmentNote;
        private List<FunctionalAcknowledgementElementNote> _elementNotes;

        public FunctionalAcknowledgementSegmentNote SegmentNote
        {
            get { return _segmentNote; }
            set { _segmentNote = value; }
        }

        public List<FunctionalAcknowledgementElementNote> ElementNotes
        {
            // The list is created on first read and stored in the copy the getter runs on. If that
            // copy is a temporary, such as the value read from a list indexer, the new list is
            // discarded along with anything added to it. Read into a variable, use it, then write
            // the struct back.
            get { return _elementNotes ?? (_elementNotes = new List<FunctionalAcknowledgementElementNote>()); }
            set { _elementNotes = value; }
        }

    }

    /// <summary>
    /// Because this is a struct stored in a List,
    /// Transactions[i].Header = x does not compile; read the item, change it, and write it back.
    /// </summary>
    public struct FunctionalAcknowledgementTransaction
    {
        private FunctionalAcknowledgementTransactionHeader _header;
        private FunctionalAcknowledgementTransactionTrailer _trailer;
        private List<FunctionalAcknowledgementTransactionNotes> _notes;

        public FunctionalAcknowledgementTransactionHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }
        public FunctionalAcknowledgementTransactionTrailer Trailer
        {
            get { return _trailer; }
            set { _trailer = value; }
        }
        public List<FunctionalAcknowledgementTransactionNotes> Notes
        {
            // Lazy creation works the same way as ElementNotes above: on a temporary copy, notes
            // added to the new list are lost unless the struct is written back.
            get { return _notes ?? (_notes = new List<FunctionalAcknowledgementTransactionNotes>()); }
            set { _notes = value; }
        }
    }
}
