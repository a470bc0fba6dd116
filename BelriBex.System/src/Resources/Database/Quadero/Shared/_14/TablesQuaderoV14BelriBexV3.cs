/*
 * Serves the 21 strings of one embedded resource set through static properties whose names double
 * as keys by way of nameof. A single ResourceManager is made on the first read and kept. Each read
 * asks it for the key in the class's Culture, or in the current UI culture when that is null.
 */
namespace BelriBex.System.Resources.Database.Quadero.Shared._14 {

    /// <summary>
    /// Same pattern as the V2 accessor, over a separate resource set with a larger key list. This
    /// set adds code descriptions, master payers, subsidiaries, regions and taxonomy codes, and its
    /// configuration key is the plural BelriBexConfigurations.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class TablesQuaderoV14BelriBexV3 {
        /// <summary>
        /// Null until ResourceManager is first read; after that it holds the one manager that all
        /// 21 properties use.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Left null unless Culture is set, which makes lookups follow the current UI culture at
        /// the time of each read.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal TablesQuaderoV14BelriBexV3() {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    // The V4 and V5 classes in the SubsidiaryEDIConfigurations file read the same
                    // 21 key names, but this base name points at a resource set of its own, so the
                    // three classes can return different text for the same key.
                    resourceMan = new global::System.Resources.ResourceManager(
                        "BelriBex.System.Resources.Database.Quadero.Shared._14.TablesQuaderoV14BelriBexV3",
                        typeof(TablesQuaderoV14BelriBexV3).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Because the backing field is static, a culture set by one caller changes the results for
        /// every other caller of this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Each read calls GetString again; the property itself stores nothing.
        /// </summary>
        internal static string BelriBexConfigurations => ResourceManager.GetString(nameof(BelriBexConfigurations), resourceCulture);
        internal static string BelriBexConfigurationTypes => ResourceManager.GetString(nameof(BelriBexConfigurationTypes), resourceCulture);
        internal static string EDICodeDescriptions => ResourceManager.GetString(nameof(EDICodeDescriptions), resourceCulture);
        internal static string EDIFlags => ResourceManager.GetString(nameof(EDIFlags), resourceCulture);
        internal static string EDIMessageDataMappings => ResourceManager.GetString(nameof(EDIMessageDataMappings), resourceCulture);
        internal static string EDIMessageFieldMappings => ResourceManager.GetString(nameof(EDIMessageFieldMappings), resourceCulture);
        internal static string EDIMessagePayerDataMappings => ResourceManager.GetString(nameof(EDIMessagePayerDataMappings), resourceCulture);
        internal static string EDIMessagePayerTemplates => ResourceManager.GetString(nameof(EDIMessagePayerTemplates), resourceCulture);
        internal static string EDIMessageTemplates => ResourceManager.GetString(nameof(EDIMessageTemplates), resourceCulture);
        internal static string EDIMessageTemplateTypes => ResourceManager.GetString(nameof(EDIMessageTemplateTypes), resourceCulture);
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
        /// A key with no entry in the chosen culture or its fallbacks makes the property return
        /// null.
        /// </summary>
        internal static string TaxonomyCodes => ResourceManager.GetString(nameof(TaxonomyCodes), resourceCulture);
    }

}
