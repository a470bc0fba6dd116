using System;

namespace BelriBex.Common
{
	/// <summary>
	/// A failure of an HL7 data layer call. The message names the operation; the database error,
	/// when there is one, is the inner exception.
	/// </summary>
	public class HL7DBException : Exception
	{
		/// <summary>
		/// The length of HL7Trigger.ErrorMsg, which ShortExceptionText is stored in.
		/// </summary>
		private const int ShortTextLength = 80;

		public HL7DBException(string message)
			: base(message)
		{
		}

		public HL7DBException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// The operation and the database error in one line, cut to fit a trigger's error column.
		/// </summary>
		public string ShortExceptionText
		{
			get
			{
				string text = Message;
				if (InnerException != null)
				{
					text += ": " + InnerException.Message;
				}
				return text.Length > ShortTextLength ? text.Substring(0, ShortTextLength) : text;
			}
		}
	}

	/// <summary>
	/// A failure while making, sending or reading HL7 messages.
	/// </summary>
	public class HL7Exception : Exception
	{
		public HL7Exception(string message)
			: base(message)
		{
		}

		public string ExceptionText
		{
			get { return Message; }
		}
	}
}
