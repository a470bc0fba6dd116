/*
 * Chooses the EDI process manager from the running application's ID. It compares the uppercased
 * ApplicationID with two known IDs, so the check ignores letter case.
 */
using System;
using BelriBex.Shared.Forms.Reports.EDIProcessManager.Welnenix;
using BelriBex.Shared.Forms.Reports.EDIProcessManager.Quadero;
using BelriBex.Common;

namespace BelriBex.Shared.Forms.Reports.EDIProcessManager
{
    internal class EDIProcessManagerFactory
    {
        public static IEDIProcessManager CreateEDIProcessManager(IReportManager reportManager)
        {
            IEDIProcessManager ediProcessManager = null;
            switch (BelriBexInitializer.GetInitializer().ApplicationID.ToUpper())
            {
                case "WELNENIX":
                    ediProcessManager = WelnenixEDIProcessManager.CreateInstance(reportManager);
                    break;
                case "QUADERO":
                    ediProcessManager = QuaderoEDIProcessManager.CreateInstance(reportManager);
                    break;
            }
            // Still null for any unmatched application ID, so callers must check the result before
            // using it.
            return ediProcessManager;
        }
    }
}
