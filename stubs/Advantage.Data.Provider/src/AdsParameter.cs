// Stand-in for the commercial Advantage .NET Data Provider (Advantage.Data.Provider): it hands the
// work on to SQLite through Mono.Data.Sqlite.
using System.Data;
using System.Data.Common;

namespace Advantage.Data.Provider
{
	/// <summary>
	/// A command parameter. The name may be written with or without a leading ':' or '@'; an
	/// unnamed parameter fills a '?' marker by its position. A set DbType converts the value to
	/// that type before it is handed on; without one the value goes as it is.
	/// </summary>
	public sealed class AdsParameter : DbParameter
	{
		private DbType dbType = DbType.String;
		private bool hasDbType;
		private string parameterName = "";
		private string sourceColumn = "";

		public AdsParameter()
		{
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public AdsParameter(string parameterName, object value)
			: this()
		{
			ParameterName = parameterName;
			Value = value;
		}

		public override DbType DbType
		{
			get { return dbType; }
			set
			{
				dbType = value;
				hasDbType = true;
			}
		}

		public override ParameterDirection Direction { get; set; }

		public override bool IsNullable { get; set; }

		public override string ParameterName
		{
			get { return parameterName; }
			set { parameterName = value ?? ""; }
		}

		public override int Size { get; set; }

		public override string SourceColumn
		{
			get { return sourceColumn; }
			set { sourceColumn = value ?? ""; }
		}

		public override bool SourceColumnNullMapping { get; set; }

		public override DataRowVersion SourceVersion { get; set; }

		public override object Value { get; set; }

		internal bool HasDbType
		{
			get { return hasDbType; }
		}

		/// <summary>
		/// The name without its ':' or '@' prefix.
		/// </summary>
		internal string BareName
		{
			get { return Bare(parameterName); }
		}

		public override void ResetDbType()
		{
			dbType = DbType.String;
			hasDbType = false;
		}

		internal static string Bare(string name)
		{
			return name.TrimStart(':', '@');
		}
	}
}
