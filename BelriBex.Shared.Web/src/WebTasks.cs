/*
 * Each public method builds a fresh proxy through CreateService, passes its arguments on unchanged
 * and returns the service's answer, so no proxy is kept between calls. The nested MetroService
 * sends every call as a SOAP request through SoapHttpClientProtocol.Invoke and casts the first
 * returned value to the method's result type.
 */
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using BelriBex.Common.Utilities;

namespace BelriBex.Shared.Web
{
    /// <summary>
    /// Calls of the BelriBex web service (METRO): the practice interface addresses and the data
    /// updates for the shared database. The service's address is the MetroWebServiceUrl setting;
    /// while it is empty every call fails with a WebException, as an unreachable service does.
    /// </summary>
    public static class WebTasks
    {
        public static List<string> GetPIUrls()
        {
            // The service's string array is copied into a new list; an empty array gives an empty
            // list.
            return new List<string>(CreateService().GetPIUrls());
        }

        public static DataSet GetPayerUpdates(string lastUpdate)
        {
            return CreateService().GetPayerUpdates(lastUpdate);
        }

        public static DataSet GetEDIPayerTemplateUpdates(string lastUpdate)
        {
            return CreateService().GetEDIPayerTemplateUpdates(lastUpdate);
        }

        public static DataSet GetBelriBexDataUpdates(string applicationName, string dataName, string lastUpdate, int dataVersion)
        {
            return CreateService().GetBelriBexDataUpdates(applicationName, dataName, lastUpdate, dataVersion);
        }

        private static MetroService CreateService()
        {
            // The setting is read on each call rather than once; null and empty are both refused.
            string url = ApplicationSettings.appSettings().MetroWebServiceUrl;
            if (string.IsNullOrEmpty(url))
            {
                throw new WebException("The METRO web service address (MetroWebServiceUrl) is not set.");
            }
            MetroService service = new MetroService();
            service.Url = url;
            return service;
        }

        /// <summary>
        /// SOAP 1.1 document/literal proxy of the METRO service.
        /// </summary>
        [WebServiceBinding(Name = "MetroServiceSoap", Namespace = Namespace)]
        private class MetroService : SoapHttpClientProtocol
        {
            /// <summary>
            /// Each SOAP action is this namespace plus the method name, for example
            /// urn:metro/GetPayerUpdates, and the request and response elements use it too.
            /// </summary>
            private const string Namespace = "urn:metro";

            [SoapDocumentMethod(Namespace + "/GetPIUrls", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
            public string[] GetPIUrls()
            {
                // Invoke finds this method by the name given, so that name must match the C#
                // method; index 0 of its result is the return value.
                return (string[])Invoke("GetPIUrls", new object[0])[0];
            }

            [SoapDocumentMethod(Namespace + "/GetPayerUpdates", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
            public DataSet GetPayerUpdates(string lastUpdate)
            {
                return (DataSet)Invoke("GetPayerUpdates", new object[] { lastUpdate })[0];
            }

            [SoapDocumentMethod(Namespace + "/GetEDIPayerTemplateUpdates", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
            public DataSet GetEDIPayerTemplateUpdates(string lastUpdate)
            {
                return (DataSet)Invoke("GetEDIPayerTemplateUpdates", new object[] { lastUpdate })[0];
            }

            [SoapDocumentMethod(Namespace + "/GetBelriBexDataUpdates", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
            public DataSet GetBelriBexDataUpdates(string applicationName, string dataName, string lastUpdate, int dataVersion)
            {
                // The argument array must follow the method's parameter order, since Invoke pairs
                // values with parameters by position.
                return (DataSet)Invoke("GetBelriBexDataUpdates", new object[] { applicationName, dataName, lastUpdate, dataVersion })[0];
            }
        }
    }
}
