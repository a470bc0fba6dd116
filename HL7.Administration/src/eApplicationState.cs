namespace HL7.Administration
{
	/// <summary>
	/// What the HL7 programs are doing with the connections: running them (the Messenger), or, in
	/// the admin forms, setting up a new connection or editing one.
	/// </summary>
	public enum eApplicationState
	{
		NORMAL = 0,
		eConnectionSettings = 1,
		eEditingConnection = 2
	}
}
