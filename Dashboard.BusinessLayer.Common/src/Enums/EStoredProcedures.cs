/*
 * Holds stored procedure names as string constants, grouped into table and user lookups,
 * appointment counts, a date-times call, and money, claim, patient and timing totals. Every value
 * starts with sp_; the first two use sp_mg and the rest use sp_mcp. Being const, each value is
 * compiled into its callers.
 */
namespace Dashboard.BusinessLayer.Common.Enums
{
    /// <summary>
    /// Stored Procedures availabe to execute with Welnenix/Quadero databases
    /// </summary>
    public struct EStoredProcedures
    {
        public const string GET_TABLE_USERS = "sp_mgGetTableUsers";
        public const string GET_USER_TABLES = "sp_mgGetUserTables";
        /// <summary>
        /// Ten sp_mcpCount procedures follow, one constant each; COUNT_ANY_APPOINTMENTS and
        /// COUNT_APPOINTMENTS name two separate procedures.
        /// </summary>
        public const string COUNT_ANY_APPOINTMENTS = "sp_mcpCountAnyAppointments";
        public const string COUNT_APPOINTMENTS = "sp_mcpCountAppointments";
        public const string COUNT_BEING_SEEN_APPOINTMENTS = "sp_mcpCountBeingSeenAppointments";
        public const string COUNT_CANCELLED_APPOINTMENTS = "sp_mcpCountCancelledAppointments";
        /// <summary>
        /// The value spells Checkedin, and below Checkedout, in lower case after Checked, unlike
        /// the constant names.
        /// </summary>
        public const string COUNT_CHECKED_IN_APPOINTMENTS = "sp_mcpCountCheckedinAppointments";
        public const string COUNT_CHECKED_OUT_APPOINTMENTS = "sp_mcpCountCheckedoutAppointments";
        public const string COUNT_CONFIRMED_APPOINTMENTS = "sp_mcpCountConfirmedAppointments";
        public const string COUNT_MISSED_APPOINTMENTS = "sp_mcpCountMissedAppointments";
        public const string COUNT_RESCHEDULED_APPOINTMENTS = "sp_mcpCountRescheduledAppointments";
        public const string COUNT_UNCONFIRMED_APPOINTMENTS = "sp_mcpCountUnconfirmedAppointments";
        public const string GET_DATE_TIMES = "sp_mcpGetDateTimes";
        public const string CLAIM_COUNT = "sp_mcpClaimCount";
        public const string CLAIM_TOTAL = "sp_mcpClaimTotal";
        public const string CHARGE_TOTAL = "sp_mcpChargeTotal";
        public const string PAYMENT_TOTAL = "sp_mcpPaymentTotal";
        public const string ADJUSTMENT_TOTAL = "sp_mcpAdjustmentTotal";
        public const string WITHHOLD_TOTAL = "sp_mcpWithholdTotal";
        public const string CHARGE_PROD_TOTAL = "sp_mcpChargeProdTotal";
        public const string INS_PAYMENT_TOTAL = "sp_mcpInsPaymentTotal";
        /// <summary>
        /// The value reads ChargeProdInsProdTotal, with a different word order from the constant
        /// name, so search by the value when tracing the procedure.
        /// </summary>
        public const string CHARGE_INS_PROD_TOTAL = "sp_mcpChargeProdInsProdTotal";
        public const string PATIENT_PAYMENT_TOTAL = "sp_mcpPatPaymentTotal";
        public const string CHARGE_PAT_PROD_TOTALS = "sp_mcpChargePatProdTotal";
        public const string PAT_COPAY_TOTAL = "sp_mcpPatCopayTotal";
        public const string ACCOUNTS_RECEIVABLE = "sp_mcpAccountsReceivable";
        /// <summary>
        /// The value writes on in lower case, as NetEffectonAR.
        /// </summary>
        public const string NET_EFFECT_ON_AR = "sp_mcpNetEffectonAR";
        public const string COLLECTION_PERIOD = "sp_mcpCollectionPeriod";
        public const string PATIENT_CASH_PAYMENTS = "sp_mcpPatCashPayments";
        public const string PATIENT_CHECK_PAYMENTS = "sp_mcpPatCheckPayments";
        public const string PATIENT_CC_PAYMENTS = "sp_mcpPatCCPayments";
        public const string AVG_WAIT_TIME = "sp_mcpAvgWaitTime";
        /// <summary>
        /// The value abbreviates to Ave, not Avg as in its neighbours, so AVG_SEEN_TIME and
        /// AVG_WAIT_TIME do not share a value prefix.
        /// </summary>
        public const string AVG_SEEN_TIME = "sp_mcpAveSeenTime";
        public const string AVG_APP_LENGTH = "sp_mcpAvgAppLength";
        public const string TOTAL_OUTSTANDING_CLAIMS = "sp_mcpTotalOutstandingClaims";
        /// <summary>
        /// The statement procedures use Stmt in the value, while the constant names spell out
        /// STATEMENT.
        /// </summary>
        public const string STATEMENT_COUNT = "sp_mcpStmtCount";
        public const string STATEMENT_TOTAL = "sp_mcpStmtTotal";
        public const string ACTIVE_PATIENTS = "sp_mcpActivePatients";
        public const string COLLECTION_COUNT = "sp_mcpCollectionCount";
        public const string COLLECTION_TOTAL = "sp_mcpCollectionTotal";
    }

}
