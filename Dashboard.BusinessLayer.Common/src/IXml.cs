namespace Dashboard.BusinessLayer.Common
{
    /// <summary>
    /// Path and file name are set through their own setters rather than passed to each call. They
    /// act as state shared by CreateFile, FileExists and AddNewElement. Each call that can fail
    /// returns a boolean instead of throwing, so callers must check it.
    /// </summary>
    public interface IXml
    {
        /// <summary>
        /// Creates the file.
        /// </summary>
        /// <param name="comment">The comment.</param>
        /// <param name="root">The root.</param>
        /// <returns>Returns boolean for success or failure</returns>
        bool CreateFile(string comment, string root);

        /// <summary>
        /// Creates the file.
        /// </summary>
        /// <param name="root">The root.</param>
        /// <returns>Returns boolean for success or failure</returns>
        bool CreateFile(string root);

        /// <summary>
        /// Sets the path.
        /// </summary>
        /// <param name="path">The path.</param>
        void SetPath(string path);

        /// <summary>
        /// Sets the name of the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        void SetFileName(string fileName);

        /// <summary>
        /// Files the exists.
        /// </summary>
        /// <returns>Returns boolean for success or failure</returns>
        bool FileExists();

        /// <summary>
        /// Adds the new element.
        /// </summary>
        /// <param name="elementName">Name of the element.</param>
        /// <param name="elementValue">The element value.</param>
        /// <param name="parentName">Name of the parent.</param>
        /// <param name="parentValue">The parent value.</param>
        /// <returns>Returns boolean for success or failure</returns>
        bool AddNewElement(string elementName, string elementValue, string parentName, string parentValue);
    }
}
