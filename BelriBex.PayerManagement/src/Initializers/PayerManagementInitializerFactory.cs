/*
 * Builds the data-access settings for payer management from the global BelriBex initializer: the
 * database provider plus the shared and practice connection strings, decrypted before they are
 * stored.
 */
using System;
using BelriBex.Common;
using BelriBex.Common.Cryptography;
namespace BelriBex.PayerManagement.Initializers
{
    public class PayerManagementInitializerFactory
    {

        public BelriBex.Shared.DataAccess.DataAccessInitializer CreateDataAccessInitializer()
        {
            BelriBex.Shared.DataAccess.DataAccessInitializer initializer = new BelriBex.Shared.DataAccess.DataAccessInitializer();
            initializer.DatabaseProvider        = BelriBex.Common.BelriBexInitializer.GetInitializer().GetDatabaseProvider();
            // The connection strings are read encrypted from the global initializer and decrypted
            // here, so the DataAccessInitializer receives plain connection strings.
            initializer.SharedDBConnectionString = Cryptography.DecryptConnectionString(BelriBexInitializer.GetInitializer().SharedDBConnectionString);
            initializer.PracticeDBConnectionString = Cryptography.DecryptConnectionString(BelriBexInitializer.GetInitializer().PracticeDBConnectionString);
            return initializer;
        }

        /// <summary>
        /// Maps an application ID, ignoring case, to a DatabaseProvider name: "quadero" gives
        /// Advantage and "welnenix" gives SqlServer. Any other ID leaves the name empty, so
        /// Enum.Parse throws, and a null ID throws at ToLower.
        /// </summary>
        private DatabaseProvider GetDatabaseProvider(string applicationID)
        {
            string databaseProvider = string.Empty;

            switch (applicationID.ToLower())
            {
                case "quadero":
                    databaseProvider = "Advantage";
                    break;
                case "welnenix":
                    databaseProvider = "SqlServer";
                    break;
            }

            return (DatabaseProvider) Enum.Parse(typeof(DatabaseProvider), databaseProvider);
        }
    }
}
