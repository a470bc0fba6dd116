/*
 * Runs the generated SOAP clients against SoapListener. RealtimeService submits a 270 and pulls
 * the 271 in the rpc/encoded style, with results sent as multiRef references.
 * WebTasks.GetPayerUpdates reads the service URL from ApplicationSettings and returns a DataSet
 * that AsAsmxDataSet serializes as schema plus diffgram.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using BelriBex.Common.Utilities;
using BelriBex.Shared.Web;
using Xunit;

namespace BelriBex.Shared.Web.Tests
{
	/// <summary>
	/// The SOAP clients against services on 127.0.0.1: the clearinghouse's realtime service (rpc/encoded)
	/// and the METRO service behind WebTasks (document/literal, DataSet results).
	/// </summary>
	public class WebTests
	{
		/// <summary>
		/// A minimal 270. The test only checks that it arrives inside the request body.
		/// </summary>
		const string Request270 = "ISA*00*          *00*          *ZZ*SUBMITTER      *ZZ*RECEIVER       *240301*1200*^*00501*000000001*0*T*:~ST*270*0001*005010X279A1~SE*2*0001~";

		[Fact]
		public void RealtimeServiceSubmitsA270AndPullsThe271()
		{
			string sent = null;
			using (SoapListener service = new SoapListener((action, request) =>
			{
				// Calls are told apart by the operation name in the body, not by SOAPAction.
				if (request.Contains("submitRealtimeRequest"))
				{
					sent = request;
					// The acknowledgement sits in a multiRef that is reached through href="#id0",
					// so the client has to resolve that reference.
					return "<ns1:submitRealtimeRequestResponse soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:ns1=\"urn:realtime\">"
						+ "<submitRealtimeRequestReturn href=\"#id0\"/></ns1:submitRealtimeRequestResponse>"
						+ "<multiRef id=\"id0\" soapenc:root=\"0\" soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" xsi:type=\"ns2:SubmitRequestAck\" xmlns:ns2=\"urn:realtime\">"
						+ "<ack xsi:type=\"xsd:string\">A</ack><err xsi:type=\"xsd:string\" xsi:nil=\"true\"/><id xsi:type=\"xsd:string\">TRACE42</id></multiRef>";
				}
				// Appending keeps both requests, so the check after the pull can find the trace ID
				// in the second one.
				sent += request;
				return "<ns1:pullRealtimeResponseResponse soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\" xmlns:ns1=\"urn:realtime\">"
					+ "<pullRealtimeResponseReturn xsi:type=\"ns1:Response\"><ack xsi:type=\"xsd:string\">A</ack>"
					+ "<transaction xsi:type=\"xsd:string\">ST*271*0001~</transaction></pullRealtimeResponseReturn></ns1:pullRealtimeResponseResponse>";
			}))
			{
				RealtimeService client = new RealtimeService();
				client.Url = service.Url;

				SubmitRequestAck ack = client.submitRealtimeRequest(Request270);
				Assert.Contains("ST*270*0001*005010X279A1~", sent);
				Assert.Equal("A", ack.ack);
				Assert.Null(ack.err);
				Assert.Equal("TRACE42", ack.id);

				Response response = client.pullRealtimeResponse(ack.id);
				Assert.Contains(">TRACE42<", sent);
				Assert.Equal("ST*271*0001~", response.transaction);
			}
		}

		[Fact]
		public void WebTasksGetsUpdatesFromTheServiceTheSettingNames()
		{
			DataSet payers = new DataSet("Updates");
			DataTable table = payers.Tables.Add("Payers");
			table.Columns.Add("PayerID", typeof(string));
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add("60054", "Acme Health");
			// AcceptChanges makes the diffgram carry the row as unchanged data, without
			// before-images.
			payers.AcceptChanges();

			string action = null, sent = null;
			using (SoapListener service = new SoapListener((soapAction, request) =>
			{
				action = soapAction;
				sent = request;
				return "<m:GetPayerUpdatesResponse xmlns:m=\"urn:metro\"><m:GetPayerUpdatesResult>" + AsAsmxDataSet(payers) + "</m:GetPayerUpdatesResult></m:GetPayerUpdatesResponse>";
			}))
			{
				ApplicationSettings.appSettings().MetroWebServiceUrl = string.Empty;
				// With an empty URL the call throws WebException before any request reaches the
				// listener.
				Assert.Throws<WebException>(() => WebTasks.GetPayerUpdates("3/1/2024"));

				ApplicationSettings.appSettings().MetroWebServiceUrl = service.Url;
				DataSet updates = WebTasks.GetPayerUpdates("3/1/2024");
				// The action header is the quoted namespace followed by the method name.
				Assert.Equal("\"urn:metro/GetPayerUpdates\"", action);
				Assert.Contains("<lastUpdate>3/1/2024</lastUpdate>", sent);
				Assert.Equal("Acme Health", updates.Tables["Payers"].Rows[0]["Name"]);
			}
		}

		/// <summary>
		/// Writes the schema, strips its XML declaration by cutting after the first "?&gt;", and
		/// appends the diffgram. The reply then starts at the schema element, followed by the data.
		/// </summary>
		static string AsAsmxDataSet(DataSet data)
		{
			StringWriter schema = new StringWriter(), diffgram = new StringWriter();
			data.WriteXmlSchema(schema);
			data.WriteXml(diffgram, XmlWriteMode.DiffGram);
			return schema.ToString().Substring(schema.ToString().IndexOf("?>") + 2) + diffgram;
		}
	}
}
