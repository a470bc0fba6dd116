/*
 * Top-level container for an acknowledgement: a group header, a group trailer and a list of
 * transactions. Header and trailer are structs, so a member cannot be changed through the
 * property; assign a whole new struct instead.
 */
using System.Collections.Generic;

namespace BelriBex.Shared.EdiProcessor.Edi271
{
    public class FunctionalAcknowledgement
    {
        private FunctionalAcknowledgementGroupHeader _groupHeader;
        private FunctionalAcknowledgementGroupTrailer _groupTrailer;
        private List<FunctionalAcknowledgementTransaction> _transactions;

        public FunctionalAcknowledgementGroupHeader GroupHeader
        {
            get { return _groupHeader; }
            set { _groupHeader = value; }
        }
        public FunctionalAcknowledgementGroupTrailer GroupTrailer
        {
            get { return _groupTrailer; }
            set { _groupTrailer = value; }
        }
        public List<FunctionalAcknowledgementTransaction> Transactions
        {
            get { return _transactions; }
            set { _transactions = value; }
        }

        /// <summary>
        /// The list is created here so Transactions is non-null unless a caller sets it to null.
        /// </summary>
        public FunctionalAcknowledgement()
        {
            _transactions = new List<FunctionalAcknowledgementTransaction>();
        }
    }
}
