using BelriBex.Common;

using HL7.Administration;
using HL7.DataLayer.DLMain;

namespace HL7Messaging
{
	/// <summary>
	/// The registration (licence) check of a connection's target system. The registration service
	/// and its keys are not part of this code, so no connection is registered: the check refuses.
	/// </summary>
	public class Registration
	{
		/// <summary>
		/// True when the practice is registered for the target system; here always false.
		/// </summary>
		public bool Invoke(CStateManager stateMgr, eTargetSystem targetSystem)
		{
			return false;
		}
	}

	/// <summary>
	/// The licence count check of a PERVASIVE installation. No licence key is present, so it
	/// refuses: it reports AtLimit, which ends the Messenger's session.
	/// </summary>
	public class CConceptRegistration
	{
		public eRegistrationCount CheckRegistrationLimit()
		{
			return eRegistrationCount.AtLimit;
		}
	}
}
