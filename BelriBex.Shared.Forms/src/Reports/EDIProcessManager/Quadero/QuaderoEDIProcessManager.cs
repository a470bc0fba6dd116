/*
 * Builds, but does not start, the ProcessStartInfo that runs RELAYH.exe from the report manager's
 * program path to download reports for the Quadero application. GetEDIProcessInfo quotes each
 * value so that spaces, quotes and backslashes come through command-line parsing intact. It then
 * adds the -downloadReports flag last.
 */
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using BelriBex.Common;

namespace BelriBex.Shared.Forms.Reports.EDIProcessManager.Quadero
{
    internal class QuaderoEDIProcessManager : IEDIProcessManager
    {
        #region Private Data Members
        private IReportManager _reportManager;
        #endregion

        #region Construction / Initialization
        public static IEDIProcessManager CreateInstance(IReportManager reportManager)
        {
            return new QuaderoEDIProcessManager(reportManager);
        }

        private QuaderoEDIProcessManager(IReportManager reportManager)
        {
            _reportManager = reportManager;
        }
        #endregion

        #region IEDIProcessManager Members
        public ProcessStartInfo GetEDIProcessInfo()
        {
            string productPath = _reportManager.ProgramPath;
            string ediReceiverName = _reportManager.EDIReceiverName;

            ProcessStartInfo startInfo = new ProcessStartInfo(productPath + @"\RELAYH.exe");
            StringBuilder commandArgs = new StringBuilder();
            // Arguments are positional: receiver name, practice data directory, then shared
            // connection string. Each quoted piece ends in a space, so the flag can follow
            // directly.
            commandArgs.Append(QuoteArgument(ediReceiverName));
            commandArgs.Append(QuoteArgument(_reportManager.PracticeDataDirectory));
            commandArgs.Append(QuoteArgument(BelriBexInitializer.GetInitializer().SharedDBConnectionString));
            commandArgs.Append("-downloadReports");
            startInfo.Arguments = commandArgs.ToString();
            return startInfo;
        }
        #endregion

        #region Private Operations
        /// <summary>
        /// Same quoting as the Welnenix manager: C:\dir\ becomes "C:\dir\\" followed by a space, and
        /// null becomes "" so the position is kept.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // A quote needs 2n+1 backslashes before it. For example, a\"b becomes a\\\"b,
                // which parses back to a\"b. Backslashes not followed by a quote pass through
                // unchanged.
                quoted.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                quoted.Append(c);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so the closing quote isn't read as escaped.
            quoted.Append('\\', backslashes * 2);
            return quoted.Append("\" ").ToString();
        }
        #endregion
    }
}
