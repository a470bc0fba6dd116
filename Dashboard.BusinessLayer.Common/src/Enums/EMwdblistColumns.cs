namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Column names for MWDBLIST execution results
    /// </summary>
    public struct EMwdblistColumns
    {
        /// <summary>
        /// Names contain spaces and must match the result columns exactly.
        /// </summary>
        public const string DATASET_NAME = "DataSet Name";
        public const string DATA_PATH = "Data Path";
        public const string GL_PRACTICE_ID = "GL_Practice_ID";
    }
}
