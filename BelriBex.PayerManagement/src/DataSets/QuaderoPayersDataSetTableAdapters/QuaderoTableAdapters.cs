/*
 * Reads and writes one Advantage table through a data adapter whose SELECT, INSERT, UPDATE and
 * DELETE statements are generated from a table name and a column list. A subclass only names its
 * table and columns. Fill and Update both go through the Adapter property, which builds the
 * adapter on first use. All four commands hold the same connection object, so a connection string
 * set on that object later still reaches them.
 */
using System.Data;
using System.Linq;
using Advantage.Data.Provider;

namespace BelriBex.PayerManagement.DataSets.QuaderoPayersDataSetTableAdapters
{
    /// <summary>
    /// A table adapter for one table of the payer data set on the Advantage shared database, for
    /// the tables whose generated adapters are missing. Fill loads every row of the table (clearing
    /// the typed table first); Update writes each changed row back by its key, the first column.
    /// The connection starts from the QUADERO_CNXN setting; the data set sets its connection string
    /// before every call.
    /// </summary>
    internal abstract class QuaderoTableAdapter<TTable> where TTable : DataTable
    {
        private readonly string _tableName;
        /// <summary>
        /// The first column is the key used by UPDATE and DELETE. An adapter built with no columns
        /// fails on first use, when Adapter reads _columns[0].
        /// </summary>
        private readonly string[] _columns;
        private AdsConnection _connection;
        private AdsDataAdapter _adapter;

        protected QuaderoTableAdapter(string tableName, params string[] columns)
        {
            _tableName = tableName;
            _columns = columns;
        }

        internal AdsConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    _connection = new AdsConnection(global::BelriBex.PayerManagement.Properties.Settings.Default.QUADERO_CNXN);
                }
                return _connection;
            }
        }

        private AdsDataAdapter Adapter
        {
            get
            {
                if (_adapter == null)
                {
                    string key = _columns[0];
                    // For EDIFlags ("FlagID", "Description") this gives " WHERE [FlagID] =
                    // :Original_FlagID". The update then reads "UPDATE [EDIFlags] SET [FlagID] =
                    // :FlagID, [Description] = :Description WHERE [FlagID] = :Original_FlagID".
                    string keyWhere = " WHERE [" + key + "] = :Original_" + key;
                    _adapter = new AdsDataAdapter();
                    _adapter.SelectCommand = CreateCommand("SELECT " + string.Join(", ", _columns.Select(c => "[" + c + "]")) + " FROM [" + _tableName + "]");
                    _adapter.InsertCommand = CreateCommand("INSERT INTO [" + _tableName + "] (" + string.Join(", ", _columns.Select(c => "[" + c + "]"))
                        + ") VALUES (" + string.Join(", ", _columns.Select(c => ":" + c)) + ")", _columns);
                    _adapter.UpdateCommand = CreateCommand("UPDATE [" + _tableName + "] SET " + string.Join(", ", _columns.Select(c => "[" + c + "] = :" + c))
                        + keyWhere, _columns);
                    // The DELETE statement gets no current-value parameters; its only parameter is
                    // the original key added below.
                    _adapter.DeleteCommand = CreateCommand("DELETE FROM [" + _tableName + "]" + keyWhere);
                    // This binds the row's original key, so a row whose key was edited is still
                    // found by its old value while SET writes the new one.
                    _adapter.UpdateCommand.Parameters.Add(CreateParameter("Original_" + key, key, DataRowVersion.Original));
                    _adapter.DeleteCommand.Parameters.Add(CreateParameter("Original_" + key, key, DataRowVersion.Original));
                }
                return _adapter;
            }
        }

        public int Fill(TTable dataTable)
        {
            // Without the clear, rows from an earlier fill would stay in the table alongside the
            // new ones. The returned count is the number of rows loaded.
            dataTable.Clear();
            return Adapter.Fill(dataTable);
        }

        public int Update(TTable dataTable)
        {
            // The adapter picks INSERT, UPDATE or DELETE for each row by its row state and returns
            // the number of rows it affected.
            return Adapter.Update(dataTable);
        }

        private AdsCommand CreateCommand(string sql, params string[] currentColumns)
        {
            AdsCommand command = new AdsCommand(sql, Connection);
            foreach (string column in currentColumns)
            {
                // Each parameter shares its column's name, matching the ":" placeholders in the
                // SQL, and takes the row's current value.
                command.Parameters.Add(CreateParameter(column, column, DataRowVersion.Current));
            }
            return command;
        }

        private static AdsParameter CreateParameter(string name, string sourceColumn, DataRowVersion version)
        {
            AdsParameter parameter = new AdsParameter();
            parameter.ParameterName = name;
            parameter.SourceColumn = sourceColumn;
            parameter.SourceVersion = version;
            return parameter;
        }
    }

    internal sealed class EDIPayers14TableAdapter : QuaderoTableAdapter<QuaderoPayersDataSet.EDIPayers14DataTable>
    {
        /// <summary>
        /// With its key as the only column, an update here can only change PayerID itself.
        /// </summary>
        public EDIPayers14TableAdapter() : base("EDIPayers14", "PayerID")
        {
        }
    }

    internal sealed class EDIRegionsTableAdapter : QuaderoTableAdapter<QuaderoPayersDataSet.EDIRegionsDataTable>
    {
        public EDIRegionsTableAdapter() : base("EDIRegions", "RegionID", "Description", "Abbreviation", "IsState")
        {
        }
    }

    internal sealed class EDIFlagsTableAdapter : QuaderoTableAdapter<QuaderoPayersDataSet.EDIFlagsDataTable>
    {
        public EDIFlagsTableAdapter() : base("EDIFlags", "FlagID", "Description")
        {
        }
    }

    internal sealed class EDIPayerFlagsTableAdapter : QuaderoTableAdapter<QuaderoPayersDataSet.EDIPayerFlagsDataTable>
    {
        public EDIPayerFlagsTableAdapter() : base("EDIPayerFlags", "PayerFlagID", "PayerDetailID", "FlagID")
        {
        }
    }

    internal sealed class EDIPayerRegionsTableAdapter : QuaderoTableAdapter<QuaderoPayersDataSet.EDIPayerRegionsDataTable>
    {
        public EDIPayerRegionsTableAdapter() : base("EDIPayerRegions", "PayerRegionID", "PayerID", "RegionID")
        {
        }
    }

    internal sealed class EDIPayerVersionTableAdapter : QuaderoTableAdapter<QuaderoPayersDataSet.EDIPayerVersionDataTable>
    {
        /// <summary>
        /// Rows of this table are matched by VersionNumber, so an edited VersionDate is written to
        /// the row with the same number.
        /// </summary>
        public EDIPayerVersionTableAdapter() : base("EDIPayerVersion", "VersionNumber", "VersionDate")
        {
        }
    }
}
