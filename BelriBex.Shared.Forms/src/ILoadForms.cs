using System;
using System.Runtime.InteropServices;

using BelriBex.Common;

namespace BelriBex.Shared.Forms
{
    /// <summary>
    /// COM clients bind by this GUID and these DispIds, so keep them stable; inherited members are
    /// redeclared to fix their ids.
    /// </summary>
    [Guid("FA9D0C28-88CA-46f8-B82E-BADA8D137E2E")]
    public interface ILoadForms : IDisposable, IBelriBexErrorable
    {
        /// <summary>
        /// Load the form for any Services selected in the Service Filter.
        /// </summary>
        [DispId(1)]
        int LoadPayerLookup(int serviceType);

        [DispId(2)]
        new BelriBexError Error { get; }

        [DispId(3)]
        new void ClearError();

        [DispId(4)]
        new bool HasError { get; }

        [DispId(5)]
        new void Dispose();

    }
}
