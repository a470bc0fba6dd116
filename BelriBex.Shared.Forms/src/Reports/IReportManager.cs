/*
 * Declares the COM dispatch contract for a report manager. Callers set the directory, user and
 * path properties and the Initializer, then call LoadReports and ShowReportViewer. Errors are read
 * through Error and HasError and reset with ClearError.
 */
using System;
using System.Windows;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

using BelriBex.Common;
using BelriBex.Shared.DataAccess;

namespace BelriBex.Shared.Forms.Reports
{
	[Guid("65C1EA06-AC9A-4d7f-AC28-B8D9E7DD85D5")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IReportManager : IBelriBexErrorable
	{
		[DispId(1)]
		void ShowReportViewer();
		[DispId(2)]
		int LoadReports();

		/// <summary>
		/// The error members are re-declared with new so that each has a fixed DispId on this
		/// IDispatch interface.
		/// </summary>
		[DispId(3)]
		new BelriBexError Error { get; }
		[DispId(4)]
		new void ClearError();
		[DispId(5)]
		new bool HasError { get; }
		[DispId(6)]
		new void Dispose();


		//=====================  Properties  =====================
		[DispId(7)]
		IBelriBexInitializer Initializer { get; set; }

		[DispId(8)]
		string ReportsDownloadDirectory { get; set; }
		[DispId(9)]
		string EDIReceiverName { get; set; }

		[DispId(10)]
		string RegUser { get; set; }
		[DispId(11)]
		string SecurityCode { get; set; }
		[DispId(12)]
		string PracticeDataDirectory { get; set; }
		[DispId(13)]
		string ProgramPath { get; set; }
		[DispId(14)]
		string ERADownloadDirectory { get; set; }
	}
}
