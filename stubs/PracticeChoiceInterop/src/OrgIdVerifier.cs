// Stand-in for the Practice Choice interop library (PracticeChoiceInterop): the organization-id
// verifier, a registration check. There is no key and no decoding of one here: this stand-in ALWAYS
// REFUSES. Whatever verifier key it is given, the OrgId it gives (-1) matches no organization id:
// compared with a uint it never equals one, and cast to uint it is 4294967295, past the 7-digit
// organization ids that the connection dialog takes.
namespace PracticeChoiceInterop
{
	/// <summary>
	/// Reads the organization id out of an organization verifier key.
	/// </summary>
	public class OrgIdVerifier
	{
		private const int NO_ORGANIZATION = -1;

		public OrgIdVerifier(string hashKey)
		{
		}

		/// <summary>
		/// The organization id that the key was issued for: here never a real one.
		/// </summary>
		public int OrgId
		{
			get { return NO_ORGANIZATION; }
		}
	}
}
