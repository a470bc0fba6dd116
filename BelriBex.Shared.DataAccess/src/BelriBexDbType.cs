namespace BelriBex.Shared.DataAccess
{
	/// <summary>
	/// The column type of a command parameter. Each spelling of one type has that type's value;
	/// BelriBexCommand.CreateParameter maps it to DbType or SqlDbType.
	/// </summary>
	public enum BelriBexDbType
	{
		/// <summary>No type is set: the provider takes it from the value.</summary>
		Default = 0,

		Int = 1,
		Integer = Int,

		VarChar = 2,
		Varchar = VarChar,
		String = VarChar,

		NText = 3,
		NChar = 4,
		Text = 5,
		Binary = 6,
		Boolean = 7,
		Date = 8,
		SmallDateTime = 9,
		Xml = 10
	}
}
