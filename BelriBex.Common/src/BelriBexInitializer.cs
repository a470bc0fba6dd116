using System.Runtime.InteropServices;

namespace BelriBex.Common
{
	/// <summary>
	/// The settings object the host fills before it calls the BelriBex components. The settings are
	/// held once per process: every instance, the one the host creates through COM as well as the
	/// one GetInitializer returns, reads and writes the same values. So a component that is handed
	/// an instance and one that calls GetInitializer see the same settings, and a value a component
	/// sets (SelectedPayerId) reaches the host's own instance.
	/// </summary>
	public class BelriBexInitializer : BelriBexComBase, IBelriBexInitializer
	{
		private static BelriBexInitializer _initializer;

		protected static string _applicationID = string.Empty;
		private static string _applicationVersion = string.Empty;
		private static string _practiceID = string.Empty;
		private static string _userName = string.Empty;
		private static string _sharedDBConnectionString = string.Empty;
		private static string _practiceDBConnectionString = string.Empty;
		private static string _serialNumber = string.Empty;
		private static string _buildPhase = string.Empty;
		private static string _selectedPayerId = string.Empty;
		private static bool _canAdd;
		private static bool _canEdit;
		private static bool _canDelete;

		public BelriBexInitializer()
		{
			ModuleName = "BelriBexInitializer";
			MethodName = string.Empty;
		}

		public static BelriBexInitializer GetInitializer()
		{
			if (_initializer == null)
			{
				_initializer = new BelriBexInitializer();
			}
			return _initializer;
		}

		/// <summary>
		/// QUADERO or WELNENIX, in any letter case.
		/// </summary>
		public string ApplicationID
		{
			get { return _applicationID; }
			set { _applicationID = value; }
		}

		public string ApplicationVersion
		{
			get { return _applicationVersion; }
			set { _applicationVersion = value; }
		}

		public string PracticeID
		{
			get { return _practiceID; }
			set { _practiceID = value; }
		}

		public string UserName
		{
			get { return _userName; }
			set { _userName = value; }
		}

		public string SharedDBConnectionString
		{
			get { return _sharedDBConnectionString; }
			set { _sharedDBConnectionString = value; }
		}

		public string PracticeDBConnectionString
		{
			get { return _practiceDBConnectionString; }
			set { _practiceDBConnectionString = value; }
		}

		public string SerialNumber
		{
			get { return _serialNumber; }
			set { _serialNumber = value; }
		}

		public string BuildPhase
		{
			get { return _buildPhase; }
			set { _buildPhase = value; }
		}

		/// <summary>
		/// The payer chosen in the payer lookup; empty when the lookup was cancelled.
		/// </summary>
		public string SelectedPayerId
		{
			get { return _selectedPayerId; }
			set { _selectedPayerId = value; }
		}

		public bool CanAdd
		{
			get { return _canAdd; }
			set { _canAdd = value; }
		}

		public bool CanEdit
		{
			get { return _canEdit; }
			set { _canEdit = value; }
		}

		public bool CanDelete
		{
			get { return _canDelete; }
			set { _canDelete = value; }
		}

		/// <summary>
		/// The engine follows the application: Quadero keeps its data in Advantage, Welnenix in SQL
		/// Server. Any other application has none.
		/// </summary>
		public DatabaseProvider GetDatabaseProvider()
		{
			switch (_applicationID.ToUpper())
			{
				case "QUADERO":
					return DatabaseProvider.Advantage;
				case "WELNENIX":
					return DatabaseProvider.SqlServer;
				default:
					return DatabaseProvider.None;
			}
		}

		/// <summary>
		/// Valid once the application is named.
		/// </summary>
		public virtual bool IsValid()
		{
			return _applicationID.Trim().Length > 0;
		}

		/// <summary>
		/// Copies the initializer's values into init, creating one when init is null.
		/// </summary>
		[ComVisible(false)]
		public void CopyTo(ref IBelriBexInitializer init)
		{
			if (init == null)
			{
				init = new BelriBexInitializer();
			}
			init.ApplicationID = ApplicationID;
			init.PracticeID = PracticeID;
			init.UserName = UserName;
			init.SharedDBConnectionString = SharedDBConnectionString;
			init.PracticeDBConnectionString = PracticeDBConnectionString;
			init.SerialNumber = SerialNumber;
			init.BuildPhase = BuildPhase;
		}
	}
}
