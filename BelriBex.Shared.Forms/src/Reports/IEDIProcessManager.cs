using System.Diagnostics;

namespace BelriBex.Shared.Forms.Reports
{
	/// <summary>
	/// Returns start settings only; starting the process is up to the caller.
	/// </summary>
	public interface IEDIProcessManager			// Get the EDI Process Info
	{
		ProcessStartInfo GetEDIProcessInfo();
	}
}
