/*
 * Holds column name strings for the profile list; PROFILE_ID and PRACTICE_WINDOW_MAPPING_ID carry
 * table-prefixed names rather than short ones.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    public struct EDashboardProfileListColumns
    {
        public const string ID = "ID";
        public const string PROFILE_NAME = "ProfileName";
        public const string PRACTICE_NAME = "PracticeName";
        public const string PROFILE_ID = "DashboardProfilesId";
        public const string PRACTICE_WINDOW_MAPPING_ID = "DashboardPracticeWindowMappingId";
    }
}
