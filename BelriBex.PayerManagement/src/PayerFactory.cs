/*
 * Maps a DataRow to a Payer or ProviderPayer; both methods return null for any row.
 */
using System.Data;
using BelriBex.Common;

namespace BelriBex.PayerManagement
{
    public class PayerFactory
    {
        public Payer BuildPayer(DataRow row)
        {
            return null;
        }

        public ProviderPayer BuildProviderPayer(DataRow row)
        {
            return null;
        }
    }
}
