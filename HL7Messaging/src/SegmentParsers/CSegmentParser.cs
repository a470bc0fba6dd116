using System;
using System.Globalization;
using System.Text;

using BelriBex.Common.Utilities;

namespace BelriBex.Common.HL7.SegmentParsers
{
	/// <summary>
	/// Parses one segment of an inbound HL7 v2 message into the segment class of its ID: MSH, SCH,
	/// FT1 and DG1 are read; any other segment with a valid ID is an Unknown segment.
	/// </summary>
	public static class CSegmentParser
	{
		/// <summary>
		/// The outside system the message comes from.
		/// </summary>
		public static eTargetSystem EMR { get; set; }

		/// <summary>
		/// Parses the segment with the given separators. Parsing a message header also takes its
		/// field separator (MSH-1) into Delimiters, for the segments after it. A segment that
		/// cannot be read comes back with ParsedSuccessfully false and the reason in ParseError.
		/// </summary>
		public static CHL7Segment Parse(string SegmentText, CSegmentDelimiters Delimiters)
		{
			string text = SegmentText.Trim('\r', '\n');
			if (text.Length == 0)
			{
				CHL7Segment empty = new CHL7Segment(eSegmentType.Unknown);
				empty.ParsedSuccessfully = true;
				return empty;
			}
			string id = text.Length >= 3 ? text.Substring(0, 3) : text;
			if (id.Length < 3 || !IsSegmentId(id) || (text.Length > 3 && id != "MSH" && text[3] != Delimiters.FieldDelimiter))
			{
				CHL7Segment bad = new CHL7Segment(eSegmentType.Unknown);
				bad.ParseError = "Not an HL7 segment: " + text;
				return bad;
			}

			try
			{
				switch (id)
				{
					case "MSH":
						return ParseMSH(text, Delimiters);
					case "SCH":
						return ParseSCH(text.Split(Delimiters.FieldDelimiter), Delimiters);
					case "FT1":
						return ParseFT1(text.Split(Delimiters.FieldDelimiter), Delimiters);
					case "DG1":
						return ParseDG1(text.Split(Delimiters.FieldDelimiter), Delimiters);
					default:
						CHL7Segment unknown = new CHL7Segment(eSegmentType.Unknown);
						unknown.ParsedSuccessfully = true;
						return unknown;
				}
			}
			catch (Exception e)
			{
				CHL7Segment failed = new CHL7Segment(id == "MSH" ? eSegmentType.Message : eSegmentType.Unknown);
				failed.ParseError = id + " segment: " + e.Message + " " + text;
				return failed;
			}
		}

		private static CMessageSegment ParseMSH(string text, CSegmentDelimiters Delimiters)
		{
			CMessageSegment msh = new CMessageSegment();
			if (text.Length < 8)
			{
				msh.ParseError = "The message header is too short: " + text;
				return msh;
			}
			// MSH-1 is the field separator itself, so the n-th field (n >= 2) is element n - 1.
			Delimiters.FieldDelimiter = text[3];
			string[] fields = text.Split(Delimiters.FieldDelimiter);
			string encoding = fields[1];
			CSegmentDelimiters own = new CSegmentDelimiters();
			own.FieldDelimiter = text[3];
			own.ComponentDelimiter = encoding.Length > 0 ? encoding[0] : '^';
			own.RepetitionDelimiter = encoding.Length > 1 ? encoding[1] : '~';
			own.EscapeDelimiter = encoding.Length > 2 ? encoding[2] : '\\';
			own.SubcomponentDelimiter = encoding.Length > 3 ? encoding[3] : '&';
			msh.ComponentDelimiter = own.ComponentDelimiter;
			msh.RepetitionDelimiter = own.RepetitionDelimiter;
			msh.EscapeDelimiter = own.EscapeDelimiter;
			msh.SubcomponentDelimiter = own.SubcomponentDelimiter;

			msh.MessageTime = Component(Field(fields, 6), 1, own);
			string type = Component(Field(fields, 8), 1, own).ToUpper(CultureInfo.InvariantCulture);
			string evt = Component(Field(fields, 8), 2, own).ToUpper(CultureInfo.InvariantCulture);
			if (type.Length == 0)
			{
				msh.ParseError = "The message header has no message type (MSH-9): " + text;
				return msh;
			}
			msh.MessageType = type == "DFT" ? eHL7MessageType.Financial : ParseName(type, eHL7MessageType.Unsupported);
			msh.EventType = ParseName(evt, eHL7EventType.UNKNOWN_EVENT);
			msh.ParsedSuccessfully = true;
			return msh;
		}

