using System;
using System.Collections.Generic;
using BelriBex.Common;
using BelriBex.Shared.DataAccess;
using System.Data;
using BelriBex.Shared.Configuration;

namespace BelriBex.Shared.EdiProcessor.Edi270
{
    /// <summary>
    /// Class that handles all data access methods required for Edi270 Message Creation and Response Processing.
    /// </summary>
    public class Edi270DataAccess : BelriBexDataAccess
    {
        #region - Constructors -

        /// <summary>
        /// The parameterless constructor leaves connection setup to the base class defaults.
        /// </summary>
        public Edi270DataAccess()
            : base()
        { }

        /// <summary>
        /// The initializer is passed to the base class, which uses it to supply the connection
        /// strings and provider.
        /// </summary>
        public Edi270DataAccess(DataAccessInitializer dbInitializer)
            : base(dbInitializer)
        { }

        #endregion


        #region - BelriBex Database methods -

        /// <summary>
        /// Returns the payer message template filed mappings 
        /// </summary>
        ///<param name="payerID">System Name of the Payer</param>
        /// <param name="messageType">Edi transaction type of the message being created / processed</param>
        public NullableDataReader SelectEdiPayerMessageTemplateFieldMappings(string payerID, string messageType)
        {
            // Each method selects its database before building the command, because
            // _connectionString and _databaseProvider reflect the most recent SetDatabaseToUse
            // call.
            SetDatabaseToUse(BelriBexDatabaseType.BelriBex);

            string _commandText = "spSelectPayerEdiMessageTemplateFieldMappings";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                 _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PayerID", payerID),
                 _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "MessageType", messageType)
            );
            _command.Execute();
            // The open data reader is returned to the caller, who must read and close it.
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Returns the payer message template for the specified message type and template type of the payer.
        /// </summary>
        ///<param name="payerID">System Name of the Payer</param>
        ///<param name="messageType">Edi transaction type of the payer message template (eg: "270").</param>
        /// <param name="templateType">Edi service type of the payer message template (eg: "Request", "Response").</param>
        public NullableDataReader SelectEdiPayerMessageTemplate(string payerID, string messageType, string templateType)
        {
            SetDatabaseToUse(BelriBexDatabaseType.BelriBex);

            string _commandText = "spSelectPayerEdiMessageTemplate";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PayerID", payerID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "MessageType", messageType),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "TemplateType", templateType)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Returns the belribex tree configuration for valid issuer and submitter ids
        /// </summary>
        public NullableDataReader SelectBelriBexConfiguration()
        {
            SetDatabaseToUse(BelriBexDatabaseType.BelriBex);

            // The result is read from the BelriBex database with no filter, so the stored
            // procedure's "_All" variant returns every configuration row.
            string _commandText = "spSelectBelriBexConfiguration_All";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Returns the next available Interchange Control Number for the Edi Processor 270 component.
        /// </summary>
        public NullableDataReader SelectNextInterchangeControlNumber()
        {
            SetDatabaseToUse(BelriBexDatabaseType.BelriBex);

            // Each call asks the stored procedure for the next interchange control number. Any
            // numbering or reservation of numbers is done in the database.
            string _commandText = "spSelectBelriBexConfiguration_GetNextInterchangeCtlNumber";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Retrieves information about the receiver to be included in the 270 transaction
        /// </summary>
        /// <returns></returns>
        public NullableDataReader SelectEdiReceiver(int receiverID)
        {
            // The receiver is looked up by its integer ID in the BelriBex database.
            SetDatabaseToUse(BelriBexDatabaseType.BelriBex);

            string _commandText = "spSelectEDIReceiver";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ReceiverID", receiverID)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        #endregion


        #region - OFC Database methods -

        /// <summary>
        /// Returns the practice settings fro the practice represented by the current belribex context.
        /// The settings returned will be for the currently logged in user of the practice.
        /// </summary>
        public NullableDataReader SelectPracticeSettings()
        {
            // This takes no parameters, so the stored procedure picks the practice and user from
            // the connection context.
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectPracticeSettings_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.Execute();
            return new NullableDataReader(_command.DataReader);
        }

        /// <summary>
        /// Returns the patient information in the format required for 270 transactions
        /// </summary>
        public NullableDataReader SelectPatient(string patientID)
        {
            // The patient ID is passed as a varchar, not an integer, so IDs keep their stored text
            // form.
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectPatient_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PatientID", patientID)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Retrieves a set of insurer types for the Patient to be Included in the 270 transaction
        /// </summary>
        public NullableDataReader SelectPatientInsurers(string patientID, int caseID)
        {
            // The insurers are narrowed to the given case as well as to the patient.
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectPatientInsurers_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PatientID", patientID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "CaseID", caseID)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Gets the transaction object to be updated.
        /// </summary>
        /// <param name="transactionID"></param>
        /// <returns></returns>
        public NullableDataReader SelectTransaction(int transactionID)
        {
            // The transaction is read back from the OFC database, where the add and update methods
            // write it.
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectPatientTransaction_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "TransactionID", transactionID)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Method to add update a Edi Transactions
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public int UpdateEdiTransaction(EdiTransaction transaction, string userName)
        {
            // Updates go to the OFC database, the same place AddEdi270And271Transaction writes to.
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string commandText = "spUpdateEdiTransaction_ForEDI";
            DataReaderCommand command = new DataReaderCommand(commandText, _connectionString, _databaseProvider);
            command.CommandType = CommandType.StoredProcedure;
            // Every field of the transaction is sent, including the XML request, response and
            // detail documents. The parameter names must match the stored procedure's parameters.
            command.AddParameters(
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "TransactionID", transaction.TransactionID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "TransactionType", transaction.TransactionType),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "BatchID", transaction.BatchID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PatientID", transaction.PatientID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PayerID", transaction.PayerID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "ProviderCode", transaction.ProviderCode),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "AppointmentID", transaction.AppointmentID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "CaseID", transaction.CaseID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Xml, "Request", transaction.Request),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Xml, "Response", transaction.Response),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "VerificationStatus", transaction.VerificationStatus),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Xml, "VerificationDetails", transaction.VerificationDetails),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "TransactionStatus", transaction.TransactionStatus),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Xml, "TransactionDetails", transaction.TransactionDetails),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "UserName", userName),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.SmallDateTime, "TransactionDate", transaction.TransactionDate)
                );
            command.Execute();
            NullableDataReader reader = new NullableDataReader(command.DataReader);
            int transactionID = 0;
            // The value is taken from the first row only, and any further rows are ignored. When
            // the procedure returns no row the method returns 0.
            if (reader.Read())
            {
                // The value is read from the column the stored procedure names "BatchID", so the
                // procedure's result set must keep that column name.
                transactionID = reader.GetInt32("BatchID");
            }
            reader.Close();
            return transactionID;
        }

        #endregion


        #region - OFC - BelriBex Cross Database Calls -

        /// <summary>
        /// Selects the next appontment for the patient on the case
        /// </summary>
        public NullableDataReader SelectAppointment(int apptID)
        {
            // This looks up one appointment by its ID and uses the OFC database.
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectPatientAppointment_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "AppointmentID", apptID)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Selects Provider NPI and Tax ID with payerEnrollment info
        /// </summary>
        public NullableDataReader SelectCaseProviderWithPayerEnrollment(string patientID, int caseID, int receiverID, string serviceType)
        {
            // The provider lookup is scoped by case, receiver and service type, so the same
            // patient can resolve to different providers.
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectCaseProviderWithPayerEnrollment_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PatientID", patientID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "CaseID", caseID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ReceiverID", receiverID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "ServiceType", serviceType)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Selects Provider NPI and Tax ID with payerEnrollment info.
        /// </summary>
        [Obsolete("Replaced with SelectCaseProviderWithPayerEnrollment", true)]
        public NullableDataReader SelectPatientProviderWithPayerEnrollment(string patientID, int caseID, int receiverID, string serviceType)
        {
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectPatientProviderWithPayerEnrollment_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PatientID", patientID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "CaseID", caseID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ReceiverID", receiverID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "ServiceType", serviceType)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Selects the patient level provider name(s) for the EDI 270 call
        /// </summary>
        public NullableDataReader SelectPatientProvider(string patientID)
        {
            // This takes only the patient ID, so the result is patient-level and not tied to a
            // case.
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectPatientProvider_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PatientID", patientID)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Selects all Patient Payers for a Patient to an EDI 270 transaction. This 
        /// call also checks if a secondary payer enrollment is in place for the 
        /// primary payer.
        /// </summary>
        public NullableDataReader SelectPatientPayers(string patientID, int caseID)
        {
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectPatientPayers_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PatientID", patientID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "CaseID", caseID)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Returns the payers National Provider Identifier defined with the payer
        /// </summary>
        public string SelectPayerGroupNPI(string payerID)
        {
            string _commandText = string.Empty;
            NullableDataReader _reader = null;
            // This stays empty when no row comes back, so callers get an empty string, never null,
            // when nothing is found.
            string GroupNPI = string.Empty;

            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            // The stored procedure depends on the database provider. Dalrovex reads a custom field
            // and Oracle reads the practice ID number. The column read further down must match the
            // procedure chosen here.
            if (_databaseProvider == DatabaseProvider.Dalrovex)
            {
                _commandText = "spGetInsuranceEligibilityCustomField";
            }
            else if (_databaseProvider == DatabaseProvider.Oracle)
            {
                _commandText = "spSelectPayerPracticeIDNumber_ForEDI";
            }
            else
            {
                // Other providers keep no group NPI with the payer.
                return GroupNPI;
            }

            try
            {
                DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
                _command.CommandType = CommandType.StoredProcedure;
                _command.AddParameters(
                    _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PayerCode", payerID)
                );
                _command.Execute();

                _reader = new NullableDataReader(_command.DataReader);

                if (_reader != null && _reader.Read())
                {
                    if (_databaseProvider == DatabaseProvider.Dalrovex)
                    {
                        // The column name contains a space and must match the Dalrovex procedure's
                        // result set exactly.
                        GroupNPI = _reader.GetNullableString("Custom Field");
                    }
                    else if (_databaseProvider == DatabaseProvider.Oracle)
                    {
                        GroupNPI = _reader.GetNullableString("PracticeID_Number");
                        // On Oracle, the value counts as a group NPI only when it starts with
                        // "GRP:", in any letter case. Any other value, or an empty one, gives an
                        // empty result.
                        if (string.IsNullOrEmpty(GroupNPI) == false && GroupNPI.ToUpper().StartsWith("GRP:"))
                        {
                            // This strips the four-character "GRP:" prefix. For example,
                            // "grp:1234567890" becomes "1234567890". Because StartsWith checked
                            // the upper-cased copy, Remove can drop the first four characters of
                            // the original whatever their case.
                            GroupNPI = GroupNPI.Remove(0, 4);
                        }
                        else
                        {
                            // A value without the prefix is not a group NPI, so it is cleared
                            // rather than returned as is.
                            GroupNPI = string.Empty;
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // The reader is closed here so the connection behind it is released whether the
                // read succeeded or threw. The exception itself is rethrown unchanged.
                if ((_reader != null) && (_reader.IsClosed == false))
                {
                    _reader.Close();
                }
                _reader = null;
            }

            return GroupNPI;
        }

        /// <summary>
        /// Returns a updated payer profile for the specified payer and receiver id
        /// </summary>
        public NullableDataReader SelectEdiPayer(string payerID, int receiverID, string serviceType)
        {
            // Payer profiles are read from the BelriBex database, even though this method sits
            // with the cross-database calls.
            SetDatabaseToUse(BelriBexDatabaseType.BelriBex);

            string _commandText = "spSelectEDIPayer";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PayerID", payerID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ReceiverID", receiverID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "ServiceType", serviceType)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        /// <summary>
        /// Returns a updated payer profile for the specified payer and receiver id.
        /// </summary>
        public NullableDataReader SelectEdiPayerFlagsForEligibility(string payerID, int receiverID, string serviceType)
        {
            // This is read from the BelriBex database using the same parameters as
            // SelectEdiPayer, but through the procedure that returns eligibility flags.
            SetDatabaseToUse(BelriBexDatabaseType.BelriBex);

            string _commandText = "spSelectEDIPayerFlagsForEligibility";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.AddParameters(
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PayerID", payerID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "ReceiverID", receiverID),
                _command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "ServiceType", serviceType)
            );
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }


        /// <summary>
        /// Method to add update a Edi Transactions
        /// </summary>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public int AddEdi270And271Transaction(EdiTransaction transaction, string userName)
        {
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string commandText = "spAddEdiTransaction_ForEDI";
            DataReaderCommand command = new DataReaderCommand(commandText, _connectionString, _databaseProvider);
            command.CommandType = CommandType.StoredProcedure;
            // Unlike the update, this sends no TransactionID or TransactionDate, so those values
            // come from the stored procedure.
            command.AddParameters(
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "TransactionType", transaction.TransactionType),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "BatchID", transaction.BatchID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PatientID", transaction.PatientID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "PayerID", transaction.PayerID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "ProviderCode", transaction.ProviderCode),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "AppointmentID", transaction.AppointmentID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "CaseID", transaction.CaseID),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Xml, "Request", transaction.Request),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Xml, "Response", transaction.Response),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "VerificationStatus", transaction.VerificationStatus),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Xml, "VerificationDetails", transaction.VerificationDetails),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "TransactionStatus", transaction.TransactionStatus),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Xml, "TransactionDetails", transaction.TransactionDetails),
                command.CreateParameter(ParameterDirection.Input, BelriBexDbType.Varchar, "UserName", userName)
                );
            command.Execute();
            NullableDataReader reader = new NullableDataReader(command.DataReader);
            int transactionID = 0;
            // The value is taken from the first row only. When the procedure returns no row the
            // method returns 0.
            if (reader.Read())
            {
                // The value is read from the column the stored procedure names "BatchID", so the
                // procedure's result set must keep that column name.
                transactionID = reader.GetInt32("BatchID");
            }
            reader.Close();
            return transactionID;
        }


        /// <summary>
        /// Selects the practice information for 270
        /// </summary>
        public NullableDataReader SelectPractice()
        {
            // This takes no parameters, so the stored procedure works out which practice to
            // return.
            SetDatabaseToUse(BelriBexDatabaseType.OFC);

            string _commandText = "spSelectPractice_ForEDI";
            DataReaderCommand _command = new DataReaderCommand(_commandText, _connectionString, _databaseProvider);
            _command.CommandType = CommandType.StoredProcedure;
            _command.Execute();
            return new NullableDataReader(_command.DataReader);

        }

        #endregion


    }
}
