/*
 * Fetches the current time from outside sources and returns it as local time, with
 * DateTime.MinValue meaning failure. GetNavyTime requests a web page and reads a 13-digit
 * millisecond count from it. GetNISTime asks daytime servers on TCP port 13 in turn, starting with
 * the last one that answered, and remembers which one succeeded. Errors inside either lookup are
 * swallowed and become the MinValue result.
 */
using System;
using System.Net;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using CybeNex.Lib.WPF;
using System.Windows;

namespace CybeNex
{
	public static class RealDateTime
	{
		private static string NAVY_TIME_SERVER_GOV_WEB_URL = PHRegistry.NavyTimeUrl ?? "http://tycho.usno.navy.mil/cgi-bin/time.pl?n=";
		

		public static DateTime GetNavyTime()
		{
			try
			{
				var start = new DateTime(year : 0x7b2, month : 0x1, day : 0x1);
				// Milliseconds elapsed since 1 January 1970, rounded down, sent as the query
				// value.
				var n = Math.Floor((DateTime.Now - start).TotalMilliseconds);

				var webRequest = (HttpWebRequest)WebRequest.Create(NAVY_TIME_SERVER_GOV_WEB_URL + ((long)n));
				webRequest.AllowAutoRedirect = false;
				webRequest.Timeout = PHRegistry.CheckTimeout;

				var roundTrip = DateTime.Now;
				var webResponse = (HttpWebResponse)webRequest.GetResponse();
				var responseStream = new StreamReader(webResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(1252));
				var roundtrip = (DateTime.Now - roundTrip).TotalMilliseconds;

				var answer = responseStream.ReadToEnd();

				if (!string.IsNullOrEmpty(answer))
				{
					var regex = new Regex(@">(\d{13})</t>");
					var match = regex.Match(answer);

					var ntpTimeString = match.Groups[0x1].ToString();
					if (match.Groups.Count == 0x2)
					{
						double result = double.Parse(match.Groups[0x1].ToString());
						// The count is added to the same 1970 start; the result has Unspecified
						// kind, which ToLocalTime treats as UTC.
						var reciprocal = start.AddMilliseconds(result);

						return reciprocal.ToLocalTime();
					}
				}
			}
			catch (Exception ex) { }

			//else
			return DateTime.MinValue;
		}

		static string _LastNISServer = "";
		private static string LastNISServer
		{
			get { return RealDateTime._LastNISServer; }
			set { RealDateTime._LastNISServer = value; }
		}

		static string[] NISServers = PHRegistry.NISServers ?? new string[]
		{
			"207.46.197.32",
			"64.90.182.55",
			"129.6.15.28", 
			"129.6.15.29",
			"131.107.13.100",
			"68.216.79.113",
			"173.14.47.149",
			"64.147.116.229",
			"69.25.96.13",	
		};

		public static DateTime GetNISTime()
		{
			DateTime dt = DateTime.MinValue; 
			if (!string.IsNullOrEmpty(RealDateTime.LastNISServer))
			{
				dt = RealDateTime.GetNISTime(RealDateTime.LastNISServer);
				if(dt > DateTime.MinValue)
					return dt;
			}
			foreach (var item in NISServers)
			{
				dt = RealDateTime.GetNISTime(item);
				if (dt > DateTime.MinValue)
				{
					LastNISServer = item;
					return dt;
				}
			}
			LastNISServer = string.Empty;
			return DateTime.MinValue;
		}

		private static DateTime GetNISTime(string host)
		{
			try
			{
				string s = string.Empty;
				var TcpClient = new TcpClient(host, 0xD);
				TcpClient.ReceiveTimeout = PHRegistry.CheckTimeout;
				var streamReader = new StreamReader(TcpClient.GetStream());
				s = streamReader.ReadToEnd();

				// The daytime line begins with a newline, so fixed offsets apply: 38 starts the
				// UTC(NIST) label and 30 holds the health digit, where 0 means healthy.
				if( ( s.Substring( 38, 9 ).Equals( "UTC(NIST)" ) ) && 
					( s.Substring( 30, 1 ).Equals( "0" ) ) ) 
				{
					int mjd = int.Parse(s.Substring(1, 5));
					int year = int.Parse(s.Substring(7, 2));
					int month = int.Parse(s.Substring(10, 2));
					int day = int.Parse(s.Substring(13, 2));
					int hour = int.Parse(s.Substring(16, 2));
					int minute = int.Parse(s.Substring(19, 2));
					int second = int.Parse(s.Substring(22, 2));

					// The two-digit year is widened from the day number: for example 55060 with
					// year 09 gives 2009, while 51000 with 98 gives 1998; day numbers below 15020
					// are rejected.
					if (mjd >= 15020)
					{
						if (mjd > 51544)
							year = year + 2000;
						else
							year = year + 1900;

						// The parsed fields have Unspecified kind, which ToLocalTime treats as
						// UTC.
						return new DateTime(year, month, day, hour, minute, second).ToLocalTime();
					}
				}
			}
			catch (Exception ex)
			{
			}

			//else
			return DateTime.MinValue;
		}
	}
}