		private static ScheduleSegment ParseSCH(string[] fields, CSegmentDelimiters d)
		{
			ScheduleSegment sch = new ScheduleSegment();
			// SCH-1, the placer appointment ID the Messenger sends ("1234A"); else SCH-2, the
			// filler's.
			sch.AppointmentID = Component(Field(fields, 1), 1, d);
			if (sch.AppointmentID.Length == 0)
			{
				sch.AppointmentID = Component(Field(fields, 2), 1, d);
			}
			if (sch.AppointmentID.Length == 0)
			{
				sch.ParseError = "The schedule segment has no appointment ID (SCH-1, SCH-2).";
				return sch;
			}
			// SCH-11 (timing), fourth component: the start.
			string start = Component(Field(fields, 11), 4, d);
			if (start.Length > 0)
			{
				sch.AppointmentTime = Utils.HL7TimeStampToDT(start);
			}
			// SCH-25, the filler status code ("IN", "OUT", "CA", "NS").
			sch.Status = Component(Field(fields, 25), 1, d);
			sch.ParsedSuccessfully = true;
			return sch;
		}

		private static CFinancialTransactionSegment ParseFT1(string[] fields, CSegmentDelimiters d)
		{
			CFinancialTransactionSegment ft1 = new CFinancialTransactionSegment();
			ft1.ProcessingOrder = int.Parse(Component(Field(fields, 1), 1, d), CultureInfo.InvariantCulture);
			string date = Component(Field(fields, 4), 1, d);
			if (date.Length > 0)
			{
				ft1.TransactionDate = Utils.HL7TimeStampToDT(date);
			}
			ft1.ProcedureCode = Component(Field(fields, 25), 1, d);
			if (ft1.ProcedureCode.Length == 0)
			{
				ft1.ProcedureCode = Component(Field(fields, 7), 1, d);
			}
			foreach (string modifier in Field(fields, 26).Split(d.RepetitionDelimiter))
			{
				if (Component(modifier, 1, d).Length > 0)
				{
					ft1.Modifiers.Add(Component(modifier, 1, d));
				}
			}
			string units = Component(Field(fields, 10), 1, d);
			ft1.Units = units.Length > 0 ? (int)decimal.Parse(units, CultureInfo.InvariantCulture) : 1;
			ft1.Provider = Component(Field(fields, 20), 1, d);
			if (ft1.Provider.Length == 0)
			{
				ft1.Provider = Component(Field(fields, 21), 1, d);
			}
			ft1.Facility = Component(Field(fields, 16), 4, d);
			if (ft1.Facility.Length == 0)
			{
				ft1.Facility = Component(Field(fields, 16), 1, d);
			}
			foreach (string diagnosis in Field(fields, 19).Split(d.RepetitionDelimiter))
			{
				if (Component(diagnosis, 1, d).Length > 0)
				{
					ft1.DiagnosisCodes.Add(Component(diagnosis, 1, d));
				}
			}
			ft1.ParsedSuccessfully = true;
			return ft1;
		}

		private static CDiagnosisSegment ParseDG1(string[] fields, CSegmentDelimiters d)
		{
			CDiagnosisSegment dg1 = new CDiagnosisSegment();
			dg1.DiagnosisCode = Component(Field(fields, 3), 1, d);
			dg1.ParsedSuccessfully = true;
			return dg1;
		}

		private static bool IsSegmentId(string id)
		{
			foreach (char c in id)
			{
				if (!char.IsLetterOrDigit(c))
				{
					return false;
				}
			}
			return char.IsLetter(id[0]);
		}

		private static T ParseName<T>(string name, T unknown) where T : struct
		{
			T value;
			if (name.Length > 0 && char.IsLetter(name[0]) && Enum.TryParse(name, true, out value))
			{
				return value;
			}
			return unknown;
		}

		private static string Field(string[] fields, int n)
		{
			return n < fields.Length ? fields[n] : string.Empty;
		}

		/// <summary>
		/// The n-th component (from 1) of a field, with its escape sequences replaced.
		/// </summary>
		private static string Component(string field, int n, CSegmentDelimiters d)
		{
			string[] components = field.Split(d.ComponentDelimiter);
			return n <= components.Length ? Unescape(components[n - 1].Trim(), d) : string.Empty;
		}

		/// <summary>
		/// Replaces the escape sequences for the separators (\F\ \S\ \T\ \R\ \E\).
		/// </summary>
		private static string Unescape(string value, CSegmentDelimiters d)
		{
			char esc = d.EscapeDelimiter;
			if (value.IndexOf(esc) < 0)
			{
				return value;
			}
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] == esc && i + 2 < value.Length && value[i + 2] == esc && "FSTRE".IndexOf(value[i + 1]) >= 0)
				{
					char c = value[i + 1];
					sb.Append(c == 'F' ? d.FieldDelimiter : c == 'S' ? d.ComponentDelimiter : c == 'T' ? d.SubcomponentDelimiter : c == 'R' ? d.RepetitionDelimiter : esc);
					i += 2;
				}
				else
				{
					sb.Append(value[i]);
				}
			}
			return sb.ToString();
		}
	}
}
