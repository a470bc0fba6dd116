// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (Microsoft Report Viewer for Windows
// Forms, not served): a plain control that keeps its local report and its data sources; it
// renders nothing.
using System;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
	/// <summary>
	/// Shows a local report: a report definition (an RDLC resource embedded in the program) and
	/// the data sources its data sets are named after.
	/// </summary>
	public class ReportViewer : UserControl
	{
		private LocalReport m_LocalReport = new LocalReport();

		public LocalReport LocalReport
		{
			get { return m_LocalReport; }
		}

		/// <summary>
		/// Back to a new, empty local report: no definition, no data sources.
		/// </summary>
		public void Reset()
		{
			m_LocalReport = new LocalReport();
		}

		/// <summary>
		/// Renders the report again; nothing is drawn here.
		/// </summary>
		public void RefreshReport()
		{
		}
	}

	public class RenderingCompleteEventArgs : EventArgs
	{
	}

	public class ReportErrorEventArgs : EventArgs
	{
		public ReportErrorEventArgs(Exception exception)
		{
			Exception = exception;
		}

		public Exception Exception { get; private set; }
	}
}
