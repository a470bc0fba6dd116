// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (Microsoft Report Viewer for Windows
// Forms, not served): a plain control that keeps its local report and its data sources and raises
// the events of a refresh; it renders nothing.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
	public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

	public delegate void ReportErrorEventHandler(object sender, ReportErrorEventArgs e);

	/// <summary>
	/// Shows a local report: a report definition (an RDLC resource embedded in the program) and
	/// the data sources its data sets are named after.
	/// </summary>
	public class ReportViewer : UserControl
	{
		private LocalReport m_LocalReport = new LocalReport();

		public event CancelEventHandler ReportRefresh;
		public event CancelEventHandler RenderingBegin;
		public event RenderingCompleteEventHandler RenderingComplete;
		public event ReportErrorEventHandler ReportError;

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
		/// Renders the report again: ReportRefresh and RenderingBegin (either may cancel), then
		/// RenderingComplete; without a report definition, ReportError instead.
		/// </summary>
		public void RefreshReport()
		{
			CancelEventArgs refresh = new CancelEventArgs();
			if (ReportRefresh != null)
			{
				ReportRefresh(this, refresh);
			}
			if (refresh.Cancel)
			{
				return;
			}
			if (string.IsNullOrEmpty(m_LocalReport.ReportEmbeddedResource))
			{
				if (ReportError != null)
				{
					ReportError(this, new ReportErrorEventArgs(new InvalidOperationException("The report definition for report 'Report' has not been specified.")));
				}
				return;
			}
			CancelEventArgs begin = new CancelEventArgs();
			if (RenderingBegin != null)
			{
				RenderingBegin(this, begin);
			}
			if (!begin.Cancel && RenderingComplete != null)
			{
				RenderingComplete(this, new RenderingCompleteEventArgs());
			}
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

		public bool Handled { get; set; }
	}
}
