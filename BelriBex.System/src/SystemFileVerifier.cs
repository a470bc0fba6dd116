using System;
using System.Collections.Generic;
using System.IO;

namespace BelriBex.System
{
    /// <summary>
    /// Checks that the files a system component needs are installed: the BelriBex assemblies the
    /// BelriBex Framework loads, and for QUADERO the Advantage data provider, each in the folder this
    /// assembly was loaded from.
    /// </summary>
    public class SystemFileVerifier
    {
        private readonly string _applicationID;
        private readonly string _applicationVersion;
        private readonly SystemComponentType _componentType;
        private readonly List<string> _requiredFiles = new List<string>();
        private string _summaryMessage = string.Empty;
        private string _errorMessage = string.Empty;

        public SystemFileVerifier(string applicationID, string applicationVersion, SystemComponentType componentType)
        {
            _applicationID = applicationID ?? string.Empty;
            _applicationVersion = applicationVersion ?? string.Empty;
            _componentType = componentType;
        }

        public string VerificationSummaryMessage
        {
            get { return _summaryMessage; }
        }

        public string VerificationErrorMessage
        {
            get { return _errorMessage; }
        }

        public void LoadRequiredFileList()
        {
            _requiredFiles.Clear();
            if (_componentType == SystemComponentType.BelriBexFramework)
            {
                _requiredFiles.AddRange(new[] { "BelriBex.System.dll", "BelriBex.Common.dll", "BelriBex.Shared.DataAccess.dll",
                    "BelriBex.Shared.Forms.dll", "BelriBex.Shared.Web.dll", "BelriBex.PayerManagement.dll" });
                if (_applicationID.ToUpper() == "QUADERO")
                {
                    _requiredFiles.Add("Advantage.Data.Provider.dll");
                }
            }
        }

        /// <summary>
        /// True when every required file is there; otherwise the messages name the missing ones.
        /// </summary>
        public bool VerifyRequiredFiles()
        {
            string folder = Path.GetDirectoryName(new Uri(typeof(SystemFileVerifier).Assembly.CodeBase).LocalPath);
            List<string> missing = _requiredFiles.FindAll(file => !File.Exists(Path.Combine(folder, file)));
            if (missing.Count == 0)
            {
                _summaryMessage = string.Empty;
                _errorMessage = string.Empty;
                return true;
            }
            _summaryMessage = string.Format("{0} of the files required by {1} {2} are missing.", missing.Count, _applicationID, _applicationVersion);
            _errorMessage = "Missing from " + folder + ": " + string.Join(", ", missing.ToArray());
            return false;
        }
    }
}
