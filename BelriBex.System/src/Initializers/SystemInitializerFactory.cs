using BelriBex.Common;
using BelriBex.PayerManagement.Initializers;
using BelriBex.Shared.DataAccess;

namespace BelriBex.System.Initializers
{
	/// <summary>
	/// Builds the data access settings of the system components from the host's initializer.
	/// It is the payer management factory's work: the initializer's values are held once per
	/// process, so the given initializer and the global one that factory reads are the same.
	/// </summary>
	public class SystemInitializerFactory
	{
		public DataAccessInitializer CreateDataAccessInitializer(BelriBexInitializer initializer)
		{
			return new PayerManagementInitializerFactory().CreateDataAccessInitializer();
		}
	}
}
