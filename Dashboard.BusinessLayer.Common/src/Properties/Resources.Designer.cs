namespace Dashboard.BusinessLayer.Common.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Dashboard.BusinessLayer.Common.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string AppDataLoadError {
            get { return ResourceManager.GetString("AppDataLoadError"); }
        }
        
        internal static string AppDataPathNotSet {
            get { return ResourceManager.GetString("AppDataPathNotSet"); }
        }
        
        internal static string AppSettingsSaveError {
            get { return ResourceManager.GetString("AppSettingsSaveError"); }
        }
        
        internal static string DashboardException {
            get { return ResourceManager.GetString("DashboardException"); }
        }
        
        internal static string EventLogError {
            get { return ResourceManager.GetString("EventLogError"); }
        }
    }
}
