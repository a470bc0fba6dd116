/*
 * Declares a contract that supplies SQL script lists for the practice and shared databases,
 * scripts that read and update the database version, cleanup scripts, and connection strings.
 */
using System.Collections.Generic;
using System.Resources;

namespace BelriBex.Shared.Forms.Reports
{
	/// <summary>
	/// It has no access modifier, so it is internal to its assembly.
	/// </summary>
	interface IReportScriptManager
	{
		ResourceManager GetResourceManager();
		string SetSystemUser( string connString );

		List<string> GetPracticeDatabaseScripts();
		List<string> GetSharedDatabaseScripts();

		string GetProductVersion();
		string GetUpdateDatabaseVersionScript( string sVersion );
		string GetSelectDatabaseVersionScript();

		List<string> GetPracticeDatabaseCleanUpScripts();
		List<string> GetSharedDatabaseCleanUpScripts();

		string SharedDataConnectionString { get; }
		string PracticeDataConnectionString { get; }
		string GetPracticeDBConnectionStringToExecCommnad();
	}
}
