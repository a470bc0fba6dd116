/*
 * Parses an X.Y.Z version string into release, service pack and database integers, and formats
 * them back padded to two, two and three digits.
 */
using System;

namespace BelriBex.Shared.Forms.Reports
{
    public class ReportViewerVersion
    {
        public int Release = 0;
        public int ServicePack = 0;
        public int Database = 0;

        public ReportViewerVersion(string sVersion)
        {
            ParseVersionString(sVersion);
        }

        private void ParseVersionString(string sVersion)
        {
            // Null or empty input leaves all parts at 0. Fewer than three parts, or any
            // non-numeric part, resets all three to 0 in the catch, so "3.1" gives 0.0.0. Parts
            // after the third are ignored.
            if (sVersion != null && sVersion != String.Empty)
            {
                try
                {
                    string[] splits = sVersion.Split('.');
                    Release = Convert.ToInt32(splits[0]);
                    ServicePack = Convert.ToInt32(splits[1]);
                    Database = Convert.ToInt32(splits[2]);
                }
                catch (Exception)
                {
                    Release = 0;
                    ServicePack = 0;
                    Database = 0;
                }
            }
        }

        /// <summary>
        /// Keeps Release and ServicePack but uses the given database number.
        /// </summary>
        public string GetNextVersionString(int iDBVersion)
        {
            return GetVersionString(iDBVersion);
        }

        public string GetVersionString()
        {
            return GetVersionString(Database);
        }

        /// <summary>
        /// Release 3, ServicePack 1 and database 7 give "03.01.007"; PadLeft never truncates longer
        /// numbers.
        /// </summary>
        private string GetVersionString(int iDBVersion)
        {
            string sRelease = Convert.ToString(Release);
            sRelease = sRelease.PadLeft(2, '0');

            string sServicePack = Convert.ToString(ServicePack);
            sServicePack = sServicePack.PadLeft(2, '0');

            string sDatabase = Convert.ToString(iDBVersion);
            sDatabase = sDatabase.PadLeft(3, '0');
            
            return String.Format("{0}.{1}.{2}",
                                 sRelease, sServicePack, sDatabase);
        }
    }
}
