using System;
using System.Data;
using BelriBex.Common.Utilities;
using BelriBex.Common.Logging;
using BelriBex.Shared.DataAccess;
using BelriBex.Common;
using Advantage.Data.Provider;

namespace BelriBex.System
{
	public partial class SystemDataAccess : BelriBexDataAccess
	{
		#region Configuration data

		#region V3.x methods

		/// <summary>
		/// Writes each row of table (the configurations) and then each BelriBexConfigurationTypes
		/// row, one stored procedure call per row. cn is opened and closed around every call, so it
		/// must be closed on entry; an exception leaves it open, since nothing here closes it.
		/// </summary>
		private void RunAdsUpdateConfigurationDataSetV3(DataSet configurationDataSet, DataTable table, IDbConnection cn)
		{
			if (ApplicationSettings.appSettings().LogEvents)
			{
				BelriBexLogging.WriteEventLogFile("Updating BelriBexConfigurations table.");
			}
			int iID;
			string spName = string.Empty;
			DataRow row;
			int iConfigurationTypeID;
			string sConfigurationKey, sConfigurationValue;
			AdsCommand cmd;
			AdsParameter parm, parm1, parm2, parm3;

			foreach (DataRow loopRow in table.Rows)
			{
				row = loopRow;
				iID = GetNullableInteger(row, "ID");
				iConfigurationTypeID = GetNullableInteger(row, "ConfigurationTypeID");
				sConfigurationKey = GetNullableString(row, "ConfigurationKey");
				sConfigurationValue = GetNullableString(row, "ConfigurationValue");

				spName = "spUpdateBelriBexConfigurations";
				cmd = new AdsCommand(spName, (AdsConnection)cn);
				cmd.CommandText = spName;
				cmd.CommandType = CommandType.StoredProcedure;

				parm = new AdsParameter();
				parm.Direction = ParameterDirection.Input;
				parm.DbType = DbType.Int32;
				parm.ParameterName = "ID";
				// Size 0 is given for the fixed-width integers. 50 and 255 are the string lengths
				// sent for the key and the value.
				parm.Size = 0;
				parm.Value = iID;

				parm1 = new AdsParameter();
				parm1.Direction = ParameterDirection.Input;
				parm1.DbType = DbType.Int32;
				parm1.ParameterName = "ConfigurationTypeID";
				parm1.Size = 0;
				parm1.Value = iConfigurationTypeID;

				parm2 = new AdsParameter();
				parm2.Direction = ParameterDirection.Input;
				parm2.DbType = DbType.AnsiString;
				parm2.ParameterName = "ConfigurationKey";
				parm2.Size = 50;
				parm2.Value = sConfigurationKey;

				parm3 = new AdsParameter();
				parm3.Direction = ParameterDirection.Input;
				parm3.DbType = DbType.AnsiString;
				parm3.ParameterName = "ConfigurationValue";
				parm3.Size = 255;
				parm3.Value = sConfigurationValue.Trim();

				cmd.Parameters.Add(parm);
				cmd.Parameters.Add(parm1);
				cmd.Parameters.Add(parm2);
				cmd.Parameters.Add(parm3);

				// No connection is held between rows. Each row costs an open and a close.
				cn.Open();
				cmd.ExecuteNonQuery();
				cn.Close();
			}

			if (ApplicationSettings.appSettings().LogEvents)
			{
				BelriBexLogging.WriteEventLogFile("Updating BelriBexConfigurationTypes table.");
			}
			UpdateStatus("Updating BelriBexConfigurationTypes table");
			// This table is looked up by name. A data set without it gives null here, and the loop
			// below then throws NullReferenceException.
			table = configurationDataSet.Tables["BelriBexConfigurationTypes"];

			string sType, sDescription;
			foreach (DataRow loopRow in table.Rows)
			{
				row = loopRow;
				iID = GetNullableInteger(row, "ID");
				sType = GetNullableString(row, "Type");
				sDescription = GetNullableString(row, "Description");

				spName = "spUpdateBelriBexConfigurationTypes";
				cmd = new AdsCommand(spName, (AdsConnection)cn);
				cmd.CommandText = spName;
				cmd.CommandType = CommandType.StoredProcedure;

				parm = new AdsParameter();
				parm.Direction = ParameterDirection.Input;
				parm.DbType = DbType.Int32;
				parm.ParameterName = "ID";
				parm.Size = 0;
				parm.Value = iID;

				parm1 = new AdsParameter();
				parm1.Direction = ParameterDirection.Input;
				parm1.DbType = DbType.AnsiString;
				parm1.ParameterName = "Type";
				parm1.Size = 50;
				parm1.Value = sType.Trim();

				parm2 = new AdsParameter();
				parm2.Direction = ParameterDirection.Input;
				parm2.DbType = DbType.AnsiString;
				parm2.ParameterName = "Description";
				parm2.Size = 255;
				parm2.Value = sDescription.Trim();

				cmd.Parameters.Add(parm);
				cmd.Parameters.Add(parm1);
				cmd.Parameters.Add(parm2);

				cn.Open();
				cmd.ExecuteNonQuery();
				cn.Close();
			}
		}

