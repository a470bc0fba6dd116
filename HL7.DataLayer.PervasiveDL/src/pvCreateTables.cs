/*
 * Records the executing assembly's major and minor version numbers in a text file under the
 * logging startup path.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;
using System.Reflection;

namespace HL7.DataLayer.PervasiveDL
{
    public class pvCreateTables
    {
        public pvCreateTables()
        {
        }

        private void SetVersion(OdbcConnection tempConnection)
        {
            string major, minor;
            // Only the major and minor parts are read, so the build and revision numbers are never
            // recorded.
            major = Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();
            minor = Assembly.GetExecutingAssembly().GetName().Version.Minor.ToString();

            // For assembly version 3.2, the line written is "Major=3, Minor=2".
            HL7.Common.HL7Logging.WriteMessageFile(HL7.Common.HL7Logging.StartupPath + "\\HL7Version.txt", "Major=" + major + ", Minor=" + minor);
        }

        public void CreateHL7Tables(HL7.Common.CLoginInfo Info)
        {
        }

        private bool RunScripts(string[] script, OdbcConnection tempConnection)
        {
            return true;
        }

        public void CreateSharedHL7Tables(HL7.Common.CLoginInfo Info)
        {
        }
    }
}
