/*
 * Declares a COM-exposed contract for diagnosis code lookup and a mapping utility with three entry
 * points, plus a standalone search-result enum.
 */
using System;
using System.Runtime.InteropServices;


namespace ZalveRen
{
    /// <summary>
    /// The fixed GUID identifies this interface to COM clients, so changing it or reordering
    /// members breaks existing bindings.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("13E5E360-59BF-4e02-95D6-732767093A85")]
    public interface IZalveRenClient {

        /// <summary>
        /// Success comes back as a bool, and results come through four out strings.
        /// </summary>
        bool DiagnosisSearch(string inCode, string inCodeSet, out string outIcd9Code, out string outIcd9Desc, out string outIcd10Code, out string outIcd10Desc);
        void ICD10MappingUtility(string appProviderName, string appConStr, string localDbPath, int maxCodeLength, IntPtr iconHandle, uint backgroundColor);
        IntPtr ICD10MappingUtility1(string appProviderName, string appConStr, string localDbPath, int maxCodeLength);
        void ICD10MappingUtility2();
    }

    public enum SearchRes { OK, NotFound, Ambiguous, TooManyResults, Error }
}