		/// <summary>
		/// SQL Server path for the same two tables. Commands go through NonQueryCommand, and the
		/// finally block closes cn even when a row fails.
		/// </summary>
		private void RunSqlUpdateConfigurationDataSetV3(DataSet configurationDataSet, DataTable table, IDbConnection cn)
		{
			try
			{
				if (ApplicationSettings.appSettings().LogEvents)
				{
					BelriBexLogging.WriteEventLogFile("Updating table BelriBexConfigurations.");
				}

				string spName;
				IDbCommand cmd;
				NonQueryCommand query;
				int iID;
				DataRow row;
				int iConfigurationTypeID;
				string sConfigurationKey, sConfigurationValue;
				IDbDataParameter[] commandParams;

				foreach (DataRow loopRow in table.Rows)
				{
					row = loopRow;
					iID = GetNullableInteger(row, "ID");
					iConfigurationTypeID = GetNullableInteger(row, "ConfigurationTypeID");
					sConfigurationKey = GetNullableString(row, "ConfigurationKey");
					sConfigurationValue = GetNullableString(row, "ConfigurationValue");

					spName = "spUpdateBelriBexConfigurations";
					cmd = DataAccessTasks.CreateDbCommand(spName, cn);
					query = new NonQueryCommand(cmd);
					query.CommandType = CommandType.StoredProcedure;
					// The key is trimmed here before it is sent, with the same lengths as the
					// Advantage path: 50 for the key and 255 for the value.
					commandParams = new IDbDataParameter[]
					{
						query.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", iID, 0),
						query.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ConfigurationTypeID", iConfigurationTypeID, 0),
						query.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "ConfigurationKey", sConfigurationKey.Trim(), 50),
						query.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "ConfigurationValue", sConfigurationValue.Trim(), 255)
					};
					query.AddParameters(commandParams);
					query.Execute(CommandBehavior.Default);
					UpdateConnectionQueryCount(cn);
				}
				CloseDBConnection(cn);

				if (ApplicationSettings.appSettings().LogEvents)
				{
					BelriBexLogging.WriteEventLogFile("Updating table BelriBexConfigurationTypes.");
				}
				UpdateStatus("Updating BelriBexConfigurationTypes table");
				table = configurationDataSet.Tables["BelriBexConfigurationTypes"];

