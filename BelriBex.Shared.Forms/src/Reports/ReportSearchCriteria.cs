using System;

namespace BelriBex.Shared.Forms.Reports
{
    /// <summary>
    /// A Coordinator for Report Search Criteria, used to reduce Parameter lists on Search function calls
    /// </summary>
    public class ReportSearchCriteria
    {
        #region Fields
        private string _type;
        private string _status;
        private string _dateStart;
        private string _dateEnd;
        private string _clearingHouse;
        private string _searchText;
        private bool _searchArchive;
        private bool _useProcessedDate;
        #endregion

        /// <summary>
        /// CTor that creates a new Search Criteria object with empty values for the fields
        /// </summary>
        public ReportSearchCriteria()
        {
            _type = string.Empty;
            _status = string.Empty;
            _dateStart = string.Empty;
            _dateEnd = string.Empty;
            _clearingHouse = string.Empty;
            _searchArchive = false;
            _useProcessedDate = false;
        }

        #region Properties
        /// <summary>
        /// Accessor for the ReportType field
        /// </summary>
        public string ReportType
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Accessor for the Status field
        /// </summary>
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Accessor for the End Date
        /// </summary>
        public string EndDate
        {
            get { return _dateEnd; }
            set { _dateEnd = value; }
        }

        /// <summary>
        /// Accessor for the StartDate
        /// </summary>
        public string StartDate
        {
            get { return _dateStart; }
            set { _dateStart = value; }
        }

        /// <summary>
        /// Accessor for the SearchArchive Flag
        /// </summary>
        public bool SearchArchive
        {
            get { return _searchArchive; }
            set { _searchArchive = value; }
        }

        /// <summary>
        /// Accessor for the UseProcessedDate flag (used instead of Processing Date for date range searching)
        /// </summary>
        public bool UseProcessedDate
        {
            get { return _useProcessedDate; }
            set { _useProcessedDate = value; }
        }

        /// <summary>
        /// Accessor for the selected Clearinghouse
        /// </summary>
        public string Clearinghouse
        {
            get { return _clearingHouse; }
            set { _clearingHouse = value; }
        }

        /// <summary>
        /// Accessor for the Search Text used
        /// </summary>
        public string SearchText
        {
            get { return _searchText; }
            set { _searchText = value; }
        }

        /// <summary>
        /// Helper method to determine if the search is just a text search
        /// </summary>
        public bool IsTextSearch
        {
            get { return !String.IsNullOrEmpty(_searchText); }
        }
        #endregion
    }
}
