/*
 * Reads two embedded resource sets through static classes whose property names are the keys. One
 * set is keyed by procedure names starting with spSelect or spUpdate, the other by index names
 * ending in _IDX. Each class creates its own ResourceManager on first use, then looks keys up in
 * its own Culture, or in the current UI culture while that is null. The update keys line up one to
 * one with the 21 table keys of the _14 accessors, plus spUpdateLastDataUpdate. The index keys
 * cover those same tables, some with a second key.
 */
namespace BelriBex.System.Resources.Database.Quadero.Shared._15 {

    /// <summary>
    /// Holds 31 keys, 9 select entries followed by 22 update entries; each property returns
    /// whatever text the resource holds, with no processing here.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class SharedProcsQuaderoV15 {
        /// <summary>
        /// Set by the first ResourceManager read and reused afterwards by all 31 properties.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Null until Culture is set; while null, lookups use the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SharedProcsQuaderoV15() {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    // The base name is a literal and is not derived from the class, so renaming or
                    // moving the class means editing it by hand to keep finding the embedded
                    // resource.
                    resourceMan = new global::System.Resources.ResourceManager(
                        "BelriBex.System.Resources.Database.Quadero.Shared._15.SharedProcsQuaderoV15",
                        typeof(SharedProcsQuaderoV15).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Static setter: the value governs every later read of this class's properties across the
        /// process.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Long names are split over two lines only for layout; the key is still the full member
        /// name produced by nameof.
        /// </summary>
        internal static string spSelectBelriBexConfiguration_All =>
            ResourceManager.GetString(nameof(spSelectBelriBexConfiguration_All), resourceCulture);
        /// <summary>
        /// nameof yields the bare member name, so the key looked up includes the whole suffix after
        /// the underscore.
        /// </summary>
        internal static string spSelectBelriBexConfiguration_GetNextInterchangeCtlNumber =>
            ResourceManager.GetString(nameof(spSelectBelriBexConfiguration_GetNextInterchangeCtlNumber), resourceCulture);
        internal static string spSelectEDICodeDescriptions => ResourceManager.GetString(nameof(spSelectEDICodeDescriptions), resourceCulture);
        internal static string spSelectEDIPayer => ResourceManager.GetString(nameof(spSelectEDIPayer), resourceCulture);
        internal static string spSelectEDIPayerFlagsForEligibility => ResourceManager.GetString(nameof(spSelectEDIPayerFlagsForEligibility), resourceCulture);
        internal static string spSelectEDIReceiver => ResourceManager.GetString(nameof(spSelectEDIReceiver), resourceCulture);
        /// <summary>
        /// This select key pairs with spUpdateLastDataUpdate below; neither has a matching table
        /// key in the _14 accessors.
        /// </summary>
        internal static string spSelectLastDataUpdate => ResourceManager.GetString(nameof(spSelectLastDataUpdate), resourceCulture);
        internal static string spSelectPayerEdiMessageTemplate => ResourceManager.GetString(nameof(spSelectPayerEdiMessageTemplate), resourceCulture);
        internal static string spSelectPayerEdiMessageTemplateFieldMappings =>
            ResourceManager.GetString(nameof(spSelectPayerEdiMessageTemplateFieldMappings), resourceCulture);
        /// <summary>
        /// Update keys are spUpdate plus a table key, for example spUpdateRegions for Regions.
        /// </summary>
        internal static string spUpdateBelriBexConfigurations => ResourceManager.GetString(nameof(spUpdateBelriBexConfigurations), resourceCulture);
        internal static string spUpdateBelriBexConfigurationTypes => ResourceManager.GetString(nameof(spUpdateBelriBexConfigurationTypes), resourceCulture);
        internal static string spUpdateEDICodeDescriptions => ResourceManager.GetString(nameof(spUpdateEDICodeDescriptions), resourceCulture);
        internal static string spUpdateEDIFlags => ResourceManager.GetString(nameof(spUpdateEDIFlags), resourceCulture);
        internal static string spUpdateEDIMessageDataMappings => ResourceManager.GetString(nameof(spUpdateEDIMessageDataMappings), resourceCulture);
        internal static string spUpdateEDIMessageFieldMappings => ResourceManager.GetString(nameof(spUpdateEDIMessageFieldMappings), resourceCulture);
        internal static string spUpdateEDIMessagePayerDataMappings => ResourceManager.GetString(nameof(spUpdateEDIMessagePayerDataMappings), resourceCulture);
        internal static string spUpdateEDIMessagePayerTemplates => ResourceManager.GetString(nameof(spUpdateEDIMessagePayerTemplates), resourceCulture);
        internal static string spUpdateEDIMessageTemplateTypes => ResourceManager.GetString(nameof(spUpdateEDIMessageTemplateTypes), resourceCulture);
        internal static string spUpdateEDIMessageTemplates => ResourceManager.GetString(nameof(spUpdateEDIMessageTemplates), resourceCulture);
        internal static string spUpdateEDIMessageTypes => ResourceManager.GetString(nameof(spUpdateEDIMessageTypes), resourceCulture);
        internal static string spUpdateEDIReceivers => ResourceManager.GetString(nameof(spUpdateEDIReceivers), resourceCulture);
        internal static string spUpdateEDIServices => ResourceManager.GetString(nameof(spUpdateEDIServices), resourceCulture);
        /// <summary>
        /// The only update key whose suffix is not one of the 21 table names of the _14 accessors.
        /// </summary>
        internal static string spUpdateLastDataUpdate => ResourceManager.GetString(nameof(spUpdateLastDataUpdate), resourceCulture);
        internal static string spUpdateMasterPayers => ResourceManager.GetString(nameof(spUpdateMasterPayers), resourceCulture);
        internal static string spUpdatePayerTypes => ResourceManager.GetString(nameof(spUpdatePayerTypes), resourceCulture);
        internal static string spUpdateRegions => ResourceManager.GetString(nameof(spUpdateRegions), resourceCulture);
        internal static string spUpdateSubsidiaries => ResourceManager.GetString(nameof(spUpdateSubsidiaries), resourceCulture);
        internal static string spUpdateSubsidiaryEDIConfigurationFlags => ResourceManager.GetString(nameof(spUpdateSubsidiaryEDIConfigurationFlags), resourceCulture);
        internal static string spUpdateSubsidiaryEDIConfigurations => ResourceManager.GetString(nameof(spUpdateSubsidiaryEDIConfigurations), resourceCulture);
        internal static string spUpdateSubsidiaryRegions => ResourceManager.GetString(nameof(spUpdateSubsidiaryRegions), resourceCulture);
        /// <summary>
        /// Last of the 22 update keys; a new entry in the resource file has no property until one
        /// with the same name is added here.
        /// </summary>
        internal static string spUpdateTaxonomyCodes => ResourceManager.GetString(nameof(spUpdateTaxonomyCodes), resourceCulture);
    }

