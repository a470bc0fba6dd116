using System;
using System.Collections.Generic;
using BelriBex.Common.DataSets.SharedDb;

namespace BelriBex.Common.Utilities
{
	/// <summary>
	/// Stores new mappings of a code library and returns the library's mapping table as stored,
	/// or null when mapping is off.
	/// </summary>
	public delegate HL7SmackDataTable UpdateSmackTableEventHandler(UpdateSmackTableEventArgs e);

	/// <summary>
	/// Maps ("smacks") a code of the practice (the core value) to the code an outside system knows
	/// it by (the EMR value), through a library's mapping table. A code with no mapping that is
	/// longer than the library's code size (the smallest size its settings give) gets a new EMR
	/// value cut to that size, kept unique in the table; the new pair is handed to the subscribed
	/// handler to be stored.
	/// </summary>
	public static class Smacker
	{
		private static readonly object _lock = new object();
		private static UpdateSmackTableEventHandler updateSmackTable;

		public static void SubscribeUpdateSmackTableEvent(UpdateSmackTableEventHandler handler)
		{
			lock (_lock)
			{
				updateSmackTable += handler;
			}
		}

		public static void UnSubscribeUpdateSmackTableEvent(UpdateSmackTableEventHandler handler)
		{
			lock (_lock)
			{
				updateSmackTable -= handler;
			}
		}

		/// <summary>
		/// Replaces value by its mapping in smackTable: the EMR value of a core value, or with
		/// emrToCore the core value of an EMR value. Returns true only when a new mapping was made
		/// (never with lookupOnly or emrToCore); the caller then stores it. smackTable is replaced
		/// by the table the handler returns, if any. A null table (mapping off) leaves value as it
		/// is.
		/// </summary>
		public static bool SmackLibrary(ref string value, ref HL7SmackDataTable smackTable,
			HL7SmackSettingsDataTable smackSettings, EProducts product, bool lookupOnly, bool emrToCore)
		{
			if (smackTable == null || value == null)
			{
				return false;
			}

			string key = value.Trim();
			foreach (HL7SmackRow row in smackTable.Rows)
			{
				string from = emrToCore ? row.EMRValue : row.CoreValue;
				if (from != null && from.Trim() == key)
				{
					value = (emrToCore ? row.CoreValue : row.EMRValue).Trim();
					return false;
				}
			}

			if (lookupOnly || emrToCore)
			{
				return false;
			}

			int size = CodeSize(smackSettings);
			if (size <= 0 || key.Length <= size)
			{
				return false;
			}

			string emrValue = UniqueValue(key, size, smackTable);
			Dictionary<string, string> valuesToAdd = new Dictionary<string, string>();
			valuesToAdd.Add(key, emrValue);
			UpdateSmackTableEventArgs args = new UpdateSmackTableEventArgs(Library(smackSettings, smackTable), valuesToAdd);

			UpdateSmackTableEventHandler handler;
			lock (_lock)
			{
				handler = updateSmackTable;
			}
			if (handler != null)
			{
				HL7SmackDataTable stored = handler(args);
				if (stored != null)
				{
					smackTable = stored;
				}
			}

			value = emrValue;
			return true;
		}

		/// <summary>
		/// The smallest code size the settings give (0 for none).
		/// </summary>
		private static int CodeSize(HL7SmackSettingsDataTable smackSettings)
		{
			int size = 0;
			if (smackSettings == null)
			{
				return size;
			}
			foreach (HL7SmackSettingsRow row in smackSettings.Rows)
			{
				foreach (int s in new int[] { row.QuaderoSize, row.WelnenixSize, row.PracticePartnerSize })
				{
					if (s > 0 && (size == 0 || s < size))
					{
						size = s;
					}
				}
			}
			return size;
		}

		/// <summary>
		/// The code cut to size; when another mapping already uses that EMR value, its end is
		/// replaced by a counter (ABCDE, ABCD1, ABCD2, ...).
		/// </summary>
		private static string UniqueValue(string code, int size, HL7SmackDataTable smackTable)
		{
			string candidate = code.Substring(0, size);
			for (int counter = 1; IsUsed(candidate, smackTable); counter++)
			{
				string suffix = counter.ToString();
				candidate = code.Substring(0, Math.Max(0, size - suffix.Length)) + suffix;
			}
			return candidate;
		}

		private static bool IsUsed(string emrValue, HL7SmackDataTable smackTable)
		{
			foreach (HL7SmackRow row in smackTable.Rows)
			{
				if (row.EMRValue != null && row.EMRValue.Trim() == emrValue)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The library the tables belong to, from the Library name stored in their rows.
		/// </summary>
		private static eLibraries Library(HL7SmackSettingsDataTable smackSettings, HL7SmackDataTable smackTable)
		{
			string name = null;
			if (smackSettings != null && smackSettings.Rows.Count > 0)
			{
				name = ((HL7SmackSettingsRow)smackSettings.Rows[0]).Library;
			}
			else if (smackTable.Rows.Count > 0)
			{
				name = ((HL7SmackRow)smackTable.Rows[0]).Library;
			}

			eLibraries library;
			if (name != null && Enum.TryParse(name.Trim(), true, out library))
			{
				return library;
			}
			return default(eLibraries);
		}
	}
}
