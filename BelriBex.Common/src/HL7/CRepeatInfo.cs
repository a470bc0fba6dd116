using System;

namespace BelriBex.Common
{
	/// <summary>
	/// The date range whose instances of a repeating appointment are wanted.
	/// </summary>
	public class CRepeatInfo
	{
		public CRepeatInfo(DateTime start, DateTime end)
		{
			Start = start;
			End = end;
		}

		public DateTime Start { get; set; }
		public DateTime End { get; set; }
	}
}
