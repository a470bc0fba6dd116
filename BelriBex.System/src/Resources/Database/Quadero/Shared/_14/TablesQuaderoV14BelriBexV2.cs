/*
 * Exposes 20 strings from one embedded resource set through static properties, each reading the
 * key spelled like its own name. The class builds its ResourceManager once, on the first property
 * read, and every lookup passes the shared Culture value, falling back to the current UI culture
 * while that is null.
 */
namespace BelriBex.System.Resources.Database.Quadero.Shared._14 {

    /// <summary>
    /// This key list differs from the other _14 accessors: it uses the singular
    /// BelriBexConfiguration and has payer keys such as EDIPayerDetails and EDIPayers14 in place of
    /// the subsidiary, master-payer and taxonomy keys.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class TablesQuaderoV14BelriBexV2 {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal TablesQuaderoV14BelriBexV2() {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    // The literal base name must equal the embedded resource's manifest name; a
                    // mismatch goes unnoticed until GetString throws on the first read.
                    resourceMan = new global::System.Resources.ResourceManager(
                        "BelriBex.System.Resources.Database.Quadero.Shared._14.TablesQuaderoV14BelriBexV2",
                        typeof(TablesQuaderoV14BelriBexV2).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Static and shared: a value set here applies to every later read of every property of
        /// this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Because this key is singular, code moved between this class and the V3, V4 or V5
        /// accessors must switch between BelriBexConfiguration and BelriBexConfigurations.
        /// </summary>
        internal static string BelriBexConfiguration => ResourceManager.GetString(nameof(BelriBexConfiguration), resourceCulture);
        internal static string BelriBexConfigurationTypes => ResourceManager.GetString(nameof(BelriBexConfigurationTypes), resourceCulture);
        internal static string EDIFlags => ResourceManager.GetString(nameof(EDIFlags), resourceCulture);
        internal static string EDIMessageDataMappings => ResourceManager.GetString(nameof(EDIMessageDataMappings), resourceCulture);
        internal static string EDIMessageFieldMappings => ResourceManager.GetString(nameof(EDIMessageFieldMappings), resourceCulture);
        internal static string EDIMessagePayerDataMappings => ResourceManager.GetString(nameof(EDIMessagePayerDataMappings), resourceCulture);
        internal static string EDIMessagePayerTemplates => ResourceManager.GetString(nameof(EDIMessagePayerTemplates), resourceCulture);
        internal static string EDIMessageTemplates => ResourceManager.GetString(nameof(EDIMessageTemplates), resourceCulture);
        internal static string EDIMessageTemplateTypes => ResourceManager.GetString(nameof(EDIMessageTemplateTypes), resourceCulture);
        internal static string EDIMessageTypes => ResourceManager.GetString(nameof(EDIMessageTypes), resourceCulture);
        internal static string EDIPayerDetails => ResourceManager.GetString(nameof(EDIPayerDetails), resourceCulture);
        internal static string EDIPayerFlags => ResourceManager.GetString(nameof(EDIPayerFlags), resourceCulture);
        internal static string EDIPayerReceivers => ResourceManager.GetString(nameof(EDIPayerReceivers), resourceCulture);
        internal static string EDIPayerRegions => ResourceManager.GetString(nameof(EDIPayerRegions), resourceCulture);
        /// <summary>
        /// The 14 is part of the key itself, so the resource entry must be named EDIPayers14 for
        /// this read to find it.
        /// </summary>
        internal static string EDIPayers14 => ResourceManager.GetString(nameof(EDIPayers14), resourceCulture);
        internal static string EDIPayerTypes => ResourceManager.GetString(nameof(EDIPayerTypes), resourceCulture);
        internal static string EDIPayerVersion => ResourceManager.GetString(nameof(EDIPayerVersion), resourceCulture);
        internal static string EDIReceivers => ResourceManager.GetString(nameof(EDIReceivers), resourceCulture);
        internal static string EDIRegions => ResourceManager.GetString(nameof(EDIRegions), resourceCulture);
        /// <summary>
        /// A missing key yields null rather than an exception, so callers see null from any
        /// property whose entry is absent.
        /// </summary>
        internal static string EDIServices => ResourceManager.GetString(nameof(EDIServices), resourceCulture);
    }

}
