using Advantage.Data.Provider;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Text;

namespace Dashboard.BusinessLayer.Common
{
	#region class DashboardException
	/// <summary>
	/// Summary description for DashboardException.
	/// This class implements Exception class and
	/// overwrite it's members.
	/// </summary>
	[Serializable]
	public class DashboardException : Exception
	{
		/// <summary>
		/// Both texts stay empty unless the constructor that takes an inner exception fills them,
		/// so callers get "" rather than null.
		/// </summary>
		private	string		mInnerText = "";
		private string		mShortText = "";

		//exception string with some inf.
		public string ExceptionText
		{
			get 
			{
				return(this.mInnerText);
			}
		}
		
		public string ShortExceptionText
		{
			get
			{
				return(this.mShortText);
			}
		}
	
	
		/// <summary>
		/// Restores the two texts that GetObjectData writes.
		/// </summary>
		protected DashboardException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			mInnerText = info.GetString("mInnerText");
			mShortText = info.GetString("mShortText");
		}

		/// <summary>
		/// Unlike the other constructors, this one writes nothing to the error log.
		/// </summary>
		public DashboardException() : base(string.Empty)
		{}
		public DashboardException(string message) : base(message)
		{
			// Write this exception to the log.
			Logging.WriteErrorLogFile(message);
		}
		/// <summary>
		/// The inner exception must not be null and must have been thrown, because formatting reads
		/// its type and TargetSite.Name. The type test is an exact match, so subclasses such as
		/// DashboardDBException get the default format rather than the blank one. The full text is
		/// logged once here.
		/// </summary>
		public DashboardException(string message, Exception inner) : base(message, inner)
		{
			/// Exception formatting
			//
			this.FormatException();
		}

		/// <summary>
		/// Get all inner exceptions and put it in array
		/// </summary>
		private void FormatException()
		{
			/// Determine type of exception base
			/// on type of inner exception
			if (InnerException.GetType() == typeof(SqlException))
			{
				//SQLException base
				FormatInnerSQL();
			}
			else if(InnerException.GetType() == typeof(AdsException))
			{
				//ADVException base
				FormatInnerADV();
			}
			else if(InnerException.GetType() == typeof(DashboardException))
			{
				//DashboardException base
				//Don't show inner exceptions
				//in the output exception by dual tier
				mInnerText = "";
			}
			else
			{
				//Default exception base
				FormatInner();
			}

			// Build outer text.
			string strStackTraceText = "\r\nException:\r\n-------------------------\r\n" + this.Message + "\r\n" + this.mInnerText;

			// Write complete text dump to the log.
			Logging.WriteErrorLogFile(strStackTraceText);

		}

		/// <summary>
		/// Format InnerExceptions in base of DefaultException
		/// </summary>
		private void FormatInner()
		{
			StringBuilder stb = new StringBuilder();
			stb.Append("\r\nInner Exception:\r\n-------------------------\r\n");

			Exception inner = InnerException;
			stb.Append("Inner Message: " + inner.Message + "\r\n");
			stb.Append("Exception Type: " + inner.GetType().FullName + "\r\n\r\n");
			stb.Append("Location:\r\n----------------------\r\n");
			stb.Append("Module:  " + inner.Source + "\r\n");
			stb.Append("Source:  " + inner.TargetSite.Name + "()\r\n\r\n");
			
			//save formated text to variable
			this.mInnerText = stb.ToString();
			//save Message to the member
			this.mShortText = inner.Message;
		}

		/// <summary>
		/// Format InnerExceptions in base SQLException
		/// </summary>
		private void FormatInnerSQL()
		{
			string exc = "";
			StringBuilder stb = new StringBuilder();
			stb.Append("\r\nInner Exception:\r\n-------------------------\r\n");

			SqlException inner = (SqlException)InnerException;	//need to cast exception
			stb.Append("Inner Message:  " + inner.Message + "\r\n");
			stb.Append("Error Number:   " + inner.Number + "\r\n"); 
			
			// Writes one line per SqlError, since a single batch can report several errors and
			// Number above shows only the first.
			foreach (SqlError objError in inner.Errors)
			{
				exc = "Message: " + objError.Message +
					" Number:           " + objError.Number +
					" Procedure:        " + objError.Procedure +
					" Server:           " + objError.Server +
					" Source:           " + objError.Source +
					" State:            " + objError.State +
					" Severity:         " + objError.Class +
					" LineNumber:       " + objError.LineNumber;

				stb.Append(exc + "\r\n");
			}

			stb.Append("Exception Type:  " + inner.GetType().FullName + "\r\n\r\n");
			stb.Append("Location:\r\n----------------------\r\n");
			stb.Append("Module:  " + inner.Source + "\r\n");
			stb.Append("Source:  " + inner.TargetSite.Name + "()\r\n\r\n");
			stb.Append("StackTrace:\r\n-------------------\r\n");
			stb.Append(inner.StackTrace + "\r\n");
			
			//save formated text to variable
			mInnerText = stb.ToString();
			//save Message to the member
			mShortText = inner.Message;
		}

		/// <summary>
		/// Format InnerExceptiond in base ADVException 
		/// </summary>
		private void FormatInnerADV()
		{
            StringBuilder stb = new StringBuilder();
            stb.Append("\r\nInner Exception:\r\n-------------------------\r\n");

            AdsException inner = (AdsException)InnerException;	//need to cast exception
            stb.Append("Inner Message:   " + inner.Message + "\r\n");
            stb.Append("Error Number:    " + inner.Number + "\r\n"); 
            stb.Append("Exception Type:  " + inner.GetType().FullName + "\r\n\r\n");
            stb.Append("Location:\r\n----------------------\r\n");
            stb.Append("Module:          " + inner.Source + "\r\n");
            stb.Append("Source:          " + inner.TargetSite.Name + "()\r\n\r\n");
            stb.Append("StackTrace:\r\n-------------------\r\n");
            stb.Append(inner.StackTrace + "\r\n");
			
            //save formated text to variable
            mInnerText = stb.ToString();
            //save Message to the member
            mShortText = inner.Message;
		}

		/// <summary>
		/// Keeps the serialization formatter permission demand on the override, and writes the two
		/// texts.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand,SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("mInnerText", mInnerText);
			info.AddValue("mShortText", mShortText);
		}
	}
	#endregion
}
