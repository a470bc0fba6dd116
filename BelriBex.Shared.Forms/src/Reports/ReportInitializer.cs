using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Security.Permissions;

using System.Runtime.InteropServices;

using BelriBex.Common;

namespace BelriBex.Shared.Forms.Reports
{
    /// <summary>
    /// Use this object to initialize the BelriBex ReportInitializer  object.
    /// Before you call a method on the ReportInitializer object, you must 
    /// populate this object with the required information.
    /// </summary>
    [GuidAttribute("F2511425-D904-4794-BB3F-2D39F8A42E23"), 
     ProgIdAttribute("BelriBex.Shared.Forms.Reports.ReportInitializer"), 
     ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class ReportInitializer : BelriBexInitializer, IReportInitializer
    {
        private string _practiceTaxId   = string.Empty;
        private string _practiceDataDir = string.Empty;
        private string _reportsDownloadDir = string.Empty;

        /// <summary>
        /// Creates a new instance of the ReportInitializer class.
        /// </summary>
        public ReportInitializer() : this(string.Empty) { }

        /// <summary>
        /// Creates a new instance of the ReportInitializer class.
        /// </summary>
        /// <param name="practiceTaxId">The practice tax ID the initializer is configured to work with.</param>
        public ReportInitializer(string practiceTaxId)
        {
            // ModuleName and MethodName identify the source when HandleException records an error.
            ModuleName          = "ReportInitializer";
            MethodName          = string.Empty;
            PracticeTaxId       = practiceTaxId;
            PracticeDataDirectory  = string.Empty;
            ReportsDownloadDirectory = string.Empty;
        }

        /// <summary>
        /// The TaxID of the client that this report service is configured to work with.
        /// </summary>
        public string PracticeTaxId
        {
            get
            {
                return _practiceTaxId;
            }
            set
            {
                _practiceTaxId = value;
            }
        }

        public string PracticeDataDirectory
        {
            get
            {
                return _practiceDataDir;
            }
            set
            {
                _practiceDataDir = value;
            }
        }

        public string ReportsDownloadDirectory
        {
            get
            {
                return _reportsDownloadDir;
            }
            set
            {
                _reportsDownloadDir = value;
            }
        }

        /// <summary>
        /// Standard dispose method.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Base disposal runs at most once per instance, even if Dispose is called again or the
            // finalizer runs after an explicit Dispose.
            if (!_isDisposed)
            {
                base.Dispose(disposing);
            }
            _isDisposed = true;
        }

        /// <summary>
        /// destructor...in case the user does not call dispose
        /// </summary>
        ~ReportInitializer()
        {
            // Passing false tells the base dispose it runs from the finalizer rather than from an
            // explicit Dispose call.
            Dispose(false);
        }

        /// <summary>
        /// Determines if the initializer object contains valid information.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            MethodName = "IsValid";
            bool retVal = false;

            try
            {
                // Valid only when the base application ID is non-blank and the tax ID is
                // non-empty. The tax ID is not trimmed, so a value of spaces passes.
                if (BaseInitializerIsValid())
                {
                    // A null tax ID throws here; the exception is reported through HandleException
                    // and the method returns false.
                    if (!_practiceTaxId.Equals(string.Empty))
                    {
                        retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are recorded on the object rather than thrown, so COM callers must check
                // HasError or Error.
                this.HandleException("Error occurred while validating the initializer.", ex);
            }

            return retVal;
        }

        /// <summary>
        /// Copy the values from the one object to a new instance the object that is passed 
        /// to the method.
        /// </summary>
        /// <param name="init"></param>
        [ComVisible(false)]
        public void CopyTo(ref ReportInitializer init)
        {
            // A null argument is replaced by a fresh instance, so the caller's reference is
            // reassigned and the copied values land in that new object.
            if (init == null)
            {
                init = new ReportInitializer();
            }

            // The base CopyTo takes the interface by ref, so the cast goes through a local; the
            // base call cannot swap the caller's ReportInitializer.
            IBelriBexInitializer iInit = (IBelriBexInitializer)init;
            base.CopyTo(ref iInit);

            init.PracticeTaxId = PracticeTaxId;
            init.PracticeDataDirectory = PracticeDataDirectory;
            init.ReportsDownloadDirectory = ReportsDownloadDirectory;
        }

        /// <summary>
        /// Returns true if all the required information in the _ Initializer object populated, 
        /// and false if some required items are missing.
        /// </summary>
        /// <returns></returns>
        protected bool BaseInitializerIsValid()
        {
            //validate that all the basic information
            //has been provided.
            bool retVal = true;
            // A null application ID throws here; the caller catches it and treats the initializer
            // as invalid.
            if (_applicationID.Trim().Equals(string.Empty))
            {
                retVal = false;
            }

            return retVal;
        }
    }
}
