using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace BelriBex.Common.Utilities
{
	/// <summary>
	/// Helpers the HL7 parts share: date literals for the two SQL dialects, SELECT lists from
	/// column enums, value lists, IDs and checksums, and HL7 field formats.
	/// </summary>
	public static class Utils
	{
		public delegate void SetUpdateMessageEvent(string updatemessage);

		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		/// <summary>
		/// A timestamp for an Advantage SQL literal ('...' or CONVERT('...', SQL_TIMESTAMP)), in
		/// the form the stored timestamps compare with as text: "2009-03-07 09:05:04".
		/// </summary>
		public static string AdvDTString(DateTime dt)
		{
			return dt.ToString("yyyy-MM-dd HH:mm:ss", Invariant);
		}

		/// <summary>
		/// The date alone for an Advantage literal: "2009-03-07".
		/// </summary>
		public static string AdvDTStringDateOnly(DateTime dt)
		{
			return dt.ToString("yyyy-MM-dd", Invariant);
		}

		/// <summary>
		/// A timestamp for SQL Server in ISO 8601 form ("2009-03-07T09:05:04.500"), which SQL
		/// Server reads the same whatever its language and date format.
		/// </summary>
		public static string SqlDTString(DateTime dt)
		{
			return dt.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", Invariant);
		}

		/// <summary>
		/// A SELECT list from the member names of a column enum, each in brackets, with a
		/// trailing space: { "Chart_Number", "Insured__0_1" } gives "[Chart Number], [Insured #1] ".
		/// "__0_" in a name stands for " #" and "_" for a space.
		/// </summary>
		public static string BuildColumnList(string[] columnNames)
		{
			StringBuilder list = new StringBuilder();
			for (int i = 0; i < columnNames.Length; i++)
			{
				if (i > 0)
				{
					list.Append(", ");
				}
				list.Append("[" + columnNames[i].Replace("__0_", " #").Replace('_', ' ') + "]");
			}
			list.Append(" ");
			return list.ToString();
		}

		/// <summary>
		/// The values joined by commas, as a connection's lists are stored: "ADT,SIU".
		/// </summary>
		public static string BuildValueList(IEnumerable values)
		{
			StringBuilder list = new StringBuilder();
			foreach (object value in values)
			{
				if (list.Length > 0)
				{
					list.Append(",");
				}
				list.Append(Convert.ToString(value, Invariant));
			}
			return list.ToString();
		}

		/// <summary>
		/// The strings with surrounding white space removed.
		/// </summary>
		public static string[] TrimWhiteOnStringArray(string[] values)
		{
			string[] trimmed = new string[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				trimmed[i] = values[i].Trim();
			}
			return trimmed;
		}

		/// <summary>
		/// A new ID of 32 hex digits, the size of the HL7 tables' ID columns.
		/// </summary>
		public static string CreateGUID()
		{
			return Guid.NewGuid().ToString("N").ToUpperInvariant();
		}

		/// <summary>
		/// The text of a resource embedded in the assembly, by its manifest name.
		/// </summary>
		public static string GetEmbeddedResourceString(string resourceName, Assembly assembly)
		{
			using (Stream stream = assembly.GetManifestResourceStream(resourceName))
			{
				if (stream == null)
				{
					throw new FileNotFoundException("Embedded resource not found: " + resourceName, resourceName);
				}
				using (StreamReader reader = new StreamReader(stream))
				{
					return reader.ReadToEnd();
				}
			}
		}

		/// <summary>
		/// The MD5 hash of the text as upper-case hex, cut to length characters (32 at most); the
		/// checksum of a posted transaction.
		/// </summary>
		public static string MD5EncryptMsg(string message, int length)
		{
			byte[] hash;
			using (MD5 md5 = MD5.Create())
			{
				hash = md5.ComputeHash(Encoding.UTF8.GetBytes(message ?? string.Empty));
			}
			StringBuilder hex = new StringBuilder();
			foreach (byte b in hash)
			{
				hex.Append(b.ToString("X2", Invariant));
			}
			return hex.ToString(0, Math.Min(length, hex.Length));
		}

		/// <summary>
		/// A phone number in the HL7 form: ten digits as "(999)999-9999", seven as "999-9999".
		/// Other numbers are returned trimmed, null as empty.
		/// </summary>
		public static string HL7PhoneNumber(string phone)
		{
			if (phone == null)
			{
				return string.Empty;
			}
			StringBuilder digits = new StringBuilder();
			foreach (char c in phone)
			{
				if (char.IsDigit(c))
				{
					digits.Append(c);
				}
			}
			string d = digits.ToString();
			if (d.Length == 10)
			{
				return "(" + d.Substring(0, 3) + ")" + d.Substring(3, 3) + "-" + d.Substring(6);
			}
			if (d.Length == 7)
			{
				return d.Substring(0, 3) + "-" + d.Substring(3);
			}
			return phone.Trim();
		}

		/// <summary>
		/// Throws HL7DBException, naming the calling operation, when the ID a record is looked up
		/// by is null or blank.
		/// </summary>
		public static void VerifyIdentifier(string operation, string identifier)
		{
			if (string.IsNullOrWhiteSpace(identifier))
			{
				throw new HL7DBException(operation + ": no identifier given.");
			}
		}
	}
}
