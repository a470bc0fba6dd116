namespace Dashboard.BusinessLayer.Common
{
    /// <summary>
    /// Runs the whole test set in one call.
    /// </summary>
    public interface IUnitTests
    {
        /// <summary>
        /// Runs all tests.
        /// </summary>
        void RunAllTests();
    }
}
