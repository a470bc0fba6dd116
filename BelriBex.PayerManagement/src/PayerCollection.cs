/*
 * Exposes a payer table to COM clients as a filterable, cursor-style collection. A caller assigns
 * the table through SetData and a PayerEntityFactory through DataFactory. SetData loads every row
 * into a working array, SetFilter replaces that array with the rows matching a LIKE test, and
 * MoveFirstPayer and MoveNextPayer move an index over it that CurrentPayer turns into a Payer.
 * Exceptions in the public members are caught and passed to HandleException.
 */
using BelriBex.Common;
using System;
using System.Data;
using System.Runtime.InteropServices;

namespace BelriBex.PayerManagement
{
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("8B3FA247-6EFA-4b47-9900-2DB958A03C5B")]
    [ProgId("BelriBex.PayerManagement.PayerCollection")]
    public class PayerCollection : BelriBexComBase, IPayerCollection, IBelriBexErrorable
    {
        #region Fields

        /// <summary>
        /// Assigned only through DataFactory; CurrentPayer needs it to build a Payer from a row.
        /// </summary>
        private PayerEntityFactory _dataFactory;
        private DataTable _payers;
        /// <summary>
        /// All rows after SetData, or the matches of the last SetFilter; the cursor indexes this
        /// array.
        /// </summary>
        private DataRow[] _payerRows;
        private PayerFactory _payerFactory;
        /// <summary>
        /// -1 means no current payer; AdjustCurrentPayerIndex keeps it within the bounds of
        /// _payerRows.
        /// </summary>
        private int _currentPayerIndex;

        #endregion

        #region Constructors

        public PayerCollection()
        {
            base.ModuleName = "PayerCollection";
            base.MethodName = string.Empty;

            // Initialize to null
            _payers = null;
            _payerRows = null;
            _payerFactory = new PayerFactory();
            _currentPayerIndex = -1;
        }

        #endregion

        #region Finalizers

        protected override void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    _payers = null;
                    _payerRows = null;
                    _payerFactory = null;
                }

                base.Dispose(disposing);
            }

            // Set outside the check, so a repeated call skips the cleanup and base.Dispose.
            _isDisposed = true;
        }

        ~PayerCollection()
        {
            this.Dispose(false);
        }

        #endregion

        #region Public Methods

        public Payer CurrentPayer          
        {
            get
            {
                this.MethodName = "CurrentPayer";
                Payer payer = null;

                try
                {
                    // Before any Move call the index is -1, and before SetData the row array is
                    // null; both throw here and go to HandleException, leaving payer null.
                    payer = _dataFactory.GetPayer(_payerRows[_currentPayerIndex]);
                }
                catch (Exception exception)
                {
                    this.HandleException("Error occurred while retrieving the Current Payer", exception);
                }

                return payer;
            }
        }

        /// <summary>
        /// Retrieves the count of the payers for the current practice.
        /// </summary>
        public int PayerCount
        {
            get
            {
                this.MethodName = "PayerCount";
                int payerCount = 0;

                try
                {
                    if (this.PayerCollectionExists())
                    {
                        payerCount = _payerRows.Length;
                    }
                }
                catch (Exception exception)
                {
                    this.HandleException("Error occurred retrieving the payer count", exception);
                }

                return payerCount;
            }
        }

        /// <summary>
        /// Sets the filter for the provided field name and value.
        /// </summary>
        /// <param name="fieldName">Name of the field to filter on</param>
        /// <param name="value">Value of the field to filter on</param>
        public void SetFilter(string fieldName, string value)
        {
            this.MethodName = "SetFilter";

            try
            {
                // For example, field Name with value O'B% gives Name like 'O''B%'; doubling single
                // quotes keeps the value one literal, and a null value becomes an empty string.
                string filter = string.Format("{0} {1} '{2}'", fieldName, "like", (value ?? string.Empty).Replace("'", "''"));
                // The index keeps its old value until the next Move call, so it may point past the
                // new, shorter array.
                _payerRows = _payers.Select(filter);
            }
            catch (Exception exception)
            {
                this.HandleException("Error occurred while setting the Filter", exception);
            }
        }

        /// <summary>
        /// Sets the Payer List in this object.
        /// </summary>
        [ComVisible(false)]
        public DataTable SetData
        {
            get
            {
                return _payers;
            }
            set
            {
                _payers = value;
                if (_payers != null)
                {
                    // Select with no filter takes every row, clearing any earlier filter.
                    _payerRows = _payers.Select();
                }
            }
        }

        public void MoveFirstPayer()
        {
            this.MethodName = "MoveFirstPayer";

            try
            {
                // Clamping after setting 0 leaves 0 for a non-empty list and -1 for an empty one.
                _currentPayerIndex = 0;
                this.AdjustCurrentPayerIndex();
            }
            catch (Exception exception)
            {
                this.HandleException("Error occurred while moving to the first Payer", exception);
            }
        }

        public void MoveNextPayer()
        {
            this.MethodName = "MoveNextPayer";

            try
            {
                // Past the end the index is clamped back to the last row, for example with 3 rows
                // index 3 returns to 2, so loops must stop by PayerCount.
                _currentPayerIndex++;
                this.AdjustCurrentPayerIndex();
            }
            catch (Exception exception)
            {
                this.HandleException("Error occurred while moving to the next Payer", exception);
            }
        }
        #endregion


        #region Public Properteis

        [ComVisible(false)]
        public PayerEntityFactory DataFactory
        {
            get { return _dataFactory; }
            set { _dataFactory = value; }
        }

        #endregion

        #region Protected/Private Methods

        protected void AdjustCurrentPayerIndex()
        {
            // GetUpperBound(0) equals Length - 1, so an empty array gives -1 and the index becomes
            // -1; a null array throws here and the calling Move method handles it.
            int payerRowsUpperBound = _payerRows.GetUpperBound(0);
            if (payerRowsUpperBound >= 0)
            {
                int upperBound = payerRowsUpperBound;
                int lowerBound = 0;

                if (_currentPayerIndex < lowerBound)
                {
                    _currentPayerIndex = lowerBound;
                }
                else if (_currentPayerIndex > upperBound)
                {
                    _currentPayerIndex = upperBound;
                }
            }
            else
            {
                _currentPayerIndex = -1;
            }
        }

        protected bool PayerCollectionExists()
        {
            bool exists = (_payerRows != null);
            return exists;
        }

        #endregion
    }
}
