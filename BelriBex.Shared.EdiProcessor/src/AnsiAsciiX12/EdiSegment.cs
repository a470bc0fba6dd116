/*
 * Splits a segment's raw text into its elements whenever Content is assigned. The split uses
 * EdiControlCharacters.ElementSeparator, and the setter rebuilds both Header and Elements, so they
 * always match the last assigned text. Until Content is first set, Header and Elements are both
 * null.
 */
using System;
using System.Collections.Generic;
using BelriBex.Common.Logging;


namespace BelriBex.Shared.EdiProcessor.AnsiAsciiX12
{    
    public class EdiSegment
    {
        #region Private Fields
        private string _content;
        private string _header;
        private List<EdiElement> _elements;
        #endregion

        #region Public Properties
        public string Content
        {
            get { return this._content; }
            set
            {
                // The field must be stored before GenerateElements runs, because that method reads
                // _content; a null value makes the Split call throw NullReferenceException.
                this._content = value;
                GenerateElements();
            }
        }
        public string Header
        {
            get { return this._header; }
        }
        public List<EdiElement> Elements
        {
            get { return _elements; }
        }
        #endregion

        #region ProtectedMethods

        protected void GenerateElements()
        {
            // A new list is built on each call, so elements from earlier content never linger; a
            // list a caller fetched earlier keeps the old elements.
            _elements = new List<EdiElement>();
            string[] resultStringArray = _content.Split(EdiControlCharacters.ElementSeparator);
            EdiElement element;
            if (resultStringArray.Length > 0)
            {
                _header = resultStringArray[0];
            }
            else
            {
                _header = string.Empty;
            }
            // The header piece is also added as element 0, so each SegmentElementID equals its
            // position; for pieces A, B, C the header is A and the IDs are 0, 1, 2.
            for (int i = 0; i < resultStringArray.Length; i++)
            {
                element = new EdiElement();
                element.Content = resultStringArray[i];
                element.SegmentElementID = i;
                _elements.Add(element);
            }
        }
        #endregion
    }
}
