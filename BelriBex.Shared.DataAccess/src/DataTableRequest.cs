namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// How a DataTableCommand fills its table; the settings are those of the data adapter.
	/// </summary>
	public class DataTableRequest
	{
		private bool _acceptChangesDuringFill = true;
		private bool _acceptChangesDuringUpdate = true;

		public bool AcceptChangesDuringFill
		{
			get
			{
				return _acceptChangesDuringFill;
			}
			set
			{
				_acceptChangesDuringFill = value;
			}
		}

		public bool AcceptChangesDuringUpdate
		{
			get
			{
				return _acceptChangesDuringUpdate;
			}
			set
			{
				_acceptChangesDuringUpdate = value;
			}
		}
	}
}
