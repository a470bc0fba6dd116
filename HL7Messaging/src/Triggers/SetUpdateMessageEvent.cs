namespace HL7Messaging.Triggers
{
	/// <summary>
	/// A progress text for the Messenger's window.
	/// </summary>
	public delegate void SetUpdateMessageEvent(string updatemessage);
}
