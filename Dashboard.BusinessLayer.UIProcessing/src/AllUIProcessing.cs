/*
 * Keeps the data layer and logon settings in static fields that every processing class reads and
 * writes, so any assignment replaces the single instance that all callers see.
 */
using BelriBex.Common;
using Dashboard.BusinessLayer.Common;

namespace Dashboard.BusinessLayer.UIProcessing
{
  public class AllUIProcessing
  {
    private static IDashboardData dataLayer = null;
    public static IDashboardData DataLayer
    {
      get { return AllUIProcessing.dataLayer; }
      set { AllUIProcessing.dataLayer = value; }
    }

    private static LogOnInfo loginInfo;
    public static LogOnInfo LoginSettings
    {
      get { return AllUIProcessing.loginInfo; }
      set { AllUIProcessing.loginInfo = value; }
    }
  }
}
