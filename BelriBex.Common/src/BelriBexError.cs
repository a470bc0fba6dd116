using System;

namespace BelriBex.Common
{
	/// <summary>
	/// The last error a BelriBex component recorded. COM callers read it through the Error member of
	/// the component's interface instead of receiving an exception.
	/// </summary>
	public class BelriBexError
	{
		private string _message;
		private string _detail;
		private string _module;
		private Exception _innerException;

		public BelriBexError(string message, string detail, string module, Exception innerException)
		{
			_message = message;
			_detail = detail;
			_module = module;
			_innerException = innerException;
		}

		public BelriBexError(string message, Exception innerException)
			: this(message, string.Empty, string.Empty, innerException)
		{
		}

		public string Message
		{
			get { return _message; }
		}

		public string Detail
		{
			get { return _detail; }
		}

		public string Module
		{
			get { return _module; }
		}

		public Exception InnerException
		{
			get { return _innerException; }
		}
	}
}
