namespace HL7.DataLayer.SqlServerDL 
{
    public partial class CSqlServer 
    {
        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSqlServer));
            this.sqlPracticeConnection = new System.Data.SqlClient.SqlConnection();
            this.sqlSharedConnection = new System.Data.SqlClient.SqlConnection();
            this.daMessageDataByID = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteMessageDataByID = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertMessageDataByID = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectMessageDataByID = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateMessageDataByID = new System.Data.SqlClient.SqlCommand();
            this.daMessages = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteMessage = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertMessages = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectMessagesByStatusIgnoreDirection = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateMessages = new System.Data.SqlClient.SqlCommand();
            this.daTrigger = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteTrigger = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertTrigger = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectTrigger = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateTrigger = new System.Data.SqlClient.SqlCommand();
            this.daTriggerByID = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteTriggerByID = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertTriggerByID = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectTriggerByID = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateTriggerByID = new System.Data.SqlClient.SqlCommand();
            this.daMessageData = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteMessageData = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertMessageData = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectMessageData = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateMessageData = new System.Data.SqlClient.SqlCommand();
            this.daMessagesByID = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteMessagesByID = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertMessagesByID = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectMessagesByID = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateMessagesByID = new System.Data.SqlClient.SqlCommand();
            this.daMessagesByTriggerID = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteMessagesByTriggerID = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectMessagesByTriggerID = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectTriggerByIntID = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertTriggerByIntID = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateTriggerByIntID = new System.Data.SqlClient.SqlCommand();
            this.sqlDeleteTriggerByIntID = new System.Data.SqlClient.SqlCommand();
            this.daTriggerByIntID = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectMessageByTriggerIntID = new System.Data.SqlClient.SqlCommand();
            this.daMessageByTriggerIntID = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectMessageDataByTriggerIntID = new System.Data.SqlClient.SqlCommand();
            this.daMessageDataByTriggerIntID = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectMessageDataByTriggerID = new System.Data.SqlClient.SqlCommand();
            this.daMessageDataByTriggerID = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectTriggerNOTByID = new System.Data.SqlClient.SqlCommand();
            this.daTriggerNOTByID = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand = new System.Data.SqlClient.SqlCommand();
            this.daTriggerByIdPre2009 = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteTriggerByIdPre2009 = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertTriggerByIdPre2009 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectTriggerByIdPre2009 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateTriggerByIdPre2009 = new System.Data.SqlClient.SqlCommand();
            this.daTriggerPre2009 = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteTriggerPre2009 = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertTriggerPre2009 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectTriggerPre2009 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateTriggerPre2009 = new System.Data.SqlClient.SqlCommand();
            // 
            // sqlPracticeConnection
            // 
            this.sqlPracticeConnection.ConnectionString = "Data Source=dbhost.example\\WELNENIX_SQL;Initial Catalog=\"Welnenix Tutorial\";Persist Se" +
                "curity Info=True;User ID=<user>;Password=<password>";
            this.sqlPracticeConnection.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlSharedConnection
            // 
            this.sqlSharedConnection.ConnectionString = "workstation id=dbhost.example;packet size=4096;user id=<user>;password=<password>;data sour" +
                "ce=\"dbhost.example\\WELNENIX_SQL\";persist security info=True;initial catalog=Shared" +
                "Data 2009";
            this.sqlSharedConnection.FireInfoMessageEventOnUserErrors = false;
            // 
            // daMessageDataByID
            // 
            this.daMessageDataByID.DeleteCommand = this.sqlDeleteMessageDataByID;
            this.daMessageDataByID.InsertCommand = this.sqlInsertMessageDataByID;
            this.daMessageDataByID.SelectCommand = this.sqlSelectMessageDataByID;
            this.daMessageDataByID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7MessageData", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("Message", "Message")})});
            this.daMessageDataByID.UpdateCommand = this.sqlUpdateMessageDataByID;
            // 
            // sqlDeleteMessageDataByID
            // 
            this.sqlDeleteMessageDataByID.CommandText = "DELETE FROM HL7MessageData WHERE (ID = @OriginalID)";
            this.sqlDeleteMessageDataByID.Connection = this.sqlPracticeConnection;
            this.sqlDeleteMessageDataByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.Char, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertMessageDataByID
            // 
            this.sqlInsertMessageDataByID.CommandText = "INSERT INTO HL7MessageData(ID, Message) VALUES (@ID, @Message); SELECT ID, Messag" +
                "e FROM HL7MessageData WHERE (ID = @ID)";
            this.sqlInsertMessageDataByID.Connection = this.sqlPracticeConnection;
            this.sqlInsertMessageDataByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@Message", System.Data.SqlDbType.VarChar, 2500, "Message")});
            // 
            // sqlSelectMessageDataByID
            // 
            this.sqlSelectMessageDataByID.CommandText = "SELECT     ID, Message\r\nFROM         HL7MessageData\r\nWHERE     (ID = @ID)";
            this.sqlSelectMessageDataByID.Connection = this.sqlPracticeConnection;
            this.sqlSelectMessageDataByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Char, 32, "ID")});
            // 
            // sqlUpdateMessageDataByID
            // 
            this.sqlUpdateMessageDataByID.CommandText = "UPDATE    HL7MessageData\r\nSET              ID = @ID, Message = @Message\r\nWHERE " +
                "    (ID = @OriginalID);  SELECT ID, Message FROM HL7MessageData WHERE (I" +
                "D = @ID)";
            this.sqlUpdateMessageDataByID.Connection = this.sqlPracticeConnection;
            this.sqlUpdateMessageDataByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Char, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@Message", System.Data.SqlDbType.VarChar, 2500, "Message"),
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.Char, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // daMessages
            // 
            this.daMessages.DeleteCommand = this.sqlDeleteMessage;
            this.daMessages.InsertCommand = this.sqlInsertMessages;
            this.daMessages.SelectCommand = this.sqlSelectMessagesByStatusIgnoreDirection;
            this.daMessages.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7Messages", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("TriggerID", "TriggerID"),
                        new System.Data.Common.DataColumnMapping("MessageDataID", "MessageDataID"),
                        new System.Data.Common.DataColumnMapping("Connection", "Connection"),
                        new System.Data.Common.DataColumnMapping("AptRepeatDate", "AptRepeatDate"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("xferDate", "xferDate"),
                        new System.Data.Common.DataColumnMapping("xferCount", "xferCount"),
                        new System.Data.Common.DataColumnMapping("Direction", "Direction"),
                        new System.Data.Common.DataColumnMapping("Ignore", "Ignore"),
                        new System.Data.Common.DataColumnMapping("Status", "Status")})});
            this.daMessages.UpdateCommand = this.sqlUpdateMessages;
            // 
            // sqlDeleteMessage
            // 
            this.sqlDeleteMessage.CommandText = "DELETE FROM HL7Messages\r\nWHERE     (ID = @ID);  ";
            this.sqlDeleteMessage.Connection = this.sqlPracticeConnection;
            this.sqlDeleteMessage.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertMessages
            // 
            this.sqlInsertMessages.CommandText = resources.GetString("sqlInsertMessages.CommandText");
            this.sqlInsertMessages.Connection = this.sqlPracticeConnection;
            this.sqlInsertMessages.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.VarChar, 32, "TriggerID"),
            new System.Data.SqlClient.SqlParameter("@MessageDataID", System.Data.SqlDbType.VarChar, 32, "MessageDataID"),
            new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection"),
            new System.Data.SqlClient.SqlParameter("@AptRepeatDate", System.Data.SqlDbType.DateTime, 8, "AptRepeatDate"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@xferDate", System.Data.SqlDbType.DateTime, 8, "xferDate"),
            new System.Data.SqlClient.SqlParameter("@xferCount", System.Data.SqlDbType.Int, 4, "xferCount"),
            new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"),
            new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status")});
            // 
            // sqlSelectMessagesByStatusIgnoreDirection
            // 
            this.sqlSelectMessagesByStatusIgnoreDirection.CommandText = resources.GetString("sqlSelectMessagesByStatusIgnoreDirection.CommandText");
            this.sqlSelectMessagesByStatusIgnoreDirection.Connection = this.sqlPracticeConnection;
            this.sqlSelectMessagesByStatusIgnoreDirection.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"),
            new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"),
            new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.Int, 4, "CreatedBy"),
            new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection")});
            // 
            // sqlUpdateMessages
            // 
            this.sqlUpdateMessages.CommandText = resources.GetString("sqlUpdateMessages.CommandText");
            this.sqlUpdateMessages.Connection = this.sqlPracticeConnection;
            this.sqlUpdateMessages.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.VarChar, 32, "TriggerID"),
            new System.Data.SqlClient.SqlParameter("@MessageDataID", System.Data.SqlDbType.Char, 32, "MessageDataID"),
            new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection"),
            new System.Data.SqlClient.SqlParameter("@AptRepeatDate", System.Data.SqlDbType.DateTime, 8, "AptRepeatDate"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@xferDate", System.Data.SqlDbType.DateTime, 8, "xferDate"),
            new System.Data.SqlClient.SqlParameter("@xferCount", System.Data.SqlDbType.Int, 4, "xferCount"),
            new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"),
            new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // daTrigger
            // 
            this.daTrigger.DeleteCommand = this.sqlDeleteTrigger;
            this.daTrigger.InsertCommand = this.sqlInsertTrigger;
            this.daTrigger.SelectCommand = this.sqlSelectTrigger;
            this.daTrigger.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7Trigger", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("HL7MsgType", "HL7MsgType"),
                        new System.Data.Common.DataColumnMapping("EventType", "EventType"),
                        new System.Data.Common.DataColumnMapping("CreateDt", "CreateDt"),
                        new System.Data.Common.DataColumnMapping("CharID", "CharID"),
                        new System.Data.Common.DataColumnMapping("IntID", "IntID"),
                        new System.Data.Common.DataColumnMapping("CaseID", "CaseID"),
                        new System.Data.Common.DataColumnMapping("TableType", "TableType"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("Status", "Status"),
                        new System.Data.Common.DataColumnMapping("LastProcessedDt", "LastProcessedDt"),
                        new System.Data.Common.DataColumnMapping("Merge Sequence", "Merge Sequence"),
                        new System.Data.Common.DataColumnMapping("Merge Reference", "Merge Reference"),
                        new System.Data.Common.DataColumnMapping("CreatedBy", "CreatedBy")})});
            this.daTrigger.UpdateCommand = this.sqlUpdateTrigger;
            // 
            // sqlDeleteTrigger
            // 
            this.sqlDeleteTrigger.CommandText = "DELETE FROM HL7Trigger\r\nWHERE     (ID = @ID)";
            this.sqlDeleteTrigger.Connection = this.sqlPracticeConnection;
            this.sqlDeleteTrigger.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Char, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertTrigger
            // 
            this.sqlInsertTrigger.CommandText = resources.GetString("sqlInsertTrigger.CommandText");
            this.sqlInsertTrigger.Connection = this.sqlPracticeConnection;
            this.sqlInsertTrigger.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID")});
            // 
            // sqlSelectTrigger
            // 
            this.sqlSelectTrigger.CommandText = resources.GetString("sqlSelectTrigger.CommandText");
            this.sqlSelectTrigger.Connection = this.sqlPracticeConnection;
            this.sqlSelectTrigger.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@CurrentTriggerProcessDate", System.Data.SqlDbType.DateTime, 8, "CreateDt")});
            // 
            // sqlUpdateTrigger
            // 
            this.sqlUpdateTrigger.CommandText = resources.GetString("sqlUpdateTrigger.CommandText");
            this.sqlUpdateTrigger.Connection = this.sqlPracticeConnection;
            this.sqlUpdateTrigger.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"),
            new System.Data.SqlClient.SqlParameter("@MergeSequence", System.Data.SqlDbType.Int, 4, "Merge Sequence"),
            new System.Data.SqlClient.SqlParameter("@MergeReference", System.Data.SqlDbType.VarChar, 48, "Merge Reference"),
            new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.Int, 4, "CreatedBy"),
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // daTriggerByID
            // 
            this.daTriggerByID.DeleteCommand = this.sqlDeleteTriggerByID;
            this.daTriggerByID.InsertCommand = this.sqlInsertTriggerByID;
            this.daTriggerByID.SelectCommand = this.sqlSelectTriggerByID;
            this.daTriggerByID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7Trigger", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("HL7MsgType", "HL7MsgType"),
                        new System.Data.Common.DataColumnMapping("EventType", "EventType"),
                        new System.Data.Common.DataColumnMapping("CreateDt", "CreateDt"),
                        new System.Data.Common.DataColumnMapping("CharID", "CharID"),
                        new System.Data.Common.DataColumnMapping("IntID", "IntID"),
                        new System.Data.Common.DataColumnMapping("CaseID", "CaseID"),
                        new System.Data.Common.DataColumnMapping("TableType", "TableType"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("Status", "Status"),
                        new System.Data.Common.DataColumnMapping("LastProcessedDt", "LastProcessedDt"),
                        new System.Data.Common.DataColumnMapping("MergeSequence", "MergeSequence"),
                        new System.Data.Common.DataColumnMapping("MergeReference", "MergeReference"),
                        new System.Data.Common.DataColumnMapping("CreatedBy", "CreatedBy")})});
            this.daTriggerByID.UpdateCommand = this.sqlUpdateTriggerByID;
            // 
            // sqlDeleteTriggerByID
            // 
            this.sqlDeleteTriggerByID.CommandText = "DELETE FROM HL7Trigger WHERE (ID = @OriginalID)";
            this.sqlDeleteTriggerByID.Connection = this.sqlPracticeConnection;
            this.sqlDeleteTriggerByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertTriggerByID
            // 
            this.sqlInsertTriggerByID.CommandText = resources.GetString("sqlInsertTriggerByID.CommandText");
            this.sqlInsertTriggerByID.Connection = this.sqlPracticeConnection;
            this.sqlInsertTriggerByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"),
            new System.Data.SqlClient.SqlParameter("@MergeSequence", System.Data.SqlDbType.Int, 4, "Merge Sequence"),
            new System.Data.SqlClient.SqlParameter("@MergeReference", System.Data.SqlDbType.VarChar, 48, "Merge Reference"),
            new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.Int, 4, "CreatedBy")});
            // 
            // sqlSelectTriggerByID
            // 
            this.sqlSelectTriggerByID.CommandText = resources.GetString("sqlSelectTriggerByID.CommandText");
            this.sqlSelectTriggerByID.Connection = this.sqlPracticeConnection;
            this.sqlSelectTriggerByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID")});
            // 
            // sqlUpdateTriggerByID
            // 
            this.sqlUpdateTriggerByID.CommandText = resources.GetString("sqlUpdateTriggerByID.CommandText");
            this.sqlUpdateTriggerByID.Connection = this.sqlPracticeConnection;
            this.sqlUpdateTriggerByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"),
            new System.Data.SqlClient.SqlParameter("@MergeSequence", System.Data.SqlDbType.Int, 4, "Merge Sequence"),
            new System.Data.SqlClient.SqlParameter("@MergeReference", System.Data.SqlDbType.VarChar, 48, "Merge Reference"),
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.Int, 0, "CreatedBy")});
            // 
            // daMessageData
            // 
            this.daMessageData.DeleteCommand = this.sqlDeleteMessageData;
            this.daMessageData.InsertCommand = this.sqlInsertMessageData;
            this.daMessageData.SelectCommand = this.sqlSelectMessageData;
            this.daMessageData.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7MessageData", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("Message", "Message")})});
            this.daMessageData.UpdateCommand = this.sqlUpdateMessageData;
            // 
            // sqlDeleteMessageData
            // 
            this.sqlDeleteMessageData.CommandText = "DELETE FROM HL7MessageData\r\nWHERE     (ID = @ID)";
            this.sqlDeleteMessageData.Connection = this.sqlPracticeConnection;
            this.sqlDeleteMessageData.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Char, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertMessageData
            // 
            this.sqlInsertMessageData.CommandText = "INSERT INTO HL7MessageData(ID, Message) VALUES (@ID, @Message)";
            this.sqlInsertMessageData.Connection = this.sqlPracticeConnection;
            this.sqlInsertMessageData.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@Message", System.Data.SqlDbType.VarChar, 2500, "Message")});
            // 
            // sqlSelectMessageData
            // 
            this.sqlSelectMessageData.CommandText = resources.GetString("sqlSelectMessageData.CommandText");
            this.sqlSelectMessageData.CommandTimeout = 90;
            this.sqlSelectMessageData.Connection = this.sqlPracticeConnection;
            this.sqlSelectMessageData.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"),
            new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"),
            new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection")});
            // 
            // sqlUpdateMessageData
            // 
            this.sqlUpdateMessageData.CommandText = "UPDATE    HL7MessageData\r\nSET              ID = @ID, Message = @Message\r\nWHERE " +
                "    (ID = @OriginalID)";
            this.sqlUpdateMessageData.Connection = this.sqlPracticeConnection;
            this.sqlUpdateMessageData.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Char, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@Message", System.Data.SqlDbType.VarChar, 2500, "Message"),
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.Char, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // daMessagesByID
            // 
            this.daMessagesByID.DeleteCommand = this.sqlDeleteMessagesByID;
            this.daMessagesByID.InsertCommand = this.sqlInsertMessagesByID;
            this.daMessagesByID.SelectCommand = this.sqlSelectMessagesByID;
            this.daMessagesByID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7Messages", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("TriggerID", "TriggerID"),
                        new System.Data.Common.DataColumnMapping("MessageDataID", "MessageDataID"),
                        new System.Data.Common.DataColumnMapping("Connection", "Connection"),
                        new System.Data.Common.DataColumnMapping("AptRepeatDate", "AptRepeatDate"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("xferDate", "xferDate"),
                        new System.Data.Common.DataColumnMapping("xferCount", "xferCount"),
                        new System.Data.Common.DataColumnMapping("Direction", "Direction"),
                        new System.Data.Common.DataColumnMapping("Ignore", "Ignore"),
                        new System.Data.Common.DataColumnMapping("Status", "Status")})});
            this.daMessagesByID.UpdateCommand = this.sqlUpdateMessagesByID;
            // 
            // sqlDeleteMessagesByID
            // 
            this.sqlDeleteMessagesByID.CommandText = "DELETE FROM HL7Messages WHERE (ID = @OriginalID)";
            this.sqlDeleteMessagesByID.Connection = this.sqlPracticeConnection;
            this.sqlDeleteMessagesByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertMessagesByID
            // 
            this.sqlInsertMessagesByID.CommandText = resources.GetString("sqlInsertMessagesByID.CommandText");
            this.sqlInsertMessagesByID.Connection = this.sqlPracticeConnection;
            this.sqlInsertMessagesByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.VarChar, 32, "TriggerID"),
            new System.Data.SqlClient.SqlParameter("@MessageDataID", System.Data.SqlDbType.VarChar, 32, "MessageDataID"),
            new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection"),
            new System.Data.SqlClient.SqlParameter("@AptRepeatDate", System.Data.SqlDbType.DateTime, 8, "AptRepeatDate"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@xferDate", System.Data.SqlDbType.DateTime, 8, "xferDate"),
            new System.Data.SqlClient.SqlParameter("@xferCount", System.Data.SqlDbType.Int, 4, "xferCount"),
            new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"),
            new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status")});
            // 
            // sqlSelectMessagesByID
            // 
            this.sqlSelectMessagesByID.CommandText = "SELECT     ID, TriggerID, MessageDataID, Connection, AptRepeatDate, ErrorMsg, xfer" +
                "Date, xferCount, Direction, Ignore, Status\r\nFROM         HL7Messages\r\nWHER" +
                "E     (ID = @ID)";
            this.sqlSelectMessagesByID.Connection = this.sqlPracticeConnection;
            this.sqlSelectMessagesByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Int, 4, "ID")});
            // 
            // sqlUpdateMessagesByID
            // 
            this.sqlUpdateMessagesByID.CommandText = resources.GetString("sqlUpdateMessagesByID.CommandText");
            this.sqlUpdateMessagesByID.Connection = this.sqlPracticeConnection;
            this.sqlUpdateMessagesByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.VarChar, 32, "TriggerID"),
            new System.Data.SqlClient.SqlParameter("@MessageDataID", System.Data.SqlDbType.Char, 32, "MessageDataID"),
            new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection"),
            new System.Data.SqlClient.SqlParameter("@AptRepeatDate", System.Data.SqlDbType.DateTime, 8, "AptRepeatDate"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@xferDate", System.Data.SqlDbType.DateTime, 8, "xferDate"),
            new System.Data.SqlClient.SqlParameter("@xferCount", System.Data.SqlDbType.Int, 4, "xferCount"),
            new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"),
            new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // daMessagesByTriggerID
            // 
            this.daMessagesByTriggerID.DeleteCommand = this.sqlDeleteMessagesByTriggerID;
            this.daMessagesByTriggerID.SelectCommand = this.sqlSelectMessagesByTriggerID;
            this.daMessagesByTriggerID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7Messages", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("TriggerID", "TriggerID"),
                        new System.Data.Common.DataColumnMapping("MessageDataID", "MessageDataID"),
                        new System.Data.Common.DataColumnMapping("Connection", "Connection"),
                        new System.Data.Common.DataColumnMapping("AptRepeatDate", "AptRepeatDate"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("xferDate", "xferDate"),
                        new System.Data.Common.DataColumnMapping("Direction", "Direction"),
                        new System.Data.Common.DataColumnMapping("Ignore", "Ignore"),
                        new System.Data.Common.DataColumnMapping("Status", "Status")})});
            // 
            // sqlDeleteMessagesByTriggerID
            // 
            this.sqlDeleteMessagesByTriggerID.CommandText = resources.GetString("sqlDeleteMessagesByTriggerID.CommandText");
            this.sqlDeleteMessagesByTriggerID.Connection = this.sqlPracticeConnection;
            this.sqlDeleteMessagesByTriggerID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.Char, 32, System.Data.ParameterDirection.Input, false, 0, 0, "TriggerID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlSelectMessagesByTriggerID
            // 
            this.sqlSelectMessagesByTriggerID.CommandText = "SELECT     ID, TriggerID, MessageDataID, Connection, AptRepeatDate, ErrorMsg, xfer" +
                "Date, xferCount, Direction, Ignore, Status\r\nFROM         HL7Messages\r\nWHER" +
                "E     (TriggerID = @TriggerID)";
            this.sqlSelectMessagesByTriggerID.CommandTimeout = 90;
            this.sqlSelectMessagesByTriggerID.Connection = this.sqlPracticeConnection;
            this.sqlSelectMessagesByTriggerID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.VarChar, 32, "TriggerID")});
            // 
            // sqlSelectTriggerByIntID
            // 
            this.sqlSelectTriggerByIntID.CommandText = resources.GetString("sqlSelectTriggerByIntID.CommandText");
            this.sqlSelectTriggerByIntID.Connection = this.sqlPracticeConnection;
            this.sqlSelectTriggerByIntID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID")});
            // 
            // sqlInsertTriggerByIntID
            // 
            this.sqlInsertTriggerByIntID.CommandText = resources.GetString("sqlInsertTriggerByIntID.CommandText");
            this.sqlInsertTriggerByIntID.Connection = this.sqlPracticeConnection;
            this.sqlInsertTriggerByIntID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"),
            new System.Data.SqlClient.SqlParameter("@Merge_Sequence", System.Data.SqlDbType.Int, 4, "Merge Sequence"),
            new System.Data.SqlClient.SqlParameter("@Merge_Reference", System.Data.SqlDbType.VarChar, 48, "Merge Reference"),
            new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.Int, 4, "CreatedBy")});
            // 
            // sqlUpdateTriggerByIntID
            // 
            this.sqlUpdateTriggerByIntID.CommandText = resources.GetString("sqlUpdateTriggerByIntID.CommandText");
            this.sqlUpdateTriggerByIntID.Connection = this.sqlPracticeConnection;
            this.sqlUpdateTriggerByIntID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"),
            new System.Data.SqlClient.SqlParameter("@Merge_Sequence", System.Data.SqlDbType.Int, 4, "Merge Sequence"),
            new System.Data.SqlClient.SqlParameter("@Merge_Reference", System.Data.SqlDbType.VarChar, 48, "Merge Reference"),
            new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.Int, 4, "CreatedBy"),
            new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_HL7MsgType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "HL7MsgType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_EventType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "EventType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CreateDt", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "CreateDt", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CharID", System.Data.SqlDbType.VarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "CharID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_IntID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "IntID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CaseID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "CaseID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TableType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TableType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_ErrorMsg", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_ErrorMsg", System.Data.SqlDbType.VarChar, 80, System.Data.ParameterDirection.Input, false, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Status", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "Status", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_LastProcessedDt", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_LastProcessedDt", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_Merge_Sequence", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Merge Sequence", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_Merge_Sequence", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "Merge Sequence", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_Merge_Reference", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "Merge Reference", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_Merge_Reference", System.Data.SqlDbType.VarChar, 48, System.Data.ParameterDirection.Input, false, 0, 0, "Merge Reference", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CreatedBy", System.Data.SqlDbType.Int, 0, "CreatedBy"),
            new System.Data.SqlClient.SqlParameter("IsNull_CreatedBy", System.Data.SqlDbType.Int, 0, "CreatedBy")});
            // 
            // sqlDeleteTriggerByIntID
            // 
            this.sqlDeleteTriggerByIntID.CommandText = resources.GetString("sqlDeleteTriggerByIntID.CommandText");
            this.sqlDeleteTriggerByIntID.Connection = this.sqlPracticeConnection;
            this.sqlDeleteTriggerByIntID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "IntID", System.Data.DataRowVersion.Original, null)});
            // 
            // daTriggerByIntID
            // 
            this.daTriggerByIntID.DeleteCommand = this.sqlDeleteTriggerByIntID;
            this.daTriggerByIntID.InsertCommand = this.sqlInsertTriggerByIntID;
            this.daTriggerByIntID.SelectCommand = this.sqlSelectTriggerByIntID;
            this.daTriggerByIntID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7Trigger", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("HL7MsgType", "HL7MsgType"),
                        new System.Data.Common.DataColumnMapping("EventType", "EventType"),
                        new System.Data.Common.DataColumnMapping("CreateDt", "CreateDt"),
                        new System.Data.Common.DataColumnMapping("CharID", "CharID"),
                        new System.Data.Common.DataColumnMapping("IntID", "IntID"),
                        new System.Data.Common.DataColumnMapping("CaseID", "CaseID"),
                        new System.Data.Common.DataColumnMapping("TableType", "TableType"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("Status", "Status"),
                        new System.Data.Common.DataColumnMapping("LastProcessedDt", "LastProcessedDt"),
                        new System.Data.Common.DataColumnMapping("Merge Sequence", "Merge Sequence"),
                        new System.Data.Common.DataColumnMapping("Merge Reference", "Merge Reference"),
                        new System.Data.Common.DataColumnMapping("CreatedBy", "CreatedBy")})});
            this.daTriggerByIntID.UpdateCommand = this.sqlUpdateTriggerByIntID;
            // 
            // sqlSelectMessageByTriggerIntID
            // 
            this.sqlSelectMessageByTriggerIntID.CommandText = resources.GetString("sqlSelectMessageByTriggerIntID.CommandText");
            this.sqlSelectMessageByTriggerIntID.Connection = this.sqlPracticeConnection;
            this.sqlSelectMessageByTriggerIntID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID")});
            // 
            // daMessageByTriggerIntID
            // 
            this.daMessageByTriggerIntID.SelectCommand = this.sqlSelectMessageByTriggerIntID;
            this.daMessageByTriggerIntID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7Messages", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("TriggerID", "TriggerID"),
                        new System.Data.Common.DataColumnMapping("MessageDataID", "MessageDataID"),
                        new System.Data.Common.DataColumnMapping("Connection", "Connection"),
                        new System.Data.Common.DataColumnMapping("AptRepeatDate", "AptRepeatDate"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("xferDate", "xferDate"),
                        new System.Data.Common.DataColumnMapping("xferCount", "xferCount"),
                        new System.Data.Common.DataColumnMapping("Direction", "Direction"),
                        new System.Data.Common.DataColumnMapping("Ignore", "Ignore"),
                        new System.Data.Common.DataColumnMapping("Status", "Status")})});
            // 
            // sqlSelectMessageDataByTriggerIntID
            // 
            this.sqlSelectMessageDataByTriggerIntID.CommandText = resources.GetString("sqlSelectMessageDataByTriggerIntID.CommandText");
            this.sqlSelectMessageDataByTriggerIntID.Connection = this.sqlPracticeConnection;
            this.sqlSelectMessageDataByTriggerIntID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID")});
            // 
            // daMessageDataByTriggerIntID
            // 
            this.daMessageDataByTriggerIntID.SelectCommand = this.sqlSelectMessageDataByTriggerIntID;
            this.daMessageDataByTriggerIntID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7MessageData", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("Message", "Message")})});
            // 
            // sqlSelectMessageDataByTriggerID
            // 
            this.sqlSelectMessageDataByTriggerID.CommandText = resources.GetString("sqlSelectMessageDataByTriggerID.CommandText");
            this.sqlSelectMessageDataByTriggerID.Connection = this.sqlPracticeConnection;
            this.sqlSelectMessageDataByTriggerID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Char, 32, "ID")});
            // 
            // daMessageDataByTriggerID
            // 
            this.daMessageDataByTriggerID.SelectCommand = this.sqlSelectMessageDataByTriggerID;
            this.daMessageDataByTriggerID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7MessageData", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("Message", "Message")})});
            // 
            // sqlSelectTriggerNOTByID
            // 
            this.sqlSelectTriggerNOTByID.CommandText = resources.GetString("sqlSelectTriggerNOTByID.CommandText");
            this.sqlSelectTriggerNOTByID.Connection = this.sqlPracticeConnection;
            this.sqlSelectTriggerNOTByID.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID")});
            // 
            // daTriggerNOTByID
            // 
            this.daTriggerNOTByID.DeleteCommand = this.sqlDeleteCommand;
            this.daTriggerNOTByID.SelectCommand = this.sqlSelectTriggerNOTByID;
            this.daTriggerNOTByID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7Trigger", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("HL7MsgType", "HL7MsgType"),
                        new System.Data.Common.DataColumnMapping("EventType", "EventType"),
                        new System.Data.Common.DataColumnMapping("CreateDt", "CreateDt"),
                        new System.Data.Common.DataColumnMapping("CharID", "CharID"),
                        new System.Data.Common.DataColumnMapping("IntID", "IntID"),
                        new System.Data.Common.DataColumnMapping("CaseID", "CaseID"),
                        new System.Data.Common.DataColumnMapping("TableType", "TableType"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("Status", "Status"),
                        new System.Data.Common.DataColumnMapping("LastProcessedDt", "LastProcessedDt")})});
            this.daTriggerNOTByID.UpdateCommand = this.sqlUpdateCommand;
            // 
            // sqlDeleteCommand
            // 
            this.sqlDeleteCommand.CommandText = resources.GetString("sqlDeleteCommand.CommandText");
            this.sqlDeleteCommand.Connection = this.sqlPracticeConnection;
            this.sqlDeleteCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_HL7MsgType", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "HL7MsgType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_EventType", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "EventType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_CreateDt", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "CreateDt", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_CreateDt", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CreateDt", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CharID", System.Data.SqlDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CharID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_IntID", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "IntID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CaseID", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CaseID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TableType", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "TableType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_ErrorMsg", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_ErrorMsg", System.Data.SqlDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Status", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "Status", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_LastProcessedDt", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_LastProcessedDt", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlUpdateCommand
            // 
            this.sqlUpdateCommand.CommandText = resources.GetString("sqlUpdateCommand.CommandText");
            this.sqlUpdateCommand.Connection = this.sqlPracticeConnection;
            this.sqlUpdateCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"),
            new System.Data.SqlClient.SqlParameter("@CreatedBy", System.Data.SqlDbType.Int, 4, "CreatedBy"),
            new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_HL7MsgType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "HL7MsgType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_EventType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "EventType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_CreateDt", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "CreateDt", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_CharID", System.Data.SqlDbType.VarChar, 15, System.Data.ParameterDirection.Input, false, 0, 0, "CharID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_IntID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "IntID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CaseID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "CaseID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TableType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TableType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_ErrorMsg", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_Status", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "Status", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_LastProcessedDt", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_CreateDt", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "CreateDt", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ErrorMsg", System.Data.SqlDbType.VarChar, 80, System.Data.ParameterDirection.Input, false, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_LastProcessedDt", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CreatedBy", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "CreatedBy", System.Data.DataRowVersion.Original, null)});
            // 
            // daTriggerByIdPre2009
            // 
            this.daTriggerByIdPre2009.DeleteCommand = this.sqlDeleteTriggerByIdPre2009;
            this.daTriggerByIdPre2009.InsertCommand = this.sqlInsertTriggerByIdPre2009;
            this.daTriggerByIdPre2009.SelectCommand = this.sqlSelectTriggerByIdPre2009;
            this.daTriggerByIdPre2009.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7TriggerPre2009", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("HL7MsgType", "HL7MsgType"),
                        new System.Data.Common.DataColumnMapping("EventType", "EventType"),
                        new System.Data.Common.DataColumnMapping("CreateDt", "CreateDt"),
                        new System.Data.Common.DataColumnMapping("CharID", "CharID"),
                        new System.Data.Common.DataColumnMapping("IntID", "IntID"),
                        new System.Data.Common.DataColumnMapping("CaseID", "CaseID"),
                        new System.Data.Common.DataColumnMapping("TableType", "TableType"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("Status", "Status"),
                        new System.Data.Common.DataColumnMapping("LastProcessedDt", "LastProcessedDt")})});
            this.daTriggerByIdPre2009.UpdateCommand = this.sqlUpdateTriggerByIdPre2009;
            // 
            // sqlDeleteTriggerByIdPre2009
            // 
            this.sqlDeleteTriggerByIdPre2009.CommandText = resources.GetString("sqlDeleteTriggerByIdPre2009.CommandText");
            this.sqlDeleteTriggerByIdPre2009.Connection = this.sqlPracticeConnection;
            this.sqlDeleteTriggerByIdPre2009.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_HL7MsgType", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "HL7MsgType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_EventType", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "EventType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_CreateDt", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "CreateDt", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_CreateDt", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CreateDt", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CharID", System.Data.SqlDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CharID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_IntID", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "IntID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CaseID", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CaseID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TableType", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "TableType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_ErrorMsg", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_ErrorMsg", System.Data.SqlDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Status", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "Status", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_LastProcessedDt", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_LastProcessedDt", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertTriggerByIdPre2009
            // 
            this.sqlInsertTriggerByIdPre2009.CommandText = resources.GetString("sqlInsertTriggerByIdPre2009.CommandText");
            this.sqlInsertTriggerByIdPre2009.Connection = this.sqlPracticeConnection;
            this.sqlInsertTriggerByIdPre2009.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 0, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 0, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 0, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 0, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 0, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 0, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 0, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 0, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 0, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 0, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 0, "LastProcessedDt")});
            // 
            // sqlSelectTriggerByIdPre2009
            // 
            this.sqlSelectTriggerByIdPre2009.CommandText = resources.GetString("sqlSelectTriggerByIdPre2009.CommandText");
            this.sqlSelectTriggerByIdPre2009.Connection = this.sqlPracticeConnection;
            this.sqlSelectTriggerByIdPre2009.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID")});
            // 
            // sqlUpdateTriggerByIdPre2009
            // 
            this.sqlUpdateTriggerByIdPre2009.CommandText = resources.GetString("sqlUpdateTriggerByIdPre2009.CommandText");
            this.sqlUpdateTriggerByIdPre2009.Connection = this.sqlPracticeConnection;
            this.sqlUpdateTriggerByIdPre2009.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 0, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 0, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 0, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 0, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 0, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 0, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 0, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 0, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 0, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 0, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 0, "LastProcessedDt"),
            new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_HL7MsgType", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "HL7MsgType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_EventType", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "EventType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_CreateDt", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "CreateDt", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_CreateDt", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CreateDt", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CharID", System.Data.SqlDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CharID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_IntID", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "IntID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CaseID", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "CaseID", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TableType", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "TableType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_ErrorMsg", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_ErrorMsg", System.Data.SqlDbType.VarChar, 0, System.Data.ParameterDirection.Input, false, 0, 0, "ErrorMsg", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Status", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "Status", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IsNull_LastProcessedDt", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, true, null, "", "", ""),
            new System.Data.SqlClient.SqlParameter("@Original_LastProcessedDt", System.Data.SqlDbType.DateTime, 0, System.Data.ParameterDirection.Input, false, 0, 0, "LastProcessedDt", System.Data.DataRowVersion.Original, null)});
            // 
            // daTriggerPre2009
            // 
            this.daTriggerPre2009.DeleteCommand = this.sqlDeleteTriggerPre2009;
            this.daTriggerPre2009.InsertCommand = this.sqlInsertTriggerPre2009;
            this.daTriggerPre2009.SelectCommand = this.sqlSelectTriggerPre2009;
            this.daTriggerPre2009.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "HL7Trigger", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ID", "ID"),
                        new System.Data.Common.DataColumnMapping("HL7MsgType", "HL7MsgType"),
                        new System.Data.Common.DataColumnMapping("EventType", "EventType"),
                        new System.Data.Common.DataColumnMapping("CreateDt", "CreateDt"),
                        new System.Data.Common.DataColumnMapping("CharID", "CharID"),
                        new System.Data.Common.DataColumnMapping("IntID", "IntID"),
                        new System.Data.Common.DataColumnMapping("CaseID", "CaseID"),
                        new System.Data.Common.DataColumnMapping("TableType", "TableType"),
                        new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
                        new System.Data.Common.DataColumnMapping("Status", "Status"),
                        new System.Data.Common.DataColumnMapping("LastProcessedDt", "LastProcessedDt")})});
            this.daTriggerPre2009.UpdateCommand = this.sqlUpdateTriggerPre2009;
            // 
            // sqlDeleteTriggerPre2009
            // 
            this.sqlDeleteTriggerPre2009.CommandText = "DELETE FROM HL7Trigger\r\n WHERE     (ID = @ID)";
            this.sqlDeleteTriggerPre2009.Connection = this.sqlPracticeConnection;
            this.sqlDeleteTriggerPre2009.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertTriggerPre2009
            // 
            this.sqlInsertTriggerPre2009.CommandText = resources.GetString("sqlInsertTriggerPre2009.CommandText");
            this.sqlInsertTriggerPre2009.Connection = this.sqlPracticeConnection;
            this.sqlInsertTriggerPre2009.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt")});
            // 
            // sqlSelectTriggerPre2009
            // 
            this.sqlSelectTriggerPre2009.CommandText = "SELECT     ID, HL7MsgType, EventType, CreateDt, CharID, IntID, CaseID, TableType, " +
                "ErrorMsg, Status, LastProcessedDt\r\nFROM         HL7Trigger\r\nWHERE     (Sta" +
                "tus = @Status)\r\nORDER BY CreateDt";
            this.sqlSelectTriggerPre2009.Connection = this.sqlPracticeConnection;
            this.sqlSelectTriggerPre2009.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status")});
            // 
            // sqlUpdateTriggerPre2009
            // 
            this.sqlUpdateTriggerPre2009.CommandText = resources.GetString("sqlUpdateTriggerPre2009.CommandText");
            this.sqlUpdateTriggerPre2009.Connection = this.sqlPracticeConnection;
            this.sqlUpdateTriggerPre2009.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"),
            new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"),
            new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"),
            new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"),
            new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"),
            new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"),
            new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"),
            new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"),
            new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"),
            new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
            new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"),
            new System.Data.SqlClient.SqlParameter("@OriginalID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, 0, 0, "ID", System.Data.DataRowVersion.Original, null)});
        }
    }
}