    /// <summary>
    /// Index accessor with 26 keys: one _IDX entry per table key of the _14 accessors, plus five
    /// more that add an extra word before _IDX, such as Fld or Region.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class SharedTableIndexesQuaderoV15 {
        /// <summary>
        /// Separate from the procedure class's manager; reading one class never creates the
        /// other's.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SharedTableIndexesQuaderoV15() {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    // This base name must match the embedded resource name exactly, or the first
                    // GetString call throws MissingManifestResourceException.
                    resourceMan = new global::System.Resources.ResourceManager(
                        "BelriBex.System.Resources.Database.Quadero.Shared._15.SharedTableIndexesQuaderoV15",
                        typeof(SharedTableIndexesQuaderoV15).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Setting this does not change SharedProcsQuaderoV15.Culture; each class keeps its own
        /// culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// The key is the table key plus _IDX, so BelriBexConfigurations becomes
        /// BelriBexConfigurations_IDX.
        /// </summary>
        internal static string BelriBexConfigurations_IDX => ResourceManager.GetString(nameof(BelriBexConfigurations_IDX), resourceCulture);
        internal static string BelriBexConfigurationTypes_IDX => ResourceManager.GetString(nameof(BelriBexConfigurationTypes_IDX), resourceCulture);
        internal static string EDICodeDescriptions_IDX => ResourceManager.GetString(nameof(EDICodeDescriptions_IDX), resourceCulture);
        internal static string EDIFlags_IDX => ResourceManager.GetString(nameof(EDIFlags_IDX), resourceCulture);
        internal static string EDIMessageDataMappings_IDX => ResourceManager.GetString(nameof(EDIMessageDataMappings_IDX), resourceCulture);
        internal static string EDIMessageFieldMappings_IDX => ResourceManager.GetString(nameof(EDIMessageFieldMappings_IDX), resourceCulture);
        /// <summary>
        /// A second key for the same table as EDIMessageFieldMappings_IDX above, told apart only by
        /// the Fld word in its name.
        /// </summary>
        internal static string EDIMessageFieldMappingsFld_IDX => ResourceManager.GetString(nameof(EDIMessageFieldMappingsFld_IDX), resourceCulture);
        internal static string EDIMessagePayerDataMappings_IDX => ResourceManager.GetString(nameof(EDIMessagePayerDataMappings_IDX), resourceCulture);
        internal static string EDIMessagePayerTemplates_IDX => ResourceManager.GetString(nameof(EDIMessagePayerTemplates_IDX), resourceCulture);
        internal static string EDIMessageTemplates_IDX => ResourceManager.GetString(nameof(EDIMessageTemplates_IDX), resourceCulture);
        internal static string EDIMessageTemplateTypes_IDX => ResourceManager.GetString(nameof(EDIMessageTemplateTypes_IDX), resourceCulture);
        internal static string EDIMessageTypes_IDX => ResourceManager.GetString(nameof(EDIMessageTypes_IDX), resourceCulture);
        internal static string EDIReceivers_IDX => ResourceManager.GetString(nameof(EDIReceivers_IDX), resourceCulture);
        internal static string EDIServices_IDX => ResourceManager.GetString(nameof(EDIServices_IDX), resourceCulture);
        internal static string MasterPayers_IDX => ResourceManager.GetString(nameof(MasterPayers_IDX), resourceCulture);
        internal static string PayerTypes_IDX => ResourceManager.GetString(nameof(PayerTypes_IDX), resourceCulture);
        internal static string Regions_IDX => ResourceManager.GetString(nameof(Regions_IDX), resourceCulture);
        internal static string Subsidiaries_IDX => ResourceManager.GetString(nameof(Subsidiaries_IDX), resourceCulture);
        /// <summary>
        /// An extra key for the Subsidiaries table alongside Subsidiaries_IDX, read exactly as
        /// spelled here.
        /// </summary>
        internal static string SubsidiariesMstPayer_IDX => ResourceManager.GetString(nameof(SubsidiariesMstPayer_IDX), resourceCulture);
        internal static string SubsidiaryEDIConfigurationFlags_IDX => ResourceManager.GetString(nameof(SubsidiaryEDIConfigurationFlags_IDX), resourceCulture);
        internal static string SubsidiaryEDIConfigurationFlagsFlag_IDX => ResourceManager.GetString(nameof(SubsidiaryEDIConfigurationFlagsFlag_IDX), resourceCulture);
        internal static string SubsidiaryEDIConfigurations_IDX => ResourceManager.GetString(nameof(SubsidiaryEDIConfigurations_IDX), resourceCulture);
        internal static string SubsidiaryRegions_IDX => ResourceManager.GetString(nameof(SubsidiaryRegions_IDX), resourceCulture);
        internal static string SubsidiaryRegionsRegion_IDX => ResourceManager.GetString(nameof(SubsidiaryRegionsRegion_IDX), resourceCulture);
        internal static string TaxonomyCodes_IDX => ResourceManager.GetString(nameof(TaxonomyCodes_IDX), resourceCulture);
        /// <summary>
        /// Last of the 26 index keys; a missing entry returns null, so a caller that expects text
        /// must handle null.
        /// </summary>
        internal static string TaxonomyCodesTypeClassSpecial_IDX => ResourceManager.GetString(nameof(TaxonomyCodesTypeClassSpecial_IDX), resourceCulture);
    }

}
