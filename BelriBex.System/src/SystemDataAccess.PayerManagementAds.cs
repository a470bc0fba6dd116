namespace BelriBex.System
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Data.SqlClient;
    using global::System.Diagnostics;
    using global::System.IO;
    using global::System.Text;
    using global::System.Windows.Forms;
    using global::System.Xml;
    using Advantage.Data.Provider;
    using BelriBex.Common.Logging;
    using BelriBex.Common.Utilities;
    using BelriBex.Shared.DataAccess;
    using BelriBex.Common;
    using BelriBex.Shared.Forms;
    using BelriBex.Shared.Web;


    public partial class SystemDataAccess : BelriBexDataAccess
    {
        /// <summary>
        /// Updates the payer management tables in the shared database from the given data set
        /// </summary>
        private void RunAdsUpdatePayerManagementDataSetV3(DataSet payerManagementDataSet, IDbConnection cn)
        {
            // These locals are reused by every table loop and reassigned on each row, so no value
            // carries meaning from one table to the next.
            string strConnectionString;
            DatabaseProvider intDatabaseProvider;

            string strSQL;
            AdsCommand cmd;
            IDbDataParameter prmID;
            IDbDataParameter prmDescription;
            DataTable tbl;
            DataRow dr;

            Int32 intID;
            Int32 intPayerTypeID;
            String strPayerTypeCode;

            String strDescription;
            String strName;

            String strCode;
            String strAbbreviation;
            Int32 intIsState;

            Int32 intMasterPayerID;

            Int32 intSubsidiaryID;
            String strPayerID;
            Int32 intEDIReceiverID;
            Int32 intEDIServiceID;
            Boolean blnIsSystem;

            Int32 intSubsidiaryEDIConfigurationID;
            Int32 intEDIFlagID;

            Int32 intRegionID;

            Int32? intPomisApplicationID;

            Int32 intIsProduction;

            // The tables are written in a fixed order, and each one comes after the tables whose
            // IDs its rows carry. MasterPayers precede Subsidiaries (MasterPayerID). Subsidiaries,
            // EDIReceivers, EDIServices and PayerTypes precede SubsidiaryEDIConfigurations.
            // EDIFlags and the configurations precede SubsidiaryEDIConfigurationFlags, and
            // Subsidiaries and Regions precede SubsidiaryRegions. Keep this order when adding or
            // moving a table.
            try
            {
                // Create a new connection
                strConnectionString = _dataAccessInitializer.SharedDBConnectionString;
                intDatabaseProvider = _dataAccessInitializer.DatabaseProvider;
                // The connection passed in by the caller is replaced here by a new connection to
                // the shared database, so every command below runs against this one. The finally
                // block closes this connection, not the caller's original.
                cn = DataAccessTasks.CreateDbConnection(strConnectionString, intDatabaseProvider);

                // The row count is logged only when event logging is on and the table exists and
                // has at least one row, so empty tables leave no log entry. The status text below
                // is reported whether or not the table has rows.
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["EDIFlags"] != null))
                    {
                        if ((payerManagementDataSet.Tables["EDIFlags"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating EDIFlags table. Number of rows to update: " + payerManagementDataSet.Tables["EDIFlags"].Rows.Count);
                        }
                    }
                }

                // Update EDIFlags
                UpdateStatus("Updating EDIFlags table");
                // Each table's loop reads tbl.Rows without a null check, so every named table must
                // exist in the data set. The null check in the logging block above only guards the
                // log line. If a table is missing, the loop throws, the remaining tables are
                // skipped, and the finally block still closes the connection.
                tbl = payerManagementDataSet.Tables["EDIFlags"];
                foreach (var dr0 in tbl.Rows)
                {

                    dr = (DataRow)dr0;
                    // ID is passed through to the update procedure as it was read from the row.
                    intID = GetNullableInteger(dr, "ID");
                    strDescription = GetNullableString(dr, "Description");

                    strSQL = "spUpdateEDIFlags";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandType = CommandType.StoredProcedure;

                    // This loop builds its parameters through cmd.CreateParameter, while the later
                    // loops construct AdsParameter directly. Both kinds end up in the same
                    // command's Parameters collection.
                    prmID = cmd.CreateParameter();
                    prmID.Direction = ParameterDirection.Input;
                    prmID.ParameterName = "ID";
                    prmID.DbType = DbType.Int32;
                    prmID.Value = intID;
                    prmID.Size = 0;
                    cmd.Parameters.Add(prmID);

                    prmDescription = cmd.CreateParameter();
                    prmDescription.Direction = ParameterDirection.Input;
                    prmDescription.ParameterName = "Description";
                    prmDescription.DbType = DbType.AnsiString;
                    // Trim is called on every string read from the row, so each GetNullableString
                    // result must be a non-null string. Trimming also means trailing blanks never
                    // count toward the declared parameter Size. For example, "ABC  " is sent as
                    // the 3-character "ABC".
                    prmDescription.Value = strDescription.Trim();
                    prmDescription.Size = 50;
                    cmd.Parameters.Add(prmDescription);

                    // The connection is opened and closed around every single row, so an empty
                    // table makes no database call at all. The command was bound to cn when it was
                    // constructed, so it must be open before ExecuteNonQuery.
                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["EDIReceivers"] != null))
                    {
                        if ((payerManagementDataSet.Tables["EDIReceivers"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating EDIReceivers table. Number of rows to update: " + payerManagementDataSet.Tables["EDIReceivers"].Rows.Count);
                        }
                    }
                }
                // Update EDIReceivers
                UpdateStatus("Updating EDIReceivers table");
                tbl = payerManagementDataSet.Tables["EDIReceivers"];
                foreach (var dr0 in tbl.Rows)
                {

                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    strDescription = GetNullableString(dr, "Description");
                    // These receiver fields are local to the loop body because only the
                    // EDIReceivers table uses them.
                    String strServerURL = GetNullableString(dr, "ServerURL");
                    String strCertificateFile = GetNullableString(dr, "CertificateFile");
                    String strLoginUsername = GetNullableString(dr, "LoginUsername");
                    String strLoginPassword = GetNullableString(dr, "LoginPassword");
                    String strReceiverCode = GetNullableString(dr, "ReceiverCode");
                    // IsProduction falls back to 0 when the column gives no value. The other
                    // integer columns in this loop use the overload without an explicit default.
                    intIsProduction = GetNullableInteger(dr, "IsProduction", 0);

                    strSQL = "spUpdateEDIReceivers";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    // CommandText is assigned again with the same procedure name already given to
                    // the constructor, so the command text is unchanged.
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _with1 = new AdsParameter();
                    _with1.Direction = ParameterDirection.Input;
                    _with1.DbType = DbType.Int32;
                    _with1.ParameterName = "ID";
                    _with1.Size = 0;
                    _with1.Value = intID;

                    var _with2 = new AdsParameter();
                    _with2.Direction = ParameterDirection.Input;
                    _with2.DbType = DbType.AnsiString;
                    _with2.ParameterName = "Description";
                    // The EDIReceivers Description is sized 255, while the EDIFlags, EDIServices
                    // and Regions descriptions are sized 50.
                    _with2.Size = 255;
                    _with2.Value = strDescription.Trim();

                    var _with3 = new AdsParameter();
                    _with3.Direction = ParameterDirection.Input;
                    _with3.DbType = DbType.AnsiString;
                    _with3.ParameterName = "ServerURL";
                    _with3.Size = 255;
                    _with3.Value = strServerURL.Trim();

                    var _with4 = new AdsParameter();
                    _with4.Direction = ParameterDirection.Input;
                    _with4.DbType = DbType.AnsiString;
                    _with4.ParameterName = "CertificateFile";
                    _with4.Size = 100;
                    _with4.Value = strCertificateFile.Trim();

                    var _with5 = new AdsParameter();
                    _with5.Direction = ParameterDirection.Input;
                    _with5.DbType = DbType.AnsiString;
                    _with5.ParameterName = "LoginUsername";
                    _with5.Size = 50;
                    _with5.Value = strLoginUsername.Trim();

                    var _with6 = new AdsParameter();
                    _with6.Direction = ParameterDirection.Input;
                    _with6.DbType = DbType.AnsiString;
                    _with6.ParameterName = "LoginPassword";
                    _with6.Size = 50;
                    _with6.Value = strLoginPassword.Trim();

                    var _with7 = new AdsParameter();
                    _with7.Direction = ParameterDirection.Input;
                    _with7.DbType = DbType.AnsiString;
                    _with7.ParameterName = "ReceiverCode";
                    _with7.Size = 50;
                    _with7.Value = strReceiverCode.Trim();

                    var _with8 = new AdsParameter();
                    _with8.Direction = ParameterDirection.Input;
                    _with8.DbType = DbType.Int32;
                    _with8.ParameterName = "IsProduction";
                    _with8.Size = 0;
                    _with8.Value = intIsProduction;


                    // Parameters are added only after all of them are fully configured. Each one
                    // is matched by its ParameterName to the procedure's input of the same name.
                    cmd.Parameters.Add(_with1);
                    cmd.Parameters.Add(_with2);
                    cmd.Parameters.Add(_with3);
                    cmd.Parameters.Add(_with4);
                    cmd.Parameters.Add(_with5);
                    cmd.Parameters.Add(_with6);
                    cmd.Parameters.Add(_with7);
                    cmd.Parameters.Add(_with8);

                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["EDIServices"] != null))
                    {
                        if ((payerManagementDataSet.Tables["EDIServices"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating EDIServices table. Number of rows to update: " + payerManagementDataSet.Tables["EDIServices"].Rows.Count);
                        }
                    }
                }
                // Update EDIServices
                UpdateStatus("Updating EDIServices table");
                tbl = payerManagementDataSet.Tables["EDIServices"];
                foreach (var dr0 in tbl.Rows)
                {

                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    strDescription = GetNullableString(dr, "Description");
                    strCode = GetNullableString(dr, "Code");

                    strSQL = "spUpdateEDIServices";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _with9 = new AdsParameter();
                    _with9.Direction = ParameterDirection.Input;
                    _with9.DbType = DbType.Int32;
                    _with9.ParameterName = "ID";
                    _with9.Size = 0;
                    _with9.Value = intID;

                    var _with10 = new AdsParameter();
                    _with10.Direction = ParameterDirection.Input;
                    _with10.DbType = DbType.AnsiString;
                    _with10.ParameterName = "Description";
                    _with10.Size = 50;
                    _with10.Value = strDescription.Trim();

                    var _with11 = new AdsParameter();
                    _with11.Direction = ParameterDirection.Input;
                    _with11.DbType = DbType.AnsiString;
                    _with11.ParameterName = "Code";
                    // The Code parameter is sized 3, so a trimmed code such as "ABC" fits exactly.
                    _with11.Size = 3;
                    _with11.Value = strCode.Trim();

                    cmd.Parameters.Add(_with9);
                    cmd.Parameters.Add(_with10);
                    cmd.Parameters.Add(_with11);

                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["MasterPayers"] != null))
                    {
                        if ((payerManagementDataSet.Tables["MasterPayers"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating MasterPayers table. Number of rows to update: " + payerManagementDataSet.Tables["MasterPayers"].Rows.Count);
                        }
                    }
                }
                // Update MasterPayer
                UpdateStatus("Updating MasterPayers table");
                tbl = payerManagementDataSet.Tables["MasterPayers"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    strName = GetNullableString(dr, "Name");

                    strSQL = "spUpdateMasterPayers";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _with12 = new AdsParameter();
                    _with12.Direction = ParameterDirection.Input;
                    _with12.DbType = DbType.Int32;
                    _with12.ParameterName = "ID";
                    _with12.Size = 0;
                    _with12.Value = intID;

                    var _with13 = new AdsParameter();
                    _with13.Direction = ParameterDirection.Input;
                    _with13.DbType = DbType.AnsiString;
                    _with13.ParameterName = "Name";
                    _with13.Size = 255;
                    _with13.Value = strName.Trim();

                    cmd.Parameters.Add(_with12);
                    cmd.Parameters.Add(_with13);

                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["PayerTypes"] != null))
                    {
                        if ((payerManagementDataSet.Tables["PayerTypes"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating PayerTypes table. Number of rows to update: " + payerManagementDataSet.Tables["PayerTypes"].Rows.Count);
                        }
                    }
                }
                // Update PayerTypes
                UpdateStatus("Updating PayerTypes table");
                tbl = payerManagementDataSet.Tables["PayerTypes"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    // This value is held in a nullable Int32, while the other IDs read with the
                    // same helper go into plain Int32 variables.
                    intPomisApplicationID = GetNullableInteger(dr, "PomisApplicationID");
                    // The source column is named "PayerType", but the value is sent as the
                    // "PayerTypeID" parameter.
                    intPayerTypeID = GetNullableInteger(dr, "PayerType");
                    strPayerTypeCode = GetNullableString(dr, "Code");
                    strDescription = GetNullableString(dr, "Description");

                    strSQL = "spUpdatePayerTypes";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _with14 = new AdsParameter();
                    _with14.Direction = ParameterDirection.Input;
                    _with14.DbType = DbType.Int32;
                    _with14.ParameterName = "PomisApplicationID";
                    _with14.Size = 0;
                    _with14.Value = intPomisApplicationID;

                    var _with15 = new AdsParameter();
                    _with15.Direction = ParameterDirection.Input;
                    _with15.DbType = DbType.Int32;
                    _with15.ParameterName = "PayerTypeID";
                    _with15.Size = 0;
                    _with15.Value = intPayerTypeID;

                    var _with16 = new AdsParameter();
                    _with16.Direction = ParameterDirection.Input;
                    _with16.DbType = DbType.AnsiString;
                    _with16.ParameterName = "Code";
                    // The payer type Code is sized 20, unlike the EDIServices Code, which is sized
                    // 3. These sizes belong to different procedures and are not interchangeable.
                    _with16.Size = 20;
                    _with16.Value = strPayerTypeCode.Trim();

                    var _with17 = new AdsParameter();
                    _with17.Direction = ParameterDirection.Input;
                    _with17.DbType = DbType.AnsiString;
                    _with17.ParameterName = "Description";
                    _with17.Size = 255;
                    _with17.Value = strDescription.Trim();

                    cmd.Parameters.Add(_with14);
                    cmd.Parameters.Add(_with15);
                    cmd.Parameters.Add(_with16);
                    cmd.Parameters.Add(_with17);

                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["Regions"] != null))
                    {
                        if ((payerManagementDataSet.Tables["Regions"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating Regions table. Number of rows to update: " + payerManagementDataSet.Tables["Regions"].Rows.Count);
                        }
                    }
                }
                // Update Regions
                UpdateStatus("Updating Regions table");
                tbl = payerManagementDataSet.Tables["Regions"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    strDescription = GetNullableString(dr, "Description");
                    strAbbreviation = GetNullableString(dr, "Abbreviation");
                    // IsState falls back to 0 when the column gives no value, and it is then sent
                    // as an Int32 parameter.
                    intIsState = GetNullableInteger(dr, "IsState", 0);

                    strSQL = "spUpdateRegions";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _with18 = new AdsParameter();
                    _with18.Direction = ParameterDirection.Input;
                    _with18.DbType = DbType.Int32;
                    _with18.ParameterName = "ID";
                    _with18.Size = 0;
                    _with18.Value = intID;

                    var _with19 = new AdsParameter();
                    _with19.Direction = ParameterDirection.Input;
                    _with19.DbType = DbType.AnsiString;
                    _with19.ParameterName = "Description";
                    _with19.Size = 50;
                    _with19.Value = strDescription.Trim();

                    var _with20 = new AdsParameter();
                    _with20.Direction = ParameterDirection.Input;
                    _with20.DbType = DbType.AnsiString;
                    _with20.ParameterName = "Abbreviation";
                    // The Abbreviation parameter is sized 5, the smallest string width in this
                    // method. A trimmed value like "NY" fits within it.
                    _with20.Size = 5;
                    _with20.Value = strAbbreviation.Trim();

                    var _with21 = new AdsParameter();
                    _with21.Direction = ParameterDirection.Input;
                    _with21.DbType = DbType.Int32;
                    _with21.ParameterName = "IsState";
                    _with21.Size = 0;
                    _with21.Value = intIsState;


                    cmd.Parameters.Add(_with18);
                    cmd.Parameters.Add(_with19);
                    cmd.Parameters.Add(_with20);
                    cmd.Parameters.Add(_with21);

                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["Subsidiaries"] != null))
                    {
                        if ((payerManagementDataSet.Tables["Subsidiaries"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating Subsidiaries table. Number of rows to update: " + payerManagementDataSet.Tables["Subsidiaries"].Rows.Count);
                        }
                    }
                }
                // Update Subsidiaries
                UpdateStatus("Updating Subsidiaries table");
                tbl = payerManagementDataSet.Tables["Subsidiaries"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    strName = GetNullableString(dr, "Name");
                    intMasterPayerID = GetNullableInteger(dr, "MasterPayerID");

                    strSQL = "spUpdateSubsidiaries";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _with22 = new AdsParameter();
                    _with22.Direction = ParameterDirection.Input;
                    _with22.DbType = DbType.Int32;
                    _with22.ParameterName = "ID";
                    _with22.Size = 0;
                    _with22.Value = intID;

                    var _with23 = new AdsParameter();
                    _with23.Direction = ParameterDirection.Input;
                    _with23.DbType = DbType.AnsiString;
                    _with23.ParameterName = "Name";
                    _with23.Size = 255;
                    _with23.Value = strName.Trim();

                    var _with24 = new AdsParameter();
                    _with24.Direction = ParameterDirection.Input;
                    _with24.DbType = DbType.Int32;
                    _with24.ParameterName = "MasterPayerID";
                    _with24.Size = 0;
                    _with24.Value = intMasterPayerID;


                    cmd.Parameters.Add(_with22);
                    cmd.Parameters.Add(_with23);
                    cmd.Parameters.Add(_with24);

                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["SubsidiaryEDIConfigurations"] != null))
                    {
                        if ((payerManagementDataSet.Tables["SubsidiaryEDIConfigurations"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating SubsidiaryEDIConfigurations table. Number of rows to update: " + payerManagementDataSet.Tables["SubsidiaryEDIConfigurations"].Rows.Count);
                        }
                    }
                }
                // Update SubsidiaryEDIConfigurations
                UpdateStatus("Updating SubsidiaryEDIConfigurations table");
                tbl = payerManagementDataSet.Tables["SubsidiaryEDIConfigurations"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    intSubsidiaryID = GetNullableInteger(dr, "SubsidiaryID");
                    strPayerID = GetNullableString(dr, "PayerID");
                    intEDIReceiverID = GetNullableInteger(dr, "EDIReceiverID");
                    intEDIServiceID = GetNullableInteger(dr, "EDIServiceID");
                    intPayerTypeID = GetNullableInteger(dr, "PayerTypeID");
                    // IsSystem is cast straight from the row, so the column must hold a Boolean. A
                    // DBNull value here throws InvalidCastException rather than falling back to a
                    // default.
                    blnIsSystem = (Boolean)dr["IsSystem"];

                    strSQL = "spUpdateSubsidiaryEDIConfigurations";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _with25 = new AdsParameter();
                    _with25.Direction = ParameterDirection.Input;
                    _with25.DbType = DbType.Int32;
                    _with25.ParameterName = "ID";
                    _with25.Size = 0;
                    _with25.Value = intID;

                    var _with26 = new AdsParameter();
                    _with26.Direction = ParameterDirection.Input;
                    _with26.DbType = DbType.Int32;
                    _with26.ParameterName = "SubsidiaryID";
                    _with26.Size = 0;
                    _with26.Value = intSubsidiaryID;

                    var _with27 = new AdsParameter();
                    _with27.Direction = ParameterDirection.Input;
                    _with27.DbType = DbType.AnsiString;
                    _with27.ParameterName = "PayerID";
                    // PayerID is a string of up to 20 characters here, not an integer key like the
                    // other IDs on this row.
                    _with27.Size = 20;
                    _with27.Value = strPayerID.Trim();

                    var _with28 = new AdsParameter();
                    _with28.Direction = ParameterDirection.Input;
                    _with28.DbType = DbType.Int32;
                    _with28.ParameterName = "EDIReceiverID";
                    _with28.Size = 0;
                    _with28.Value = intEDIReceiverID;

                    var _with29 = new AdsParameter();
                    _with29.Direction = ParameterDirection.Input;
                    _with29.DbType = DbType.Int32;
                    _with29.ParameterName = "EDIServiceID";
                    _with29.Size = 0;
                    _with29.Value = intEDIServiceID;

                    var _with30 = new AdsParameter();
                    _with30.Direction = ParameterDirection.Input;
                    _with30.DbType = DbType.Int32;
                    _with30.ParameterName = "PayerTypeID";
                    _with30.Size = 0;
                    _with30.Value = intPayerTypeID;

                    var _with31 = new AdsParameter();
                    _with31.Direction = ParameterDirection.Input;
                    _with31.DbType = DbType.Byte;
                    _with31.ParameterName = "IsSystem";
                    _with31.Size = 0;
                    _with31.Value = blnIsSystem;

                    cmd.Parameters.Add(_with25);
                    cmd.Parameters.Add(_with26);
                    cmd.Parameters.Add(_with27);
                    cmd.Parameters.Add(_with28);
                    cmd.Parameters.Add(_with29);
                    cmd.Parameters.Add(_with30);
                    cmd.Parameters.Add(_with31);
                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }


                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["SubsidiaryEDIConfigurationFlags"] != null))
                    {
                        if ((payerManagementDataSet.Tables["SubsidiaryEDIConfigurationFlags"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating SubsidiaryEDIConfigurationFlags table. Number of rows to update: " + payerManagementDataSet.Tables["SubsidiaryEDIConfigurationFlags"].Rows.Count);
                        }
                    }
                }
                // Update SubsidiaryEDIConfigurationFlags
                UpdateStatus("Updating SubsidiaryEDIConfigurationFlags table");
                tbl = payerManagementDataSet.Tables["SubsidiaryEDIConfigurationFlags"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    intSubsidiaryEDIConfigurationID = GetNullableInteger(dr, "SubsidiaryEDIConfigurationID");
                    intEDIFlagID = GetNullableInteger(dr, "EDIFlagID");

                    strSQL = "spUpdateSubsidiaryEDIConfigurationFlags";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _with32 = new AdsParameter();
                    _with32.Direction = ParameterDirection.Input;
                    _with32.DbType = DbType.Int32;
                    _with32.ParameterName = "ID";
                    _with32.Size = 0;
                    _with32.Value = intID;

                    var _with33 = new AdsParameter();
                    _with33.Direction = ParameterDirection.Input;
                    _with33.DbType = DbType.Int32;
                    _with33.ParameterName = "SubsidiaryEDIConfigurationID";
                    _with33.Size = 0;
                    _with33.Value = intSubsidiaryEDIConfigurationID;

                    var _with34 = new AdsParameter();
                    _with34.Direction = ParameterDirection.Input;
                    _with34.DbType = DbType.Int32;
                    _with34.ParameterName = "EDIFlagID";
                    _with34.Size = 0;
                    _with34.Value = intEDIFlagID;


                    cmd.Parameters.Add(_with32);
                    cmd.Parameters.Add(_with33);
                    cmd.Parameters.Add(_with34);

                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }

                if (ApplicationSettings.appSettings().LogEvents)
                {
                    if ((payerManagementDataSet.Tables["SubsidiaryRegions"] != null))
                    {
                        if ((payerManagementDataSet.Tables["SubsidiaryRegions"].Rows.Count > 0))
                        {
                            BelriBexLogging.WriteEventLogFile("Updating SubsidiaryRegions table. Number of rows to update: " + payerManagementDataSet.Tables["SubsidiaryRegions"].Rows.Count);
                        }
                    }
                }
                // Update SubsidiaryRegions
                UpdateStatus("Updating SubsidiaryRegions table");
                tbl = payerManagementDataSet.Tables["SubsidiaryRegions"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    intSubsidiaryID = GetNullableInteger(dr, "SubsidiaryID");
                    intRegionID = GetNullableInteger(dr, "RegionID");

                    strSQL = "spUpdateSubsidiaryRegions";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var _with35 = new AdsParameter();
                    _with35.Direction = ParameterDirection.Input;
                    _with35.DbType = DbType.Int32;
                    _with35.ParameterName = "ID";
                    _with35.Size = 0;
                    _with35.Value = intID;

                    var _with36 = new AdsParameter();
                    _with36.Direction = ParameterDirection.Input;
                    _with36.DbType = DbType.Int32;
                    _with36.ParameterName = "SubsidiaryID";
                    _with36.Size = 0;
                    _with36.Value = intSubsidiaryID;

                    var _with37 = new AdsParameter();
                    _with37.Direction = ParameterDirection.Input;
                    _with37.DbType = DbType.Int32;
                    _with37.ParameterName = "RegionID";
                    _with37.Size = 0;
                    _with37.Value = intRegionID;

                    cmd.Parameters.Add(_with35);
                    cmd.Parameters.Add(_with36);
                    cmd.Parameters.Add(_with37);

                    cn.Open();
                    cmd.ExecuteNonQuery();
                    cn.Close();
                }
            }
            finally
            {
                // Make sure the connection is closed
                if (cn != null)
                {
                    // Close is called again here so the connection is shut even when an exception
                    // leaves it open mid-row. Calling Close on an already closed ADO.NET
                    // connection has no effect, so this is harmless after a normal run. The null
                    // check covers a failure that happens before the connection is created.
                    cn.Close();
                }
            }
        }

    }

}
