using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace BelriBex.Common.Utilities
{
	/// <summary>
	/// Helpers the HL7 parts share: date literals for the two SQL dialects, SELECT lists from
	/// column enums, value lists, IDs and checksums, and HL7 field formats.
	/// </summary>
	public static partial class Utils
	{
		public delegate void SetUpdateMessageEvent(string updatemessage);

		private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

		/// <summary>
		/// A timestamp for an Advantage SQL literal ('...' or CONVERT('...', SQL_TIMESTAMP)), in
		/// the form the stored timestamps compare with as text, milliseconds kept without trailing
		/// zeros: "2009-03-07 09:05:04.5", "2009-03-07 09:05:04".
		/// </summary>
		public static string AdvDTString(DateTime dt)
		{
			return dt.ToString("yyyy-MM-dd HH:mm:ss.FFF", Invariant);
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
		/// Sets the value of an appSettings key in a config file, adding the key when the file
		/// lacks it.
		/// </summary>
		public static void UpdateConfigFileString(string key, string value, string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlElement appSettings = (XmlElement)doc.SelectSingleNode("/configuration/appSettings");
			if (appSettings == null)
			{
				appSettings = doc.CreateElement("appSettings");
				doc.DocumentElement.AppendChild(appSettings);
			}
			XmlElement entry = null;
			foreach (XmlNode node in appSettings.SelectNodes("add"))
			{
				if (((XmlElement)node).GetAttribute("key") == key)
				{
					entry = (XmlElement)node;
					break;
				}
			}
			if (entry == null)
			{
				entry = doc.CreateElement("add");
				entry.SetAttribute("key", key);
				appSettings.AppendChild(entry);
			}
			entry.SetAttribute("value", value);
			doc.Save(file);
		}

		/// <summary>
		/// A date (as the data layers write it, ToShortDateString) and a time of day as "HHMM"
		/// ("0930") in one DateTime. A time that is not "HHMM" gives midnight.
		/// </summary>
		public static DateTime CreateDtFromStrings(string date, string time)
		{
			DateTime dt = DateTime.Parse(date).Date;
			int hour, minute;
			if (time != null && time.Length >= 4 && int.TryParse(time.Substring(0, 2), out hour) && int.TryParse(time.Substring(2, 2), out minute))
			{
				dt = dt.AddHours(hour).AddMinutes(minute);
			}
			return dt;
		}

		/// <summary>
		/// An HL7 date (DT): "20090307".
		/// </summary>
		public static string HL7DateStamp(DateTime dt)
		{
			return dt.ToString("yyyyMMdd", Invariant);
		}

		/// <summary>
		/// An HL7 timestamp (TS) to the second: "20090307090504".
		/// </summary>
		public static string HL7TimeStamp(DateTime dt)
		{
			return dt.ToString("yyyyMMddHHmmss", Invariant);
		}

		/// <summary>
		/// An HL7 timestamp of any precision (YYYY[MM[DD[HH[MM[SS[.S]]]]]][+/-ZZZZ]) as a DateTime;
		/// the missing parts are the first month, day and hour, and the time zone is dropped.
		/// </summary>
		public static DateTime HL7TimeStampToDT(string timeStamp)
		{
			string ts = timeStamp.Trim();
			int cut = ts.IndexOfAny(new char[] { '+', '-', '.' });
			if (cut >= 0)
			{
				ts = ts.Substring(0, cut);
			}
			string[] formats = { "yyyy", "yyyyMM", "yyyyMMdd", "yyyyMMddHH", "yyyyMMddHHmm", "yyyyMMddHHmmss" };
			return DateTime.ParseExact(ts, formats, Invariant, DateTimeStyles.None);
		}

		/// <summary>
		/// A social security number for PID-19: its digits alone ("123-45-6789" gives
		/// "123456789"); null gives empty.
		/// </summary>
		public static string HL7SocialSecurityNumber(string ssn)
		{
			if (ssn == null)
			{
				return string.Empty;
			}
			StringBuilder digits = new StringBuilder();
			foreach (char c in ssn)
			{
				if (char.IsDigit(c))
				{
					digits.Append(c);
				}
			}
			return digits.ToString();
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
