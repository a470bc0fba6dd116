/*
 * Declares what a payer data set offers: setting up table adapters, filling, saving changes,
 * reading a version string and merging another DataSet.
 */
using System.Data;
using BelriBex.Shared.DataAccess;

namespace BelriBex.PayerManagement.DataSets
{
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public interface IPayersDataSet
    {
        void InitializeTableAdapters(DataAccessInitializer initializer);
        void FillPayerManagementDataSet();
        int UpdatePayerManagementDataSet();
        string GetEDIPayerVersion();
        void Merge(DataSet ds);
    }
}
