namespace Dashboard.DataLayer.Main.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Dashboard.DataLayer.Main.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string DBTypeNotSet {
            get { return ResourceManager.GetString("DBTypeNotSet"); }
        }
        
        internal static string InvalidDBType {
            get { return ResourceManager.GetString("InvalidDBType"); }
        }
    }
}
