using System;
using System.Runtime.Serialization;

namespace Dashboard.BusinessLayer.Common
{
	#region Class DashboardDBException
	/// <summary>
	/// Summary description for DashboardDBException
	/// This class implements Exception class and
	/// overwrite it's members. 
	/// This exception must be thrown when error with database is occured.
	/// </summary>
    [Serializable()]
    public class DashboardDBException : DashboardException
    {
        /// <summary>
        /// Uses the localized default message and, through the base string constructor, writes it
        /// to the error log.
        /// </summary>
        public DashboardDBException() : base (Dashboard.BusinessLayer.Common.Properties.Resources.DashboardException)
        {
        }

        public DashboardDBException(string message) : base(message)
        {
        }

        public DashboardDBException(string message, System.Exception inner) : base (message, inner)
        {
        }

        /// <summary>
        /// Public here while the base one is protected; the base restores the text fields.
        /// </summary>
        public DashboardDBException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
	#endregion
}
