using System;
using BelriBex.Common.Logging;

namespace BelriBex.Common
{
	/// <summary>
	/// Base of the BelriBex COM components. Errors are recorded in _belriBexError and written to the
	/// error log rather than thrown, so COM callers check HasError and Error after each call.
	/// </summary>
	public abstract class BelriBexComBase : IBelriBexErrorable, IDisposable
	{
		protected BelriBexError _belriBexError;
		protected bool _isDisposed;
		protected string _methodName = string.Empty;
		protected string _moduleName = string.Empty;

		/// <summary>
		/// Set by the public Dispose before it calls Dispose(bool). Some subclasses call the public
		/// Dispose from their Dispose(bool) override, and this flag ends that call at once.
		/// </summary>
		private bool _disposeCalled;

		public string MethodName
		{
			get { return _methodName; }
			set { _methodName = value; }
		}

		public string ModuleName
		{
			get { return _moduleName; }
			set { _moduleName = value; }
		}

		public BelriBexError Error
		{
			get { return _belriBexError; }
		}

		public bool HasError
		{
			get { return _belriBexError != null; }
		}

		public void ClearError()
		{
			_belriBexError = null;
		}

		public void Dispose()
		{
			if (_disposeCalled)
			{
				return;
			}
			_disposeCalled = true;
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			_isDisposed = true;
		}

		protected void HandleException(string errorMessage)
		{
			HandleException(errorMessage, string.Empty, null);
		}

		protected void HandleException(string errorMessage, Exception ex)
		{
			HandleException(errorMessage, string.Empty, ex);
		}

		protected void HandleException(string errorMessage, string detailedErrorMessage)
		{
			HandleException(errorMessage, detailedErrorMessage, null);
		}

		/// <summary>
		/// Replaces the recorded error and writes the message, the details and the exception to the
		/// error log under this module and method.
		/// </summary>
		protected virtual void HandleException(string errorMessage, string detailedErrorMessage, Exception ex)
		{
			_belriBexError = new BelriBexError(errorMessage, detailedErrorMessage, _moduleName, ex);

			string message = _moduleName + "." + _methodName + ": " + errorMessage + Environment.NewLine + "Details: " + detailedErrorMessage;
			if (ex != null)
			{
				message += " - " + ex.ToString();
			}
			BelriBexLogging.Module = _moduleName;
			BelriBexLogging.WriteErrorLogFile(message);
		}
	}
}
