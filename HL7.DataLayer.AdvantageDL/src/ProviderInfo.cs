/*
 * Holds a provider's code, credentials and name parts as public string fields with no validation.
 */
using System;

namespace HL7.DataLayer.AdvantageDL
{
    public class ProviderInfo
    {
        public String ResourceCode;
        public String ResourceCredentials ;
        public String ResourceFirstName;
        public String ResourceLastName ;
        public String ResourceMiddleInitial;
        
        /// <summary>
        /// Sets nothing, so every field stays null until assigned.
        /// </summary>
        public ProviderInfo()
        {

        }
    }
}
