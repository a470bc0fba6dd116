// Stand-in for Microsoft.Reporting.WinForms.LocalReport and ReportDataSource (Microsoft Report
// Viewer for Windows Forms, not served): they keep the report definition and the data.
using System.Collections.ObjectModel;

namespace Microsoft.Reporting.WinForms
{
	/// <summary>
	/// A report processed in the program: its definition is the embedded resource of that name
	/// (e.g. "My.Namespace.Layout.rdlc"), its data the data sources.
	/// </summary>
	public class LocalReport
	{
		private readonly ReportDataSourceCollection m_DataSources = new ReportDataSourceCollection();

		public string ReportEmbeddedResource { get; set; }

		public ReportDataSourceCollection DataSources
		{
			get { return m_DataSources; }
		}

		/// <summary>
		/// Takes up the new data; nothing is rendered here.
		/// </summary>
		public void Refresh()
		{
		}
	}

	/// <summary>
	/// The data of one data set of the report definition; Name is the data set's name, Value the
	/// list, DataTable or BindingSource that holds the rows.
	/// </summary>
	public class ReportDataSource
	{
		public string Name { get; set; }

		public object Value { get; set; }
	}

	public class ReportDataSourceCollection : Collection<ReportDataSource>
	{
	}
}
