using System.Data;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Runs a command that returns no rows. The connection stays open afterwards, so the next
	/// command on it runs without reopening; the caller closes it.
	/// </summary>
	public class NonQueryCommand : BelriBexCommand
	{
		public NonQueryCommand(IDbCommand command)
			: base(command)
		{
		}

		public override void Execute(CommandBehavior behavior)
		{
			OpenConnection();
			_command.ExecuteNonQuery();
		}
	}
}
