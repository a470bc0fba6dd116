#region Using Directives

using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Threading;

#endregion

namespace CybeNex.Lib.Thread
{
	/// <summary>
	/// Runs work on the thread that owns a Dispatcher.
	/// </summary>
	/// <remarks>
	/// Inside CybeNex.Lib the simple name Thread means this namespace, so the framework class is
	/// written System.Threading.Thread in full.
	/// </remarks>
	public static class DispatcherHelper
	{
		/// <summary>
		/// Calls function on the dispatcher's thread and returns its result. On that thread, or
		/// when dispatcher is null, the function is called directly. From any other thread the call
		/// is queued on the dispatcher and this thread waits until it has run; an exception thrown
		/// by the function is rethrown here.
		/// </summary>
		public static T Run<T>(Dispatcher dispatcher, Func<T> function)
		{
			if (function == null)
				throw new ArgumentNullException("function");

			if (dispatcher == null || dispatcher.CheckAccess())
				return function();

			if (dispatcher.HasShutdownStarted)
				throw new InvalidOperationException("The dispatcher has shut down.");

			// BeginInvoke plus a wait handle instead of a synchronous Invoke: Mono's WindowsBase runs
			// an Invoke from another thread but never returns from it.
			var result = default(T);
			ExceptionDispatchInfo error = null;
			var ran = false;
			var done = new ManualResetEvent(false);

			var operation = dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
			{
				try
				{
					result = function();
				}
				catch (Exception ex)
				{
					error = ExceptionDispatchInfo.Capture(ex);
				}
				finally
				{
					ran = true;
					done.Set();
				}
			}));

			operation.Aborted += (sender, e) => done.Set();
			if (operation.Status == DispatcherOperationStatus.Aborted)
				done.Set();

			done.WaitOne();

			if (!ran)
				throw new InvalidOperationException("The dispatcher aborted the operation.");
			if (error != null)
				error.Throw();

			return result;
		}
	}
}
