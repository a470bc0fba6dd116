using System;

namespace BelriBex.Common
{
	/// <summary>
	/// A component that records its last error instead of throwing it. The COM interfaces that
	/// extend this one redeclare Dispose with new, so it carries IDisposable.
	/// </summary>
	public interface IBelriBexErrorable : IDisposable
	{
		BelriBexError Error { get; }

		void ClearError();

		bool HasError { get; }
	}
}
