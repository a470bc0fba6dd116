/*
 * Holds column names for version rows, splitting a version into Major, Minor, Build and Revision
 * parts, with InstallDate kept apart from the DateCreated and DateModified pair.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EVersionColumns
    {
        public const string ID = "ID";
        public const string MAJOR_VERSION = "MajorVersion";
        public const string MINOR_VERSION = "MinorVersion";
        public const string BUILD_VERSION = "BuildVersion";
        public const string REVISION_VERSION = "RevisionVersion";
        public const string INSTALL_DATE = "InstallDate";
        public const string DATE_CREATED = "DateCreated";
        public const string DATE_MODIFIED = "DateModified";
    }
}
