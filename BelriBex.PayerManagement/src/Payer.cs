using System;
using System.Data;
using BelriBex.Common;
using BelriBex.PayerManagement.Initializers;
using BelriBex.Shared.DataAccess;
using Infragistics.Windows.DataPresenter;
using PayerDataTable = BelriBex.PayerManagement.DataSets.PayerManagement.EDIPayersWithDetailsDataTable;

namespace BelriBex.PayerManagement
{
    /// <summary>
    /// A payer, known by its payer id, and the payer lists of the payer lookup on the shared
    /// database, read and written through its stored procedures spSelectEDIPayerWDetails,
    /// spUpdateEDIPayer and spDeleteEDIPayer. The service is passed as its eServiceType number;
    /// errors are thrown to the caller.
    /// </summary>
    public class Payer
    {
        private string _payerId = string.Empty;

        public Payer()
        {
        }

        internal Payer(string payerId)
        {
            _payerId = payerId;
        }

        public string PayerId
        {
            get { return _payerId; }
        }

        /// <summary>
        /// The payers of the service with their details: those of receiver 3 (RelayHealth) when
        /// isRelayHealth is true, of receiver 0 (Capario) when it is false, of every receiver when
        /// it is null.
        /// </summary>
        public PayerDataTable GetPayersWithDetails(eServiceType serviceType, bool? isRelayHealth)
        {
            DataReaderCommand select = new DataReaderCommand(CreateProcedure("spSelectEDIPayerWDetails"));
            select.CommandType = CommandType.StoredProcedure;
            select.AddParameters(
                select.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIServiceID", (int)serviceType),
                select.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIReceiverID", isRelayHealth.HasValue ? (object)(isRelayHealth.Value ? 3 : 0) : DBNull.Value));
            select.Execute(CommandBehavior.CloseConnection);
            PayerDataTable payers = new DataSets.PayerManagement().EDIPayersWithDetails;
            using (IDataReader reader = select.DataReader)
            {
                payers.Load(reader);
            }
            return payers;
        }

        /// <summary>
        /// Saves the payer of a grid record of the payer list for the service and receiver: Id -1
        /// adds it as a user payer, any other Id changes that payer.
        /// </summary>
        public void UpdatePayer(DataRecord record, eServiceType serviceType, int receiverID)
        {
            NonQueryCommand update = new NonQueryCommand(CreateProcedure("spUpdateEDIPayer"));
            update.CommandType = CommandType.StoredProcedure;
            update.AddParameters(
                update.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", CellValue(record, "Id")),
                update.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "PayerID", CellValue(record, "PayerId"), 20),
                update.CreateParameter(ParameterDirection.Input, BelriBexDbType.VarChar, "Description", CellValue(record, "Description"), 100),
                update.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "PayerTypeID", CellValue(record, "PayerTypeId")),
                update.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "SubsidiaryID", CellValue(record, "SubsidiaryId")),
                update.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIServiceID", (int)serviceType),
                update.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "EDIReceiverID", receiverID));
            update.Execute(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Deletes the payer of a grid record of the payer list.
        /// </summary>
        public void DeletePayer(DataRecord record)
        {
            NonQueryCommand delete = new NonQueryCommand(CreateProcedure("spDeleteEDIPayer"));
            delete.CommandType = CommandType.StoredProcedure;
            delete.AddParameters(delete.CreateParameter(ParameterDirection.Input, BelriBexDbType.Integer, "ID", CellValue(record, "Id")));
            delete.Execute(CommandBehavior.CloseConnection);
        }

        private static IDbCommand CreateProcedure(string name)
        {
            DataAccessInitializer initializer = new PayerManagementInitializerFactory().CreateDataAccessInitializer();
            return DataAccessTasks.CreateDbCommand(name, initializer.SharedDBConnectionString, initializer.DatabaseProvider);
        }

        private static object CellValue(DataRecord record, string field)
        {
            return record.Cells[field].Value ?? DBNull.Value;
        }
    }
}
