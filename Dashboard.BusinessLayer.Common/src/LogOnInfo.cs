/*
 * Two plain data holders for sign-in details. LogOnInfo groups shared-server credentials, a
 * catalog and a server type with a separate set of practice credentials, and PracticeCredentials
 * pairs a practice name with its user and password. Neither validates or converts values; every
 * property reads and writes its backing field directly.
 */
using Dashboard.BusinessLayer.Common.Enums;
using System;

namespace Dashboard.BusinessLayer.Common
{
    public class LogOnInfo
    {
        private String sharedUser;

        private String sharedPassword;

        private String sharedServer;

        private String catalog;

        /// <summary>
        /// Holds the enum's default (zero) value until it is assigned; the string fields start as
        /// null.
        /// </summary>
        private EServerType serverType;

        private String practiceUser;

        private String practicePassword;

        private String practiceServer;

        public String PracticeServer
        {
            get { return practiceServer; }

            set { practiceServer = value; }
        }

        public String PracticePassword
        {
            get { return practicePassword; }

            set { practicePassword = value; }
        }

        public String PracticeUser
        {
            get { return practiceUser; }

            set { practiceUser = value; }
        }

        public EServerType ServerType
        {
            get { return serverType; }

            set { serverType = value; }
        }

        public String Catalog
        {
            get { return catalog; }

            set { catalog = value; }
        }

        public String SharedServer
        {
            get { return sharedServer; }

            set { sharedServer = value; }
        }

        public String SharedPassword
        {
            get { return sharedPassword; }

            set { sharedPassword = value; }
        }

        public String SharedUser
        {
            get { return sharedUser; }

            set { sharedUser = value; }
        }
    }

    /// <summary>
    /// A struct, so assigning or passing it copies all three references; changing a property on a
    /// copy leaves the original unchanged.
    /// </summary>
    public struct PracticeCredentials
    {
        private string strPracticeName;
        private string strPracticeUser;
        private string strPracticePassword;

        /// <summary>
        /// Sets all three fields at once; default(PracticeCredentials) instead leaves each of them
        /// null.
        /// </summary>
        public PracticeCredentials(string practiceName, string practiceUser, string practicePassword)
        {
            strPracticeName = practiceName;
            strPracticeUser = practiceUser;
            strPracticePassword = practicePassword;
        }

        public string PracticePassword { get => strPracticePassword; set => strPracticePassword = value; }
        public string PracticeUser { get => strPracticeUser; set => strPracticeUser = value; }
        public string PracticeName { get => strPracticeName; set => strPracticeName = value; }
    }
}
