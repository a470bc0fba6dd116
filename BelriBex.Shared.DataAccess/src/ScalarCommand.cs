using System.Data;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Runs a command and keeps the first column of its first row (null when there is no row).
	/// A connection that Execute opened is closed again.
	/// </summary>
	public class ScalarCommand : BelriBexCommand
	{
		private object _scalar;

		public ScalarCommand(IDbCommand command)
			: base(command)
		{
		}

		public object Scalar
		{
			get
			{
				return _scalar;
			}
		}

		public override void Execute(CommandBehavior behavior)
		{
			bool opened = OpenConnection();
			try
			{
				_scalar = _command.ExecuteScalar();
			}
			finally
			{
				if (opened)
				{
					_command.Connection.Close();
				}
			}
		}
	}
}
