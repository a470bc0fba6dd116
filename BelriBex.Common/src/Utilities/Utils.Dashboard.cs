using System;
using System.Data;
using Dashboard.BusinessLayer.Common;
using Dashboard.BusinessLayer.Common.Enums;

namespace BelriBex.Common.Utilities
{
	/// <summary>
	/// The helpers the Dashboard's processing classes and data layers share.
	/// </summary>
	public static partial class Utils
	{
		/// <summary>
		/// The SQL Server catalog of the shared Dashboard tables: "SharedData " and the Welnenix
		/// product version ("SharedData 2009").
		/// </summary>
		public static string GetVersionNumber()
		{
			return "SharedData " + ApplicationSettings.appSettings().WelnenixVersion;
		}

		/// <summary>
		/// The Welnenix shared SQL Server (the SharedServer setting) and its Dashboard catalog.
		/// </summary>
		public static void GetWelnenixSharedServerAndCatalog(LogOnInfo info)
		{
			info.SharedServer = ApplicationSettings.appSettings().SharedServer;
			info.Catalog = GetVersionNumber();
		}

		/// <summary>
		/// The view's rows, in the view's order, in a new table of the view's table's own class
		/// (a typed table stays typed).
		/// </summary>
		public static DataTable CreateTable(DataView view)
		{
			DataTable table = view.Table.Clone();
			foreach (DataRowView row in view)
			{
				table.ImportRow(row.Row);
			}
			return table;
		}

		/// <summary>
		/// The interval a trend over the date option is counted in, as the Dashboard procedures
		/// take it: 'D' day, 'W' week, 'M' month, 'Y' year. A named option has its own; any other
		/// (Custom) goes by the length of from..to.
		/// </summary>
		public static char GetIntervalType(string option, DateTime from, DateTime to)
		{
			switch ((option ?? string.Empty).Trim())
			{
				case EDateOptions.TODAY:
				case EDateOptions.YESTERDAY:
				case EDateOptions.TOMORROW:
				case EDateOptions.CURRENT_WEEK:
				case EDateOptions.LAST_WEEK:
				case EDateOptions.NEXT_WEEK:
					return 'D';
				case EDateOptions.CURRENT_MONTH:
				case EDateOptions.LAST_MONTH:
				case EDateOptions.NEXT_MONTH:
				case EDateOptions.CURRENT_QUARTER:
				case EDateOptions.LAST_QUARTER:
				case EDateOptions.NEXT_QUARTER:
				case EDateOptions.LAST_3_MONTHS:
					return 'W';
				case EDateOptions.LAST_6_MONTHS:
				case EDateOptions.LAST_12_MONTHS:
				case EDateOptions.LAST_YEAR:
					return 'M';
				case EDateOptions.ALL:
					return 'Y';
			}
			double days = (to - from).TotalDays;
			return days <= 31 ? 'D' : days <= 92 ? 'W' : days <= 731 ? 'M' : 'Y';
		}
	}
}
