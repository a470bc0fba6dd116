/*
 * Serves SOAP requests on loopback for client tests. The constructor finds a free port, starts
 * HttpListener there, and runs Serve on a background thread. Serve wraps whatever the handler
 * returns in an envelope. A handler exception becomes a soap:Fault with status 500, and Dispose
 * closes the listener, which ends the loop.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;

namespace BelriBex.Shared.Web.Tests
{
	/// <summary>
	/// A SOAP service on 127.0.0.1: answers each POST with the envelope whose body the handler
	/// makes from the request's SOAPAction and text.
	/// </summary>
	public sealed class SoapListener : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly Func<string, string, string> handler;

		public SoapListener(Func<string, string, string> handler)
		{
			this.handler = handler;
			// Binding port 0 lets the system pick a free port, which is released again before
			// HttpListener takes it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port + "/service/";
			listener.Prefixes.Add(Url);
			listener.Start();
			// A background thread does not keep the test process alive.
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public string Url { get; private set; }

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					// GetContext throws once Dispose has closed the listener, and that return ends
					// the thread.
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string request = new StreamReader(context.Request.InputStream).ReadToEnd();
				string body;
				try
				{
					// SOAPAction is null when the client sends no such header.
					body = handler(context.Request.Headers["SOAPAction"], request);
				}
				catch (Exception e)
				{
					// The message is escaped so that the fault stays well-formed XML.
					body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault>";
					context.Response.StatusCode = 500;
				}
				byte[] answer = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
					+ "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\""
					+ " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\""
					+ " xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.ContentLength64 = answer.Length;
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
