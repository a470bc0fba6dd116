using System.Data;
using System.Data.Common;

namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// Runs a command and fills a new DataTable with its rows through the provider's data
	/// adapter, which opens a closed connection and closes it again.
	/// </summary>
	public class DataTableCommand : BelriBexCommand
	{
		private DataTableRequest _request;
		private DataTable _dataTable;

		public DataTableCommand(IDbCommand command, DataTableRequest request)
			: base(command)
		{
			_request = request;
		}

		public DataTable DataTable
		{
			get
			{
				return _dataTable;
			}
		}

		public override void Execute(CommandBehavior behavior)
		{
			DbDataAdapter adapter = DataAccessTasks.CreateDataAdapter(_command);
			adapter.AcceptChangesDuringFill = _request.AcceptChangesDuringFill;
			adapter.AcceptChangesDuringUpdate = _request.AcceptChangesDuringUpdate;
			_dataTable = new DataTable();
			adapter.Fill(_dataTable);
		}
	}
}
