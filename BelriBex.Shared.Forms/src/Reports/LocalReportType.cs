/*
 * An editable report-type record (code, description, clearing house, rule number and text,
 * override flag) that saves itself through stored procedures. The procedures are fetched from the
 * ReportManager given at construction. Save sends every field to rpt_AddReportType_ForEDI, and
 * Delete sends only the ID to rpt_DeleteReportType_ForEDI. Neither lets a database error escape:
 * each returns the exception message, and an empty string means success. Validate follows the same
 * convention and returns an empty string in every case.
 */
using System;
using BelriBex.Shared.DataAccess;
using System.Data;

namespace BelriBex.Shared.Forms.Reports
{
    public class LocalReportType
    {
        #region Private Data Members

        private int _id;
        private string _code;
        private string _desc;
        private string _clearingHouse;
        private int _ruleNum;
        private string _ruletext;
        private bool _bOverride;
        /// <summary>
        /// Source of every database command; it must be non-null before Save or Delete is called.
        /// </summary>
        private ReportManager _reportMgr;

        #endregion

        #region Construction / Finalization

        public LocalReportType(ReportManager rMgr)
        {
            _reportMgr = rMgr;
        }

        #endregion

        #region Public Operations

        public string Save()
        {
            string sErrorMsg = string.Empty;

            DataReaderCommand dataCmd = _reportMgr.GetCommand("rpt_AddReportType_ForEDI");

            // The flag travels as an Int parameter, so true maps to 1 and false to 0.
            int bOverrideValue = this.Override ? 1 : 0;

            dataCmd.AddParameters(
                dataCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "@ID", this.ID));

            // The trailing numbers are the sizes given for the NChar parameters: Code 10, Desc
            // 100, ClearingHouse 50, RuleText 50.
            dataCmd.AddParameters(
                dataCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.NChar, "@Code", this.Code, 10));

            dataCmd.AddParameters(
                dataCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.NChar, "@Desc", this.Description,100));

            dataCmd.AddParameters(
                dataCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.NChar, "@ClearingHouse", this.ClearingHouse, 50));

            dataCmd.AddParameters(
                dataCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "@RuleNum", this.RuleNumber));

            dataCmd.AddParameters(
                dataCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.NChar, "@RuleText", this.RuleText, 50));

            dataCmd.AddParameters(
                dataCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "@OverrideFlag",bOverrideValue));

            // Execution failures become the returned message instead of an exception, so callers
            // must check for a non-empty result.
            try
            {
                dataCmd.Execute();
            }
            catch (Exception ex)
            {
                sErrorMsg = ex.Message;
            }

            return sErrorMsg;
        }

        public string Delete()
        {
            string sErrorMsg = string.Empty;

            DataReaderCommand dataCmd = _reportMgr.GetCommand("rpt_DeleteReportType_ForEDI");

            // The ID alone identifies the row to remove, so it must be set to the saved record's
            // ID first.
            dataCmd.AddParameters(
                dataCmd.CreateParameter(ParameterDirection.Input, BelriBexDbType.Int, "@ID", this.ID));

            try
            {
                dataCmd.Execute();
            }
            catch (Exception ex)
            {
                sErrorMsg = ex.Message;
            }

            return sErrorMsg;
        }

        public string Validate()
        {
            string sErrorMsg = string.Empty;

            return sErrorMsg;
        }

        public override string ToString()
        {
            // For example, Code "ABC" and Description "Claims" give "ABC-Claims". A null part
            // prints as empty, so a null Code gives "-Claims".
            return string.Format("{0}-{1}",this.Code,this.Description);
        }
         #endregion

        #region Public Properties

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Description
        {
            get { return _desc; }
            set { _desc = value; }
        }

        public string ClearingHouse
        {
            get { return _clearingHouse; }
            set { _clearingHouse = value; }
        }

        public int RuleNumber
        {
            get { return _ruleNum; }
            set { _ruleNum = value; }
        }

        public string RuleText
        {
            get { return _ruletext; }
            set { _ruletext = value; }
        }

        public bool Override
        {
            get { return _bOverride; }
            set { _bOverride = value; }
        }

        #endregion
    }
}
