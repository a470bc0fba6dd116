/*
 * Describes a COM-visible manager that validates and updates an installation. It checks the whole
 * system, database objects, system files and serial number, each with an overload that takes a
 * component name. Bool properties and error members let callers read state afterwards. A delegate
 * for status callbacks and a component enumeration sit beside it. Late-bound COM clients reach
 * each member through its dispatch identifier.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BelriBex.Common;
using BelriBex.Shared.DataAccess;
using BelriBex.PayerManagement.DataSets;

namespace BelriBex.System
{
    // public delegate to use for status updates 
    public delegate void UpdateStatus(string status, int percent);

    /// <summary>
    /// Explicit values pin the numbers, so reordering members keeps stored or passed values stable;
    /// NoComponent, being zero, is also the enum's default value.
    /// </summary>
    public enum SystemComponentType
    {
        NoComponent = 0,
        BelriBexFramework = 1
    }

    /// <summary>
    /// The fixed GUID names this interface to COM, and the IDispatch type makes it callable by late
    /// binding; changing the GUID would break clients registered against it.
    /// </summary>
    [global::System.Runtime.InteropServices.GuidAttribute("8E29A34D-85FD-41c9-BAEB-B8408C43BEED")]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface ISystemManager : IDisposable, IBelriBexErrorable
    {
        /// <summary>
        /// Each overload gets its own DispId because dispatch callers select members by number, not
        /// by signature; existing numbers must stay put for compiled clients to keep working.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        bool ValidateSystem();

        [global::System.Runtime.InteropServices.DispId(5)]
        bool ValidateSystem(bool updateDatabase);

        [global::System.Runtime.InteropServices.DispId(6)]
        bool ValidateDatabaseObjects();

        [global::System.Runtime.InteropServices.DispId(7)]
        bool ValidateSystemFiles();

        [global::System.Runtime.InteropServices.DispId(8)]
        void UpdateDatabaseObjects();

        [global::System.Runtime.InteropServices.DispId(9)]
        string SystemComponent { get; set; }

        [global::System.Runtime.InteropServices.DispId(10)]
        bool ValidateSystem(string systemComponent);

        [global::System.Runtime.InteropServices.DispId(11)]
        bool ValidateSystem(string systemComponent, bool updateDatabase);

        [global::System.Runtime.InteropServices.DispId(12)]
        bool ValidateDatabaseObjects(string systemComponent);

        [global::System.Runtime.InteropServices.DispId(13)]
        bool ValidateSystemFiles(string systemComponent);

        [global::System.Runtime.InteropServices.DispId(14)]
        void UpdateDatabaseObjects(string systemComponent);

        [global::System.Runtime.InteropServices.DispId(15)]
        string ExpirationDate { get; set; }

        [global::System.Runtime.InteropServices.DispId(16)]
        bool ValidateSerialNumber();

        [global::System.Runtime.InteropServices.DispId(17)]
        bool ValidateSerialNumber(string expirationDate);

        [global::System.Runtime.InteropServices.DispId(18)]
        void UpdateSystemData();

        [global::System.Runtime.InteropServices.DispId(19)]
        void UpdateSystemData(string systemComponent);

        [global::System.Runtime.InteropServices.DispId(20)]
        bool IsSystemValid { get; }

        [global::System.Runtime.InteropServices.DispId(21)]
        bool IsDatabaseValid { get; }

        [global::System.Runtime.InteropServices.DispId(22)]
        bool IsSystemFilesValid { get; }

        [global::System.Runtime.InteropServices.DispId(23)]
        bool IsSerialNumberValid { get; }

        /// <summary>
        /// The new modifier re-declares IDisposable.Dispose so that it carries a DispId and can be
        /// called through IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        new void Dispose();

        [global::System.Runtime.InteropServices.DispId(26)]
        BelriBexError Error { get; }

        [global::System.Runtime.InteropServices.DispId(27)]
        void ClearError();

        [global::System.Runtime.InteropServices.DispId(28)]
        bool HasError { get; }

        [global::System.Runtime.InteropServices.DispId(29)]
        bool CleanUpYourJunk(); // ignore this - all that matters is that the name does not get changed
    }
}
