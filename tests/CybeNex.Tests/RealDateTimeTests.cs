/*
 * Runs RealDateTime's two time lookups against local servers: a loopback listener on port 13 that
 * answers in daytime format, and an HTTP listener under /cgi-bin/ on port 18613 that returns a
 * page holding milliseconds. Both send Sent, taken as UTC, and expect it back in local time; a
 * daytime line flagged unhealthy must give DateTime.MinValue.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace CybeNex.Tests
{
	/// <summary>
	/// RealDateTime against time sources on this machine: a daytime listener on port 13 and a web
	/// page, as the app config points them.
	/// </summary>
	public class RealDateTimeTests
	{
		static DateTime Sent = new DateTime(2026, 12, 14, 2, 45, 10);

		static DateTime AnswerDaytime(string health)
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 13);
			listener.Start();
			try
			{
				// Serves every connection until stopped: GetNISTime asks the last good server again
				// before the list.
				Task.Run(() =>
				{
					try
					{
						while (true)
						{
							using (TcpClient client = listener.AcceptTcpClient())
							{
								// Day number: 51544 plus the days since 2000-01-01; for Sent that
								// is 51544 + 9844 = 61388.
								int mjd = 51544 + (int)(Sent.Date - new DateTime(2000, 1, 1)).TotalDays;
								// The health field follows the two fixed fields; "0" must pass and
								// "1" must be refused.
								string line = "\n" + mjd + " " + Sent.ToString("yy-MM-dd HH:mm:ss") + " 00 0 " + health + " 883.6 UTC(NIST) * \n";
								byte[] bytes = Encoding.ASCII.GetBytes(line);
								client.GetStream().Write(bytes, 0, bytes.Length);
							}
						}
					}
					catch (SocketException)
					{
					}
				});
				return RealDateTime.GetNISTime();
			}
			finally
			{
				// Stopping the listener makes AcceptTcpClient throw SocketException, which ends
				// the serving loop.
				listener.Stop();
			}
		}

		[Fact]
		public void DaytimeAnswerGivesLocalTimeAndUnhealthyServerGivesNone()
		{
			Assert.Equal(Sent.ToLocalTime(), AnswerDaytime("0"));
			Assert.Equal(DateTime.MinValue, AnswerDaytime("1"));
		}

		[Fact]
		public void WebTimePageGivesLocalTime()
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:18613/cgi-bin/");
			listener.Start();
			try
			{
				Task.Run(() =>
				{
					HttpListenerContext context = listener.GetContext();
					// Milliseconds since 1970-01-01, read as UTC, inside a t tag.
					long ms = (long)(Sent - new DateTime(1970, 1, 1)).TotalMilliseconds;
					byte[] page = Encoding.ASCII.GetBytes("<html><t>" + ms + "</t></html>");
					context.Response.OutputStream.Write(page, 0, page.Length);
					context.Response.Close();
				});
				Assert.Equal(Sent.ToLocalTime(), RealDateTime.GetNavyTime());
			}
			finally
			{
				listener.Close();
			}
		}
	}
}
