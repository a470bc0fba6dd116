using System;
using System.Runtime.InteropServices;

using BelriBex.Common;

namespace BelriBex.Shared.Forms.Reports
{
    /// <summary>
    /// Use this interface to work with the ReportInitializer object.
    /// </summary>
    [Guid("0EEFE789-B5E5-4337-9723-B38497FECF2A"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IReportInitializer : IBelriBexInitializer, IBelriBexErrorable
    {
        /// <summary>
        /// Identifier of the calling application.
        /// </summary>
        [DispId(1)]
        new string ApplicationID { get; set; }

        /// <summary>
        /// Identifier of the practice.
        /// </summary>
        [DispId(2)]
        new string PracticeID { get; set; }

        /// <summary>
        /// Name of the current user.
        /// </summary>
        [DispId(3)]
        new string UserName { get; set; }

        /// <summary>
        /// Connection string of the shared database.
        /// </summary>
        [DispId(4)]
        new string SharedDBConnectionString { get; set; }

        /// <summary>
        /// Connection string of the practice database.
        /// </summary>
        [DispId(5)]
        new string PracticeDBConnectionString { get; set; }

        /// <summary>
        /// Serial number of the installation.
        /// </summary>
        [DispId(6)]
        new string SerialNumber { get; set; }

        /// <summary>
        /// Build phase of the application.
        /// </summary>
        [DispId(7)]
        new string BuildPhase { get; set; }

        /// <summary>
        /// Determines if the initializer object contains valid information.
        /// </summary>
        /// <returns>True if initializer contains valid information, false otherwise.</returns>
        [DispId(8)]
        new bool IsValid();

        /// <summary>
        /// The last error that occurred.
        /// </summary>
        [DispId(9)]
        new BelriBexError Error { get; }

        /// <summary>
        /// Clears the last error.
        /// </summary>
        [DispId(10)]
        new void ClearError();

        /// <summary>
        /// True if an error occurred.
        /// </summary>
        [DispId(11)]
        new bool HasError { get; }

        /// <summary>
        /// Copy the values from the one object to a new instance the object that is passed 
        /// to the method.
        /// </summary>
        /// <param name="init"></param>
        [ComVisible(false)]
        void CopyTo(ref ReportInitializer init);
        /// <summary>
        /// This method releases any resources being held by the initializer object.
        /// </summary>
        [DispId(13)]
        new void Dispose();

        /// <summary>
        /// Tax ID of the practice that will be using the Complete Tax Solution. In the same module.
        /// </summary>
        [DispId(12)]
        string PracticeTaxId { get; set; }

        /// <summary>
        /// Directory where data is stored, so the server can zip the files
        /// </summary>
        [DispId(14)]
        string PracticeDataDirectory { get; set; }

        /// <summary>
        /// Directory copy of report zip file to be put in
        /// </summary>
        [DispId(15)]
        string ReportsDownloadDirectory { get; set; }
    }
}