				string sType, sDescription;
				foreach (DataRow loopRow in table.Rows)
				{
					row = loopRow;
					iID = GetNullableInteger(row, "ID");
					sType = GetNullableString(row, "Type");
					sDescription = GetNullableString(row, "Description");

					spName = "spUpdateBelriBexConfigurationTypes";
					cmd = DataAccessTasks.CreateDbCommand(spName, cn);
					query = new NonQueryCommand(cmd);
					query.CommandType = CommandType.StoredProcedure;
					commandParams = new IDbDataParameter[]
					{
						query.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", iID, 0),
						query.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Type", sType.Trim(), 50),
						query.CreateParameter(ParameterDirection.Input, BelriBexDbType.String, "Description", sDescription.Trim(), 255)
					};
					query.AddParameters(commandParams);
					query.Execute(CommandBehavior.Default);
					UpdateConnectionQueryCount(cn);
				}
				CloseDBConnection(cn);
			}
			finally
			{
				// This runs on success and on failure alike, after the CloseDBConnection calls
				// above.
				if (cn != null)
					cn.Close();
			}
		}

		/// <summary>
		/// This method takes the passed data set and inserts or updates 
		/// the TaxonomyCodes table.
		/// </summary>
		/// <param name="serviceEnrollmentDataSet">The data set containing 
		/// the TaxonomyCodes data</param>
		/// <returns>Always 0.</returns>
		private int UpdateServiceEnrollmentDataSetV3(DataSet serviceEnrollmentDataSet)
		{
			IDbConnection cn = null;
			try
			{
				// The shared database connection string is used, so TaxonomyCodes are written to
				// the shared database, not a practice one.
				string conStr = _dataAccessInitializer.SharedDBConnectionString;
				DatabaseProvider dp = _dataAccessInitializer.DatabaseProvider;
				cn = DataAccessTasks.CreateDbConnection(conStr, dp);
				DataTable table = serviceEnrollmentDataSet.Tables["TaxonomyCodes"];
				UpdateStatus("Updating TaxonomyCodes table");
				// Any provider value other than the three listed writes nothing and still returns
				// 0.
				switch (_dataAccessInitializer.DatabaseProvider)
				{
					case DatabaseProvider.None:
						// The None provider is refused before any row is written. The finally
						// block still closes cn.
						throw new ApplicationException("Error: No Database provider was specified in _dataAccessInitializer.DatabaseProvider.");
					case DatabaseProvider.MicrosoftSQL:
						RunSqlUpdateServiceEnrollmentDataSetV3(table, cn);
						break;
					case DatabaseProvider.Advantage:
						RunAdsUpdateServiceEnrollmentDataSetV3(table, cn);
						break;
				}
			}
			catch (Exception)
			{
				// A bare throw keeps the original stack trace. The finally block below still runs.
				throw;
			}
			finally
			{
				// The Advantage path closes cn after each row, so cn may already be closed here.
				if (cn != null)
					cn.Close();
			}
			return 0;
		}

		/// <summary>
		/// Writes each TaxonomyCodes row through spUpdateTaxonomyCodes, opening and closing cn
		/// around every call. The null check below guards only the log line; a null table throws at
		/// the loop.
		/// </summary>
		private void RunAdsUpdateServiceEnrollmentDataSetV3(DataTable table, IDbConnection cn)
		{
			if (ApplicationSettings.appSettings().LogEvents)
			{
				BelriBexLogging.WriteEventLogFile("Updating TaxonomyCodes table.");
				if (table != null)
				{
					// The row count is logged only when logging is on and there is at least one
					// row.
					if (table.Rows.Count > 0)
					{
						BelriBexLogging.WriteEventLogFile("Number of rows to update: " + table.Rows.Count);
					}
				}
			}

			int iID = 0;
			string spName = string.Empty;
			AdsCommand cmd;
			AdsParameter parm, parm1, parm2, parm3, parm4, parm5, parm6, parm7;
			string sCode, sType, sClassification, sSpecialization, sDefinition,
				sNotes, sAccreditation;
			foreach (DataRow row in table.Rows)
			{
				iID = GetNullableInteger(row, "ID");
				sCode = GetNullableString(row, "Code");
				sType = GetNullableString(row, "Type");
				sClassification = GetNullableString(row, "Classification");
				sSpecialization = GetNullableString(row, "Specialization");
				sDefinition = GetNullableString(row, "Definition");
				sNotes = GetNullableString(row, "Notes");
				sAccreditation = GetNullableString(row, "Accreditation");

				spName = "spUpdateTaxonomyCodes";
				cmd = new AdsCommand(spName, (AdsConnection)cn);
				cmd.CommandText = spName;
				cmd.CommandType = CommandType.StoredProcedure;

				parm = new AdsParameter();
				parm.Direction = ParameterDirection.Input;
				parm.DbType = DbType.Int32;
				parm.ParameterName = "ID";
				parm.Size = 0;
				parm.Value = iID;

				parm1 = new AdsParameter();
				parm1.Direction = ParameterDirection.Input;
				parm1.DbType = DbType.AnsiString;
				parm1.ParameterName = "Code";
				// Code is sent with length 20. Type, Classification and Specialization are sent
				// with length 100.
				parm1.Size = 20;
				parm1.Value = sCode.Trim();

				parm2 = new AdsParameter();
				parm2.Direction = ParameterDirection.Input;
				parm2.DbType = DbType.AnsiString;
				parm2.ParameterName = "Type";
				parm2.Size = 100;
				parm2.Value = sType.Trim();

				parm3 = new AdsParameter();
				parm3.Direction = ParameterDirection.Input;
				parm3.DbType = DbType.AnsiString;
				parm3.ParameterName = "Classification";
				parm3.Size = 100;
				parm3.Value = sClassification.Trim();

				parm4 = new AdsParameter();
				parm4.Direction = ParameterDirection.Input;
				parm4.DbType = DbType.AnsiString;
				parm4.ParameterName = "Specialization";
				parm4.Size = 100;
				parm4.Value = sSpecialization.Trim();

				// Definition, Notes and Accreditation get no DbType or Size, so their type and
				// length come from the provider and the value. The SQL Server path sends them as
				// NText.
				parm5 = new AdsParameter();
				parm5.Direction = ParameterDirection.Input;
				parm5.ParameterName = "Definition";
				parm5.Value = sDefinition.Trim();

				parm6 = new AdsParameter();
				parm6.Direction = ParameterDirection.Input;
				parm6.ParameterName = "Notes";
				parm6.Value = sNotes.Trim();

				parm7 = new AdsParameter();
				parm7.Direction = ParameterDirection.Input;
				parm7.ParameterName = "Accreditation";
				parm7.Value = sAccreditation.Trim();

				cmd.Parameters.Add(parm);
				cmd.Parameters.Add(parm1);
				cmd.Parameters.Add(parm2);
				cmd.Parameters.Add(parm3);
				cmd.Parameters.Add(parm4);
				cmd.Parameters.Add(parm5);
				cmd.Parameters.Add(parm6);
				cmd.Parameters.Add(parm7);

				cn.Open();
				cmd.ExecuteNonQuery();
				cn.Close();
			}
		}

		/// <summary>
		/// SQL Server path: the same eight parameters go through NonQueryCommand, with one call per
		/// row on the connection passed in.
		/// </summary>
		private void RunSqlUpdateServiceEnrollmentDataSetV3(DataTable table, IDbConnection cn)
		{
			if (ApplicationSettings.appSettings().LogEvents)
			{
				BelriBexLogging.WriteEventLogFile("Updating TaxonomyCodes table.");
				if (table != null)
				{
					if (table.Rows.Count > 0)
					{
						BelriBexLogging.WriteEventLogFile("Number of rows to update: " + table.Rows.Count);
					}
				}
			}

			string spName;
			IDbCommand cmd;
			NonQueryCommand query;
			int iID;
			string sCode, sType, sClassification, sSpecialization, sDefinition, sNotes,
				sAccreditation;
			foreach (DataRow row in table.Rows)
			{
				iID = GetNullableInteger(row, "ID");
				sCode = GetNullableString(row, "Code");
				sType = GetNullableString(row, "Type");
				sClassification = GetNullableString(row, "Classification");
				sSpecialization = GetNullableString(row, "Specialization");
				sDefinition = GetNullableString(row, "Definition");
				sNotes = GetNullableString(row, "Notes");
				sAccreditation = GetNullableString(row, "Accreditation");

				spName = "spUpdateTaxonomyCodes";
				cmd = DataAccessTasks.CreateDbCommand(spName, cn);
				query = new NonQueryCommand(cmd);
				query.CommandType = CommandType.StoredProcedure;
				// ID is given no size. The three long text fields are NText with no length, unlike
				// the 20- and 100-character fields.
				IDbDataParameter[] commandParams = new IDbDataParameter[]
				{
					query.CreateParameter(ParameterDirection.Input,
						BelriBexDbType.Integer, "ID", iID),
					query.CreateParameter(ParameterDirection.Input,
						BelriBexDbType.String, "Code", sCode.Trim(), 20),
					query.CreateParameter(ParameterDirection.Input,
						BelriBexDbType.String, "Type", sType.Trim(), 100),
					query.CreateParameter(ParameterDirection.Input,
						BelriBexDbType.String, "Classification",
						sClassification.Trim(), 100),
					query.CreateParameter(ParameterDirection.Input,
						BelriBexDbType.String, "Specialization",
						sSpecialization.Trim(), 100),
					query.CreateParameter(ParameterDirection.Input,
						BelriBexDbType.NText, "Definition", sDefinition.Trim()),
					query.CreateParameter(ParameterDirection.Input,
						BelriBexDbType.NText, "Notes", sNotes.Trim()),
					query.CreateParameter(ParameterDirection.Input,
						BelriBexDbType.NText, "Accreditation", sAccreditation.Trim())
				};
				query.AddParameters(commandParams);
				query.Execute(CommandBehavior.Default);
				UpdateConnectionQueryCount(cn);
			}
			CloseDBConnection(cn);
		}
		#endregion V3.0 methods

		#endregion Configuration data

		#region Connection Pooling
		/// <summary>
		/// Clears the connection pool for the desired connection.
		/// </summary>
		/// <param name="connectionString">The string containing data about the connection to the database.</param>
		public void ClearConnectionPool(string connectionString)
		{
			// The data layer is created for the configured provider, so the pool cleared belongs
			// to that provider.
			IDataLayer dataLayer = DataAccessTasks.CreateDataLayer(this._dataAccessInitializer.DatabaseProvider);
			dataLayer.ClearConnectionPool(connectionString);
		}

		/// <summary>
		/// Clears the connection pool for the desired connection.
		/// </summary>
		/// <param name="cn">The connection to the database as an IDbConnection.</param>
		public void ClearConnectionPool(IDbConnection cn)
		{
			IDataLayer dataLayer = DataAccessTasks.CreateDataLayer(this._dataAccessInitializer.DatabaseProvider);
			dataLayer.ClearConnectionPool(cn);
		}
		#endregion Connection Pooling
	}
}
