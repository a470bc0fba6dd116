/*
 * Gives typed, read-only access to two embedded string resource sets, each through its own static
 * class whose properties look up one key apiece. Both classes expose the same 21 key names, so a
 * caller can switch from one class to the other without changing which properties it reads. Each
 * class still pulls its text from a different base name, and so from different resource data. A
 * read builds that class's ResourceManager on first use, then asks it for the property's key in
 * the class's Culture, or in the current UI culture while Culture is null.
 */
namespace BelriBex.System.Resources.Database.Quadero.Shared._14 {

    /// <summary>
    /// Each property passes its own name through nameof as the key, so renaming a property also
    /// renames the key it asks for, and the lookup breaks unless the resource entry is renamed to
    /// match.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class TablesQuaderoV14BelriBexV4 {
        /// <summary>
        /// Stays null until the first read of ResourceManager, which stores the manager here and
        /// reuses it for every later lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null by default, which makes GetString resolve strings for the current UI culture; a
        /// non-null value pins every later lookup of this class to that culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// All members are static, so an instance made here has no data of its own.
        /// </summary>
        internal TablesQuaderoV14BelriBexV4() {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is created lazily, so the embedded resources are not touched until a
                // key is read; if no resource set matches the base name, the failure shows up at
                // the first GetString call rather than here.
                if (resourceMan == null) {
                    // This base name, not the file name, picks the resource set. The file is named
                    // SubsidiaryEDIConfigurations, yet this class reads the BelriBexV4
                    // resources.
                    resourceMan = new global::System.Resources.ResourceManager(
                        "BelriBex.System.Resources.Database.Quadero.Shared._14.TablesQuaderoV14BelriBexV4",
                        typeof(TablesQuaderoV14BelriBexV4).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The setter writes a static field, so it affects every later read through this class
        /// anywhere in the process.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// GetString returns null when the key is absent from the chosen culture and its fallbacks,
        /// so a missing entry gives null rather than an exception.
        /// </summary>
        internal static string BelriBexConfigurations => ResourceManager.GetString(nameof(BelriBexConfigurations), resourceCulture);
        internal static string BelriBexConfigurationTypes => ResourceManager.GetString(nameof(BelriBexConfigurationTypes), resourceCulture);
        internal static string EDICodeDescriptions => ResourceManager.GetString(nameof(EDICodeDescriptions), resourceCulture);
        internal static string EDIFlags => ResourceManager.GetString(nameof(EDIFlags), resourceCulture);
        internal static string EDIMessageDataMappings => ResourceManager.GetString(nameof(EDIMessageDataMappings), resourceCulture);
        internal static string EDIMessageFieldMappings => ResourceManager.GetString(nameof(EDIMessageFieldMappings), resourceCulture);
        internal static string EDIMessagePayerDataMappings => ResourceManager.GetString(nameof(EDIMessagePayerDataMappings), resourceCulture);
        internal static string EDIMessagePayerTemplates => ResourceManager.GetString(nameof(EDIMessagePayerTemplates), resourceCulture);
        internal static string EDIMessageTemplateTypes => ResourceManager.GetString(nameof(EDIMessageTemplateTypes), resourceCulture);
        internal static string EDIMessageTemplates => ResourceManager.GetString(nameof(EDIMessageTemplates), resourceCulture);
        internal static string EDIMessageTypes => ResourceManager.GetString(nameof(EDIMessageTypes), resourceCulture);
        internal static string EDIReceivers => ResourceManager.GetString(nameof(EDIReceivers), resourceCulture);
        internal static string EDIServices => ResourceManager.GetString(nameof(EDIServices), resourceCulture);
        internal static string MasterPayers => ResourceManager.GetString(nameof(MasterPayers), resourceCulture);
        internal static string PayerTypes => ResourceManager.GetString(nameof(PayerTypes), resourceCulture);
        internal static string Regions => ResourceManager.GetString(nameof(Regions), resourceCulture);
        internal static string Subsidiaries => ResourceManager.GetString(nameof(Subsidiaries), resourceCulture);
        internal static string SubsidiaryEDIConfigurationFlags => ResourceManager.GetString(nameof(SubsidiaryEDIConfigurationFlags), resourceCulture);
        internal static string SubsidiaryEDIConfigurations => ResourceManager.GetString(nameof(SubsidiaryEDIConfigurations), resourceCulture);
        internal static string SubsidiaryRegions => ResourceManager.GetString(nameof(SubsidiaryRegions), resourceCulture);
        internal static string TaxonomyCodes => ResourceManager.GetString(nameof(TaxonomyCodes), resourceCulture);
    }

    /// <summary>
    /// Same shape and key list as the class above, but bound to its own base name, so each property
    /// returns the V5 resource text; the two classes share neither manager nor culture.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class SharedTablesQuaderoV14BelriBexV5 {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SharedTablesQuaderoV14BelriBexV5() {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    // The base name is a literal, so moving or renaming the class leaves it
                    // unchanged, and it must be edited by hand to keep matching the embedded
                    // resource.
                    resourceMan = new global::System.Resources.ResourceManager(
                        "BelriBex.System.Resources.Database.Quadero.Shared._14.SharedTablesQuaderoV14BelriBexV5",
                        typeof(SharedTablesQuaderoV14BelriBexV5).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Independent of the other class's Culture; set both if both must use the same culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string BelriBexConfigurations => ResourceManager.GetString(nameof(BelriBexConfigurations), resourceCulture);
        internal static string BelriBexConfigurationTypes => ResourceManager.GetString(nameof(BelriBexConfigurationTypes), resourceCulture);
        internal static string EDICodeDescriptions => ResourceManager.GetString(nameof(EDICodeDescriptions), resourceCulture);
        internal static string EDIFlags => ResourceManager.GetString(nameof(EDIFlags), resourceCulture);
        internal static string EDIMessageDataMappings => ResourceManager.GetString(nameof(EDIMessageDataMappings), resourceCulture);
        internal static string EDIMessageFieldMappings => ResourceManager.GetString(nameof(EDIMessageFieldMappings), resourceCulture);
        internal static string EDIMessagePayerDataMappings => ResourceManager.GetString(nameof(EDIMessagePayerDataMappings), resourceCulture);
        internal static string EDIMessagePayerTemplates => ResourceManager.GetString(nameof(EDIMessagePayerTemplates), resourceCulture);
        internal static string EDIMessageTemplateTypes => ResourceManager.GetString(nameof(EDIMessageTemplateTypes), resourceCulture);
        internal static string EDIMessageTemplates => ResourceManager.GetString(nameof(EDIMessageTemplates), resourceCulture);
        internal static string EDIMessageTypes => ResourceManager.GetString(nameof(EDIMessageTypes), resourceCulture);
        internal static string EDIReceivers => ResourceManager.GetString(nameof(EDIReceivers), resourceCulture);
        internal static string EDIServices => ResourceManager.GetString(nameof(EDIServices), resourceCulture);
        internal static string MasterPayers => ResourceManager.GetString(nameof(MasterPayers), resourceCulture);
        internal static string PayerTypes => ResourceManager.GetString(nameof(PayerTypes), resourceCulture);
        internal static string Regions => ResourceManager.GetString(nameof(Regions), resourceCulture);
        internal static string Subsidiaries => ResourceManager.GetString(nameof(Subsidiaries), resourceCulture);
        internal static string SubsidiaryEDIConfigurationFlags => ResourceManager.GetString(nameof(SubsidiaryEDIConfigurationFlags), resourceCulture);
        internal static string SubsidiaryEDIConfigurations => ResourceManager.GetString(nameof(SubsidiaryEDIConfigurations), resourceCulture);
        internal static string SubsidiaryRegions => ResourceManager.GetString(nameof(SubsidiaryRegions), resourceCulture);
        /// <summary>
        /// Whichever property is read first pays the cost of creating the shared manager.
        /// </summary>
        internal static string TaxonomyCodes => ResourceManager.GetString(nameof(TaxonomyCodes), resourceCulture);
    }

}
