/*
 * Copies the rows of a payer-management DataSet into a shared Advantage database, one
 * stored-procedure call per row. RunAdsUpdatePayerManagementDataSetV3 builds its own connection
 * from the shared connection settings. It then walks ten named tables in a fixed order, from
 * EDIFlags through SubsidiaryRegions. For each row it reads the columns through GetNullableInteger
 * and GetNullableString and passes them as named input parameters to the matching spUpdate
 * procedure. Before each table it calls UpdateStatus and, when event logging is on, writes the row
 * count to the event log file. The single connection is opened and closed around every call, and a
 * finally block closes it again on the way out.
 */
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
            // All working variables are declared up front and shared by the ten table loops. Each
            // loop assigns them afresh for every row, so no value carries meaning from one row or
            // table to the next. The parameter objects are the exception: every loop after
            // EDIFlags declares its own AdsParameter locals inside the loop body.
            string strConnectionString;
            DatabaseProvider intDatabaseProvider;

            string strSQL;
            // cmd is replaced by a new AdsCommand for every row. Parameters from an earlier row
            // therefore never pile up on the command that runs the next one.
            AdsCommand cmd;
            // prmID and prmDescription are used only by the EDIFlags loop, which builds its
            // parameters through cmd.CreateParameter rather than new AdsParameter.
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

            // intPomisApplicationID is the only nullable local. It is still filled from the same
            // GetNullableInteger that feeds the Int32 locals, and its value goes straight into the
            // PomisApplicationID parameter.
            Int32? intPomisApplicationID;

            Int32 intIsProduction;

            // There is no catch block. An exception from the data set, the GetNullable helpers or
            // the database leaves the method after the finally block runs. Nothing here wraps the
            // calls in a transaction, so rows and tables already sent before the failure stay as
            // they were sent.
            try
            {
                // Create a new connection
                strConnectionString = _dataAccessInitializer.SharedDBConnectionString;
                // The cn argument is overwritten on the next line. Every command below therefore
                // runs against the shared database described by _dataAccessInitializer, not
                // against any connection the caller passed in.
                intDatabaseProvider = _dataAccessInitializer.DatabaseProvider;
                // If CreateDbConnection throws, cn still refers to the connection the caller
                // passed. In that case the finally block closes the caller's connection.
                cn = DataAccessTasks.CreateDbConnection(strConnectionString, intDatabaseProvider);

                // LogEvents is read again before each of the ten tables. A count is logged only
                // when the table exists and has at least one row. For example, an EDIFlags table
                // with 3 rows produces a log line ending in "Number of rows to update: 3".
                if (ApplicationSettings.appSettings().LogEvents)
                {
                    // This null check guards only the logging. The loop below reads tbl.Rows with
                    // no check, so all ten tables must be present in the data set. A missing table
                    // raises NullReferenceException at its loop, after every earlier table has
                    // already been sent.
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
                // EDIFlags is sent first. With zero rows the loop body never runs and the
                // connection is not opened for this table, although UpdateStatus has already
                // reported it.
                tbl = payerManagementDataSet.Tables["EDIFlags"];
                // DataRowCollection enumerates as object, which is why each item is cast to
                // DataRow on the next line.
                foreach (var dr0 in tbl.Rows)
                {

                    dr = (DataRow)dr0;
                    // Only ID and Description are sent for a flag. Description must come back from
                    // GetNullableString as a non-null string, because it is trimmed before
                    // sending.
                    intID = GetNullableInteger(dr, "ID");
                    strDescription = GetNullableString(dr, "Description");

                    // strSQL holds a stored-procedure name, not SQL text. The CommandType set
                    // below makes the provider treat it as a procedure to call.
                    strSQL = "spUpdateEDIFlags";

                    // The cast needs CreateDbConnection to have returned an Advantage connection
                    // for this provider. Any other IDbConnection type throws InvalidCastException
                    // here, but only once a table with at least one row is reached.
                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandType = CommandType.StoredProcedure;

                    // Here each parameter comes from cmd.CreateParameter and is added as soon as
                    // it is set up. The later loops construct AdsParameter objects and add them
                    // all at the end. Both ways leave the command holding a list of named input
                    // parameters.
                    prmID = cmd.CreateParameter();
                    prmID.Direction = ParameterDirection.Input;
                    prmID.ParameterName = "ID";
                    prmID.DbType = DbType.Int32;
                    prmID.Value = intID;
                    // Integer parameters are given Size 0; only the string parameters carry a
                    // non-zero length.
                    prmID.Size = 0;
                    cmd.Parameters.Add(prmID);

                    prmDescription = cmd.CreateParameter();
                    prmDescription.Direction = ParameterDirection.Input;
                    prmDescription.ParameterName = "Description";
                    // The declared length of a description differs by table. It is 50 here and in
                    // EDIServices and Regions, and 255 in EDIReceivers and PayerTypes. The Name
                    // columns of MasterPayers and Subsidiaries also use 255.
                    prmDescription.DbType = DbType.AnsiString;
                    // Leading and trailing blanks are removed before sending, so a Description of
                    // "  Foo  " reaches spUpdateEDIFlags as "Foo".
                    prmDescription.Value = strDescription.Trim();
                    prmDescription.Size = 50;
                    cmd.Parameters.Add(prmDescription);

                    // The connection is opened just before and closed just after each single call.
                    // A table of n rows therefore costs n open and close cycles: 3 rows in
                    // EDIFlags open the connection 3 times.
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
                // EDIReceivers is sent second. Its rows carry eight values, more than any other
                // table in this method.
                tbl = payerManagementDataSet.Tables["EDIReceivers"];
                foreach (var dr0 in tbl.Rows)
                {

                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    strDescription = GetNullableString(dr, "Description");
                    // ServerURL, CertificateFile, LoginUsername, LoginPassword and ReceiverCode
                    // are all read as strings and trimmed before sending. Each of them must
                    // therefore come back non-null from GetNullableString.
                    String strServerURL = GetNullableString(dr, "ServerURL");
                    String strCertificateFile = GetNullableString(dr, "CertificateFile");
                    String strLoginUsername = GetNullableString(dr, "LoginUsername");
                    String strLoginPassword = GetNullableString(dr, "LoginPassword");
                    String strReceiverCode = GetNullableString(dr, "ReceiverCode");
                    // IsProduction is read through the three-argument overload with 0 as its last
                    // argument, and it is sent as an Int32 rather than as a Boolean.
                    intIsProduction = GetNullableInteger(dr, "IsProduction", 0);

                    strSQL = "spUpdateEDIReceivers";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    // CommandText is set to the same name the constructor already received, so the
                    // command runs spUpdateEDIReceivers either way. The same pattern repeats in
                    // each later loop.
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    // Each value gets a freshly constructed AdsParameter. None of them is attached
                    // to cmd until all eight have been configured.
                    var paramID = new AdsParameter();
                    paramID.Direction = ParameterDirection.Input;
                    paramID.DbType = DbType.Int32;
                    paramID.ParameterName = "ID";
                    paramID.Size = 0;
                    paramID.Value = intID;

                    var paramDescription = new AdsParameter();
                    paramDescription.Direction = ParameterDirection.Input;
                    paramDescription.DbType = DbType.AnsiString;
                    paramDescription.ParameterName = "Description";
                    paramDescription.Size = 255;
                    paramDescription.Value = strDescription.Trim();

                    var paramServerURL = new AdsParameter();
                    paramServerURL.Direction = ParameterDirection.Input;
                    paramServerURL.DbType = DbType.AnsiString;
                    paramServerURL.ParameterName = "ServerURL";
                    paramServerURL.Size = 255;
                    // ServerURL is declared with length 255 and CertificateFile with 100. The two
                    // login fields and ReceiverCode use 50 each.
                    paramServerURL.Value = strServerURL.Trim();

                    var paramCertificateFile = new AdsParameter();
                    paramCertificateFile.Direction = ParameterDirection.Input;
                    paramCertificateFile.DbType = DbType.AnsiString;
                    paramCertificateFile.ParameterName = "CertificateFile";
                    paramCertificateFile.Size = 100;
                    paramCertificateFile.Value = strCertificateFile.Trim();

                    var paramLoginUsername = new AdsParameter();
                    paramLoginUsername.Direction = ParameterDirection.Input;
                    paramLoginUsername.DbType = DbType.AnsiString;
                    paramLoginUsername.ParameterName = "LoginUsername";
                    paramLoginUsername.Size = 50;
                    paramLoginUsername.Value = strLoginUsername.Trim();

                    var paramLoginPassword = new AdsParameter();
                    paramLoginPassword.Direction = ParameterDirection.Input;
                    paramLoginPassword.DbType = DbType.AnsiString;
                    paramLoginPassword.ParameterName = "LoginPassword";
                    paramLoginPassword.Size = 50;
                    paramLoginPassword.Value = strLoginPassword.Trim();

                    var paramReceiverCode = new AdsParameter();
                    paramReceiverCode.Direction = ParameterDirection.Input;
                    paramReceiverCode.DbType = DbType.AnsiString;
                    paramReceiverCode.ParameterName = "ReceiverCode";
                    paramReceiverCode.Size = 50;
                    paramReceiverCode.Value = strReceiverCode.Trim();

                    var paramIsProduction = new AdsParameter();
                    paramIsProduction.Direction = ParameterDirection.Input;
                    paramIsProduction.DbType = DbType.Int32;
                    paramIsProduction.ParameterName = "IsProduction";
                    paramIsProduction.Size = 0;
                    paramIsProduction.Value = intIsProduction;


                    // The parameters are added in the order ID, Description, ServerURL,
                    // CertificateFile, LoginUsername, LoginPassword, ReceiverCode, IsProduction.
                    // Each one also carries its own ParameterName.
                    cmd.Parameters.Add(paramID);
                    cmd.Parameters.Add(paramDescription);
                    cmd.Parameters.Add(paramServerURL);
                    cmd.Parameters.Add(paramCertificateFile);
                    cmd.Parameters.Add(paramLoginUsername);
                    cmd.Parameters.Add(paramLoginPassword);
                    cmd.Parameters.Add(paramReceiverCode);
                    cmd.Parameters.Add(paramIsProduction);

                    // In this loop and every other one, an exception from ExecuteNonQuery skips
                    // the Close on the following line. The connection then stays open until the
                    // finally block closes it.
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
                // EDIServices rows carry an ID, a Description and a short Code, all sent to
                // spUpdateEDIServices.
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

                    var paramID = new AdsParameter();
                    paramID.Direction = ParameterDirection.Input;
                    paramID.DbType = DbType.Int32;
                    paramID.ParameterName = "ID";
                    paramID.Size = 0;
                    paramID.Value = intID;

                    var paramDescription = new AdsParameter();
                    paramDescription.Direction = ParameterDirection.Input;
                    paramDescription.DbType = DbType.AnsiString;
                    paramDescription.ParameterName = "Description";
                    paramDescription.Size = 50;
                    paramDescription.Value = strDescription.Trim();

                    var paramCode = new AdsParameter();
                    paramCode.Direction = ParameterDirection.Input;
                    paramCode.DbType = DbType.AnsiString;
                    paramCode.ParameterName = "Code";
                    // Code is declared with Size 3, the shortest string parameter in this method.
                    // The next shortest is the Regions Abbreviation at 5.
                    paramCode.Size = 3;
                    paramCode.Value = strCode.Trim();

                    cmd.Parameters.Add(paramID);
                    cmd.Parameters.Add(paramDescription);
                    cmd.Parameters.Add(paramCode);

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
                // MasterPayers rows send only ID and Name. This table is processed before
                // Subsidiaries, whose rows hold a MasterPayerID column.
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

                    var paramID = new AdsParameter();
                    paramID.Direction = ParameterDirection.Input;
                    paramID.DbType = DbType.Int32;
                    paramID.ParameterName = "ID";
                    paramID.Size = 0;
                    paramID.Value = intID;

                    var paramName = new AdsParameter();
                    paramName.Direction = ParameterDirection.Input;
                    paramName.DbType = DbType.AnsiString;
                    paramName.ParameterName = "Name";
                    paramName.Size = 255;
                    paramName.Value = strName.Trim();

                    cmd.Parameters.Add(paramID);
                    cmd.Parameters.Add(paramName);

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
                // PayerTypes rows have no ID column here. Each row is sent with PomisApplicationID
                // and a payer type number in place of one, plus a Code and a Description.
                tbl = payerManagementDataSet.Tables["PayerTypes"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intPomisApplicationID = GetNullableInteger(dr, "PomisApplicationID");
                    // The value comes from the column named PayerType but is passed in the
                    // parameter named PayerTypeID.
                    intPayerTypeID = GetNullableInteger(dr, "PayerType");
                    strPayerTypeCode = GetNullableString(dr, "Code");
                    strDescription = GetNullableString(dr, "Description");

                    strSQL = "spUpdatePayerTypes";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var paramPomisApplicationID = new AdsParameter();
                    paramPomisApplicationID.Direction = ParameterDirection.Input;
                    paramPomisApplicationID.DbType = DbType.Int32;
                    paramPomisApplicationID.ParameterName = "PomisApplicationID";
                    paramPomisApplicationID.Size = 0;
                    paramPomisApplicationID.Value = intPomisApplicationID;

                    var paramPayerTypeID = new AdsParameter();
                    paramPayerTypeID.Direction = ParameterDirection.Input;
                    paramPayerTypeID.DbType = DbType.Int32;
                    paramPayerTypeID.ParameterName = "PayerTypeID";
                    paramPayerTypeID.Size = 0;
                    paramPayerTypeID.Value = intPayerTypeID;

                    var paramCode = new AdsParameter();
                    paramCode.Direction = ParameterDirection.Input;
                    paramCode.DbType = DbType.AnsiString;
                    paramCode.ParameterName = "Code";
                    // The payer type Code is declared with length 20, much longer than the
                    // EDIServices Code.
                    paramCode.Size = 20;
                    paramCode.Value = strPayerTypeCode.Trim();

                    var paramDescription = new AdsParameter();
                    paramDescription.Direction = ParameterDirection.Input;
                    paramDescription.DbType = DbType.AnsiString;
                    paramDescription.ParameterName = "Description";
                    paramDescription.Size = 255;
                    paramDescription.Value = strDescription.Trim();

                    cmd.Parameters.Add(paramPomisApplicationID);
                    cmd.Parameters.Add(paramPayerTypeID);
                    cmd.Parameters.Add(paramCode);
                    cmd.Parameters.Add(paramDescription);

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
                // Regions is processed before SubsidiaryRegions, whose rows hold a RegionID
                // column.
                tbl = payerManagementDataSet.Tables["Regions"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    strDescription = GetNullableString(dr, "Description");
                    strAbbreviation = GetNullableString(dr, "Abbreviation");
                    // IsState, like IsProduction, is read through the overload with 0 as its last
                    // argument and sent as an Int32.
                    intIsState = GetNullableInteger(dr, "IsState", 0);

                    strSQL = "spUpdateRegions";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var paramID = new AdsParameter();
                    paramID.Direction = ParameterDirection.Input;
                    paramID.DbType = DbType.Int32;
                    paramID.ParameterName = "ID";
                    paramID.Size = 0;
                    paramID.Value = intID;

                    var paramDescription = new AdsParameter();
                    paramDescription.Direction = ParameterDirection.Input;
                    paramDescription.DbType = DbType.AnsiString;
                    paramDescription.ParameterName = "Description";
                    paramDescription.Size = 50;
                    paramDescription.Value = strDescription.Trim();

                    var paramAbbreviation = new AdsParameter();
                    paramAbbreviation.Direction = ParameterDirection.Input;
                    paramAbbreviation.DbType = DbType.AnsiString;
                    paramAbbreviation.ParameterName = "Abbreviation";
                    paramAbbreviation.Size = 5;
                    paramAbbreviation.Value = strAbbreviation.Trim();

                    var paramIsState = new AdsParameter();
                    paramIsState.Direction = ParameterDirection.Input;
                    paramIsState.DbType = DbType.Int32;
                    paramIsState.ParameterName = "IsState";
                    paramIsState.Size = 0;
                    paramIsState.Value = intIsState;


                    cmd.Parameters.Add(paramID);
                    cmd.Parameters.Add(paramDescription);
                    cmd.Parameters.Add(paramAbbreviation);
                    cmd.Parameters.Add(paramIsState);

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
                // Subsidiaries comes after MasterPayers, whose ID its MasterPayerID column
                // carries. It also comes before the two tables whose rows hold a SubsidiaryID
                // column, SubsidiaryEDIConfigurations and SubsidiaryRegions.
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

                    var paramID = new AdsParameter();
                    paramID.Direction = ParameterDirection.Input;
                    paramID.DbType = DbType.Int32;
                    paramID.ParameterName = "ID";
                    paramID.Size = 0;
                    paramID.Value = intID;

                    var paramName = new AdsParameter();
                    paramName.Direction = ParameterDirection.Input;
                    paramName.DbType = DbType.AnsiString;
                    paramName.ParameterName = "Name";
                    paramName.Size = 255;
                    paramName.Value = strName.Trim();

                    var paramMasterPayerID = new AdsParameter();
                    paramMasterPayerID.Direction = ParameterDirection.Input;
                    paramMasterPayerID.DbType = DbType.Int32;
                    paramMasterPayerID.ParameterName = "MasterPayerID";
                    paramMasterPayerID.Size = 0;
                    paramMasterPayerID.Value = intMasterPayerID;


                    cmd.Parameters.Add(paramID);
                    cmd.Parameters.Add(paramName);
                    cmd.Parameters.Add(paramMasterPayerID);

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
                // These rows hold SubsidiaryID, EDIReceiverID, EDIServiceID and PayerTypeID
                // columns. The tables those names match are all sent earlier in this method.
                tbl = payerManagementDataSet.Tables["SubsidiaryEDIConfigurations"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    intSubsidiaryID = GetNullableInteger(dr, "SubsidiaryID");
                    // PayerID is the one ID value read and sent as a string. It is trimmed and
                    // declared with length 20, so it must come back non-null.
                    strPayerID = GetNullableString(dr, "PayerID");
                    intEDIReceiverID = GetNullableInteger(dr, "EDIReceiverID");
                    intEDIServiceID = GetNullableInteger(dr, "EDIServiceID");
                    intPayerTypeID = GetNullableInteger(dr, "PayerTypeID");
                    // IsSystem is cast directly instead of going through a GetNullable helper. A
                    // DBNull or non-Boolean value in that cell throws InvalidCastException, which
                    // stops the whole update at this row after all earlier tables have been sent.
                    blnIsSystem = (Boolean)dr["IsSystem"];

                    strSQL = "spUpdateSubsidiaryEDIConfigurations";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var paramID = new AdsParameter();
                    paramID.Direction = ParameterDirection.Input;
                    paramID.DbType = DbType.Int32;
                    paramID.ParameterName = "ID";
                    paramID.Size = 0;
                    paramID.Value = intID;

                    var paramSubsidiaryID = new AdsParameter();
                    paramSubsidiaryID.Direction = ParameterDirection.Input;
                    paramSubsidiaryID.DbType = DbType.Int32;
                    paramSubsidiaryID.ParameterName = "SubsidiaryID";
                    paramSubsidiaryID.Size = 0;
                    paramSubsidiaryID.Value = intSubsidiaryID;

                    var paramPayerID = new AdsParameter();
                    paramPayerID.Direction = ParameterDirection.Input;
                    paramPayerID.DbType = DbType.AnsiString;
                    paramPayerID.ParameterName = "PayerID";
                    paramPayerID.Size = 20;
                    paramPayerID.Value = strPayerID.Trim();

                    var paramEDIReceiverID = new AdsParameter();
                    paramEDIReceiverID.Direction = ParameterDirection.Input;
                    paramEDIReceiverID.DbType = DbType.Int32;
                    paramEDIReceiverID.ParameterName = "EDIReceiverID";
                    paramEDIReceiverID.Size = 0;
                    paramEDIReceiverID.Value = intEDIReceiverID;

                    var paramEDIServiceID = new AdsParameter();
                    paramEDIServiceID.Direction = ParameterDirection.Input;
                    paramEDIServiceID.DbType = DbType.Int32;
                    paramEDIServiceID.ParameterName = "EDIServiceID";
                    paramEDIServiceID.Size = 0;
                    paramEDIServiceID.Value = intEDIServiceID;

                    var paramPayerTypeID = new AdsParameter();
                    paramPayerTypeID.Direction = ParameterDirection.Input;
                    paramPayerTypeID.DbType = DbType.Int32;
                    paramPayerTypeID.ParameterName = "PayerTypeID";
                    paramPayerTypeID.Size = 0;
                    paramPayerTypeID.Value = intPayerTypeID;

                    var paramIsSystem = new AdsParameter();
                    paramIsSystem.Direction = ParameterDirection.Input;
                    // IsSystem is declared as DbType.Byte, while its Value is the Boolean read
                    // above rather than a byte produced in this code.
                    paramIsSystem.DbType = DbType.Byte;
                    paramIsSystem.ParameterName = "IsSystem";
                    paramIsSystem.Size = 0;
                    paramIsSystem.Value = blnIsSystem;

                    cmd.Parameters.Add(paramID);
                    cmd.Parameters.Add(paramSubsidiaryID);
                    cmd.Parameters.Add(paramPayerID);
                    cmd.Parameters.Add(paramEDIReceiverID);
                    cmd.Parameters.Add(paramEDIServiceID);
                    cmd.Parameters.Add(paramPayerTypeID);
                    cmd.Parameters.Add(paramIsSystem);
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
                // SubsidiaryEDIConfigurationFlags comes after both EDIFlags and
                // SubsidiaryEDIConfigurations, whose names its EDIFlagID and
                // SubsidiaryEDIConfigurationID columns carry.
                tbl = payerManagementDataSet.Tables["SubsidiaryEDIConfigurationFlags"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    // All three values in these rows are integers. No string is trimmed in this
                    // loop, so a null string cannot stop it here.
                    intSubsidiaryEDIConfigurationID = GetNullableInteger(dr, "SubsidiaryEDIConfigurationID");
                    intEDIFlagID = GetNullableInteger(dr, "EDIFlagID");

                    strSQL = "spUpdateSubsidiaryEDIConfigurationFlags";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var paramID = new AdsParameter();
                    paramID.Direction = ParameterDirection.Input;
                    paramID.DbType = DbType.Int32;
                    paramID.ParameterName = "ID";
                    paramID.Size = 0;
                    paramID.Value = intID;

                    var paramSubsidiaryEDIConfigurationID = new AdsParameter();
                    paramSubsidiaryEDIConfigurationID.Direction = ParameterDirection.Input;
                    paramSubsidiaryEDIConfigurationID.DbType = DbType.Int32;
                    paramSubsidiaryEDIConfigurationID.ParameterName = "SubsidiaryEDIConfigurationID";
                    paramSubsidiaryEDIConfigurationID.Size = 0;
                    paramSubsidiaryEDIConfigurationID.Value = intSubsidiaryEDIConfigurationID;

                    var paramEDIFlagID = new AdsParameter();
                    paramEDIFlagID.Direction = ParameterDirection.Input;
                    paramEDIFlagID.DbType = DbType.Int32;
                    paramEDIFlagID.ParameterName = "EDIFlagID";
                    paramEDIFlagID.Size = 0;
                    paramEDIFlagID.Value = intEDIFlagID;


                    cmd.Parameters.Add(paramID);
                    cmd.Parameters.Add(paramSubsidiaryEDIConfigurationID);
                    cmd.Parameters.Add(paramEDIFlagID);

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
                // SubsidiaryRegions is the last table sent. Its SubsidiaryID and RegionID columns
                // match Subsidiaries and Regions, both processed earlier.
                tbl = payerManagementDataSet.Tables["SubsidiaryRegions"];
                foreach (var dr0 in tbl.Rows)
                {
                    dr = (DataRow)dr0;
                    intID = GetNullableInteger(dr, "ID");
                    // SubsidiaryID and RegionID are read through the same two-argument
                    // GetNullableInteger as ID and sent as Int32 parameters.
                    intSubsidiaryID = GetNullableInteger(dr, "SubsidiaryID");
                    intRegionID = GetNullableInteger(dr, "RegionID");

                    strSQL = "spUpdateSubsidiaryRegions";

                    cmd = new AdsCommand(strSQL, (AdsConnection)cn);
                    cmd.CommandText = strSQL;
                    cmd.CommandType = CommandType.StoredProcedure;

                    var paramID = new AdsParameter();
                    paramID.Direction = ParameterDirection.Input;
                    paramID.DbType = DbType.Int32;
                    paramID.ParameterName = "ID";
                    paramID.Size = 0;
                    paramID.Value = intID;

                    var paramSubsidiaryID = new AdsParameter();
                    paramSubsidiaryID.Direction = ParameterDirection.Input;
                    paramSubsidiaryID.DbType = DbType.Int32;
                    paramSubsidiaryID.ParameterName = "SubsidiaryID";
                    paramSubsidiaryID.Size = 0;
                    paramSubsidiaryID.Value = intSubsidiaryID;

                    var paramRegionID = new AdsParameter();
                    paramRegionID.Direction = ParameterDirection.Input;
                    paramRegionID.DbType = DbType.Int32;
                    paramRegionID.ParameterName = "RegionID";
                    paramRegionID.Size = 0;
                    paramRegionID.Value = intRegionID;

                    cmd.Parameters.Add(paramID);
                    cmd.Parameters.Add(paramSubsidiaryID);
                    cmd.Parameters.Add(paramRegionID);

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
                    // After a normal run every loop has already closed the connection. This Close
                    // matters mainly when an exception escaped between an Open and its Close, or
                    // when CreateDbConnection failed and cn still held the caller's connection.
                    cn.Close();
                }
            }
        }

    }

}
