/*
 * Builds, but does not start, the ProcessStartInfo that runs RELAYH.exe to download reports for
 * the Welnenix application. It passes six quoted positional values: receiver name, practice
 * connection string, security code, registered user, user name and shared connection string. The
 * -downloadReports flag comes last. Each value goes through QuoteArgument so that spaces, quotes
 * and backslashes survive command-line parsing.
 */
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using BelriBex.Common;

namespace BelriBex.Shared.Forms.Reports.EDIProcessManager.Welnenix
{
    internal class WelnenixEDIProcessManager : IEDIProcessManager
    {
        #region Private Data Members
        private IReportManager _reportManager;
        #endregion

        #region Construction / Initialization
        public static IEDIProcessManager CreateInstance(IReportManager reportManager)
        {
            return new WelnenixEDIProcessManager(reportManager);
        }

        private WelnenixEDIProcessManager(IReportManager reportManager)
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
            // With shell execution off, the executable is started directly, which is also what
            // redirecting its standard streams would require.
            startInfo.UseShellExecute = false;
            StringBuilder commandArgs = new StringBuilder();
            commandArgs.Append(QuoteArgument(ediReceiverName));
            // The practice connection string comes from the global initializer, while the shared
            // one below is read through the report manager's Initializer.
            commandArgs.Append(QuoteArgument(BelriBexInitializer.GetInitializer().PracticeDBConnectionString));
            commandArgs.Append(QuoteArgument(_reportManager.SecurityCode));
            commandArgs.Append(QuoteArgument(_reportManager.RegUser));
            commandArgs.Append(QuoteArgument(_reportManager.Initializer.UserName));
            commandArgs.Append(QuoteArgument(_reportManager.Initializer.SharedDBConnectionString));
            commandArgs.Append("-downloadReports");
            startInfo.Arguments = commandArgs.ToString();
            return startInfo;
        }
        #endregion

        #region Private Operations
        /// <summary>
        /// Wraps a value in quotes and adds a trailing space. A null becomes "" so later positions
        /// don't shift. For example, C:\dir\ becomes "C:\dir\\", because trailing backslashes are
        /// doubled before the closing quote.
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
                quoted.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                quoted.Append(c);
                backslashes = 0;
            }
            quoted.Append('\\', backslashes * 2);
            return quoted.Append("\" ").ToString();
        }
        #endregion
    }
}
