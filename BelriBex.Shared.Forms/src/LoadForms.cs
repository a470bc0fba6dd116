/*
 * A COM-creatable entry point that lets an outside client open the payer ID lookup dialog. The
 * constructor points the shared static logging settings at the eligibility log files before any
 * work is done. LoadPayerLookup turns an integer service type into eServiceType, shows
 * PayerIdLookupParent modally and returns 1 or 0. When it catches an exception, it stores a
 * BelriBexError that the client reads back through the IBelriBexErrorable members. Those members
 * work on the _belriBexError field.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Controls;
using BelriBex.Common;
using BelriBex.Common.Utilities;
using System.Runtime.InteropServices;
using BelriBex.Common.Logging;

namespace BelriBex.Shared.Forms
{
    /// <summary>
    /// COM exposes only the ILoadForms and IBelriBexErrorable interfaces. The fixed Guid is the
    /// class ID that registered clients use.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComVisible(true), Guid("A05CEEDE-8FA1-4bdf-A428-268241B20DBB")]
    public class LoadForms : BelriBexComBase, ILoadForms, IBelriBexErrorable
    {
        public LoadForms()
        {
            // The debug message boxes appear only when the ShowDebugMessages setting is on.
            if (ApplicationSettings.appSettings().ShowDebugMessages)
            {
                System.Windows.Forms.MessageBox.Show("Entering LoadForms constructor.");
            }

            // These are static settings, so they affect every later log write in the process, not
            // only those made by this instance.
            BelriBexLogging.ErrorLogFile = Resource.EligibilityErrorLog;
            BelriBexLogging.MessageLogFile = Resource.EligibilityMessageLog;
            BelriBexLogging.EventLogFile = Resource.EligibilityEventLog;
            BelriBexLogging.ErrorLogViewFile = Resource.EligibilityErrorLogView;
            BelriBexLogging.ErrorLogFileArchive = Resource.EligibiltyErrorLogArchive;

            if (ApplicationSettings.appSettings().ShowDebugMessages) 
            {
                System.Windows.Forms.MessageBox.Show("Leaving LoadForms constructor."); 
            }            
        }

        #region ILoadForms Members


        /// <summary>
        /// Maps serviceType 0 to Eligibility and 1 to ClaimStatus. Any other value, such as 2, is
        /// written to the error log and returns 0 without setting or clearing the stored error, so
        /// HasError keeps whatever it held before.
        /// </summary>
        public int LoadPayerLookup(int serviceType)
        {
            try
            {
                PayerIdLookupParent payerForm = null;
                if (serviceType == 0)
                {
                    payerForm = new PayerIdLookupParent(eServiceType.Eligibility);
                }
                else if (serviceType == 1)
                {
                    payerForm = new PayerIdLookupParent(eServiceType.ClaimStatus);
                }
                else
                {
                    BelriBexLogging.WriteErrorLogFile("Error loading lookup window. Service type not known; ServiceType received: " + serviceType);
                    return 0;
                }
                // Blocks until the dialog closes. The method returns 1 whether the user saved or
                // cancelled.
                payerForm.ShowDialog();
                return 1;
            }
            catch (Exception e)
            {
                // Any earlier error is dropped first, so Error holds only the latest failure, with
                // the caught exception passed into the new BelriBexError.
                ClearError();
                _belriBexError = new BelriBexError("Error loading Payer Id Lookup, please make sure the clearinghouse has been selected.", e);
                return 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes base.Dispose run at most once, whether the call comes from Dispose or
            // from the finalizer.
            if (!_isDisposed)
            {
                if (disposing)
                {
                    // free managed resources
                }
                // free native resources if there are any.
                base.Dispose(disposing);
            }
            _isDisposed = true;
        }

        // override finalize in case Dispose is not called
        ~LoadForms() { Dispose(false); }
        #endregion

        #region IBelriBexErrorable Members

        /// <summary>
        /// The fixed DispIds give late-bound COM callers stable member numbers.
        /// </summary>
        [DispId(1)]
        BelriBexError IBelriBexErrorable.Error
        {
            get { return _belriBexError; }
        }

        [DispId(2)]
        void IBelriBexErrorable.ClearError()
        {
            _belriBexError = null;
        }

        [DispId(3)]
        bool IBelriBexErrorable.HasError
        {
            get
            {
                // HasError is true exactly while Error is non-null. A call to ClearError turns it
                // false again.
                if (_belriBexError != null)
                    return true;
                else
                    return false;
            }
        }
        #endregion
    }
}
