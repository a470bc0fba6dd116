using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using BelriBex.Common;
using BelriBex.Shared.DataAccess;
using BelriBex.Shared.Forms;
using BelriBex.System.Resources.Database.Quadero.Shared._16;
using BelriBex.System.Resources.Database.Quadero.Shared._17;
using Advantage.Data.Provider;

namespace BelriBex.System.Resources.Database.Quadero.Shared._16
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class SharedTableIndexesQuaderoV16
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal SharedTableIndexesQuaderoV16()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BelriBex.System.Resources.Database.Quadero.Shared._16.SharedTableIndexesQuaderoV16", typeof(SharedTableIndexesQuaderoV16).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        #region Static Properties (25)

        internal static string BelriBexConfigurations_IDX
        {
            get { return ResourceManager.GetString("BelriBexConfigurations_IDX", resourceCulture); }
        }

        internal static string BelriBexConfigurationTypes_IDX
        {
            get { return ResourceManager.GetString("BelriBexConfigurationTypes_IDX", resourceCulture); }
        }

        internal static string EDICodeDescriptions_IDX
        {
            get { return ResourceManager.GetString("EDICodeDescriptions_IDX", resourceCulture); }
        }

        internal static string EDIFlags_IDX
        {
            get { return ResourceManager.GetString("EDIFlags_IDX", resourceCulture); }
        }

        internal static string EDIMessageDataMappings_IDX
        {
            get { return ResourceManager.GetString("EDIMessageDataMappings_IDX", resourceCulture); }
        }

        internal static string EDIMessageFieldMappings_IDX
        {
            get { return ResourceManager.GetString("EDIMessageFieldMappings_IDX", resourceCulture); }
        }

        internal static string EDIMessageFieldMappingsFld_IDX
        {
            get { return ResourceManager.GetString("EDIMessageFieldMappingsFld_IDX", resourceCulture); }
        }

        internal static string EDIMessagePayerDataMappings_IDX
        {
            get { return ResourceManager.GetString("EDIMessagePayerDataMappings_IDX", resourceCulture); }
        }

        internal static string EDIMessagePayerTemplates_IDX
        {
            get { return ResourceManager.GetString("EDIMessagePayerTemplates_IDX", resourceCulture); }
        }

        internal static string EDIMessageTemplates_IDX
        {
            get { return ResourceManager.GetString("EDIMessageTemplates_IDX", resourceCulture); }
        }

        internal static string EDIMessageTemplateTypes_IDX
        {
            get { return ResourceManager.GetString("EDIMessageTemplateTypes_IDX", resourceCulture); }
        }

        internal static string EDIMessageTypes_IDX
        {
            get { return ResourceManager.GetString("EDIMessageTypes_IDX", resourceCulture); }
        }

        internal static string EDIReceivers_IDX
        {
            get { return ResourceManager.GetString("EDIReceivers_IDX", resourceCulture); }
        }

        internal static string EDIServices_IDX
        {
            get { return ResourceManager.GetString("EDIServices_IDX", resourceCulture); }
        }

        internal static string MasterPayers_IDX
        {
            get { return ResourceManager.GetString("MasterPayers_IDX", resourceCulture); }
        }

        internal static string PayerTypes_IDX
        {
            get { return ResourceManager.GetString("PayerTypes_IDX", resourceCulture); }
        }

        internal static string Regions_IDX
        {
            get { return ResourceManager.GetString("Regions_IDX", resourceCulture); }
        }

        internal static string Subsidiaries_IDX
        {
            get { return ResourceManager.GetString("Subsidiaries_IDX", resourceCulture); }
        }

        internal static string SubsidiaryEDIConfigurationFlags_IDX
        {
            get { return ResourceManager.GetString("SubsidiaryEDIConfigurationFlags_IDX", resourceCulture); }
        }

        internal static string SubsidiaryEDIConfigurationFlagsFlag_IDX
        {
            get { return ResourceManager.GetString("SubsidiaryEDIConfigurationFlagsFlag_IDX", resourceCulture); }
        }

        internal static string SubsidiaryEDIConfigurations_IDX
        {
            get { return ResourceManager.GetString("SubsidiaryEDIConfigurations_IDX", resourceCulture); }
        }

        internal static string SubsidiaryRegions_IDX
        {
            get { return ResourceManager.GetString("SubsidiaryRegions_IDX", resourceCulture); }
        }

        internal static string SubsidiaryRegionsRegion_IDX
        {
            get { return ResourceManager.GetString("SubsidiaryRegionsRegion_IDX", resourceCulture); }
        }

        internal static string TaxonomyCodes_IDX
        {
            get { return ResourceManager.GetString("TaxonomyCodes_IDX", resourceCulture); }
        }

        internal static string TaxonomyCodesTypeClassSpecial_IDX
        {
            get { return ResourceManager.GetString("TaxonomyCodesTypeClassSpecial_IDX", resourceCulture); }
        }

        #endregion Static Properties 
    }
}

namespace BelriBex.System.Resources.Database.Quadero.Shared._17
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class SharedProcsQuaderoV17
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal SharedProcsQuaderoV17()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BelriBex.System.Resources.Database.Quadero.Shared._17.SharedProcsQuaderoV17", typeof(SharedProcsQuaderoV17).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        #region Static Properties (31)

        internal static string spSelectBelriBexConfiguration_All
        {
            get { return ResourceManager.GetString("spSelectBelriBexConfiguration_All", resourceCulture); }
        }

        internal static string spSelectBelriBexConfiguration_GetNextInterchangeCtlNumber
        {
            get { return ResourceManager.GetString("spSelectBelriBexConfiguration_GetNextInterchangeCtlNumber", resourceCulture); }
        }

        internal static string spSelectEDICodeDescriptions
        {
            get { return ResourceManager.GetString("spSelectEDICodeDescriptions", resourceCulture); }
        }

        internal static string spSelectEDIPayer
        {
            get { return ResourceManager.GetString("spSelectEDIPayer", resourceCulture); }
        }

        internal static string spSelectEDIPayerFlagsForEligibility
        {
            get { return ResourceManager.GetString("spSelectEDIPayerFlagsForEligibility", resourceCulture); }
        }

        internal static string spSelectEDIReceiver
        {
            get { return ResourceManager.GetString("spSelectEDIReceiver", resourceCulture); }
        }

        internal static string spSelectLastDataUpdate
        {
            get { return ResourceManager.GetString("spSelectLastDataUpdate", resourceCulture); }
        }

        internal static string spSelectPayerEdiMessageTemplate
        {
            get { return ResourceManager.GetString("spSelectPayerEdiMessageTemplate", resourceCulture); }
        }

        internal static string spSelectPayerEdiMessageTemplateFieldMappings
        {
            get { return ResourceManager.GetString("spSelectPayerEdiMessageTemplateFieldMappings", resourceCulture); }
        }

        internal static string spUpdateBelriBexConfigurations
        {
            get { return ResourceManager.GetString("spUpdateBelriBexConfigurations", resourceCulture); }
        }

        internal static string spUpdateBelriBexConfigurationTypes
        {
            get { return ResourceManager.GetString("spUpdateBelriBexConfigurationTypes", resourceCulture); }
        }

        internal static string spUpdateEDICodeDescriptions
        {
            get { return ResourceManager.GetString("spUpdateEDICodeDescriptions", resourceCulture); }
        }

        internal static string spUpdateEDIFlags
        {
            get { return ResourceManager.GetString("spUpdateEDIFlags", resourceCulture); }
        }

        internal static string spUpdateEDIMessageDataMappings
        {
            get { return ResourceManager.GetString("spUpdateEDIMessageDataMappings", resourceCulture); }
        }

        internal static string spUpdateEDIMessageFieldMappings
        {
            get { return ResourceManager.GetString("spUpdateEDIMessageFieldMappings", resourceCulture); }
        }

        internal static string spUpdateEDIMessagePayerDataMappings
        {
            get { return ResourceManager.GetString("spUpdateEDIMessagePayerDataMappings", resourceCulture); }
        }

        internal static string spUpdateEDIMessagePayerTemplates
        {
            get { return ResourceManager.GetString("spUpdateEDIMessagePayerTemplates", resourceCulture); }
        }

        internal static string spUpdateEDIMessageTemplates
        {
            get { return ResourceManager.GetString("spUpdateEDIMessageTemplates", resourceCulture); }
        }

        internal static string spUpdateEDIMessageTemplateTypes
        {
            get { return ResourceManager.GetString("spUpdateEDIMessageTemplateTypes", resourceCulture); }
        }

        internal static string spUpdateEDIMessageTypes
        {
            get { return ResourceManager.GetString("spUpdateEDIMessageTypes", resourceCulture); }
        }

        internal static string spUpdateEDIReceivers
        {
            get { return ResourceManager.GetString("spUpdateEDIReceivers", resourceCulture); }
        }

        internal static string spUpdateEDIServices
        {
            get { return ResourceManager.GetString("spUpdateEDIServices", resourceCulture); }
        }

        internal static string spUpdateLastDataUpdate
        {
            get { return ResourceManager.GetString("spUpdateLastDataUpdate", resourceCulture); }
        }

        internal static string spUpdateMasterPayers
        {
            get { return ResourceManager.GetString("spUpdateMasterPayers", resourceCulture); }
        }

        internal static string spUpdatePayerTypes
        {
            get { return ResourceManager.GetString("spUpdatePayerTypes", resourceCulture); }
        }

        internal static string spUpdateRegions
        {
            get { return ResourceManager.GetString("spUpdateRegions", resourceCulture); }
        }

        internal static string spUpdateSubsidiaries
        {
            get { return ResourceManager.GetString("spUpdateSubsidiaries", resourceCulture); }
        }

        internal static string spUpdateSubsidiaryEDIConfigurationFlags
        {
            get { return ResourceManager.GetString("spUpdateSubsidiaryEDIConfigurationFlags", resourceCulture); }
        }

        internal static string spUpdateSubsidiaryEDIConfigurations
        {
            get { return ResourceManager.GetString("spUpdateSubsidiaryEDIConfigurations", resourceCulture); }
        }

        internal static string spUpdateSubsidiaryRegions
        {
            get { return ResourceManager.GetString("spUpdateSubsidiaryRegions", resourceCulture); }
        }

        internal static string spUpdateTaxonomyCodes
        {
            get { return ResourceManager.GetString("spUpdateTaxonomyCodes", resourceCulture); }
        }

        #endregion Static Properties 
    }
}

namespace BelriBex.System.Resources.Database.Quadero.Shared._17
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class DropStoredProcsQuaderoV17
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal DropStoredProcsQuaderoV17()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BelriBex.System.Resources.Database.Quadero.Shared._17.DropStoredProcsQuaderoV17", typeof(DropStoredProcsQuaderoV17).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        #region Static Properties (9)

        internal static string spUpdateBelriBexConfiguration
        {
            get { return ResourceManager.GetString("spUpdateBelriBexConfiguration", resourceCulture); }
        }

        internal static string spUpdateEDIPayerDetails
        {
            get { return ResourceManager.GetString("spUpdateEDIPayerDetails", resourceCulture); }
        }

        internal static string spUpdateEDIPayerFlags
        {
            get { return ResourceManager.GetString("spUpdateEDIPayerFlags", resourceCulture); }
        }

        internal static string spUpdateEDIPayerReceivers
        {
            get { return ResourceManager.GetString("spUpdateEDIPayerReceivers", resourceCulture); }
        }

        internal static string spUpdateEDIPayerRegions
        {
            get { return ResourceManager.GetString("spUpdateEDIPayerRegions", resourceCulture); }
        }

        internal static string spUpdateEDIPayers14
        {
            get { return ResourceManager.GetString("spUpdateEDIPayers14", resourceCulture); }
        }

        internal static string spUpdateEDIPayerTypes
        {
            get { return ResourceManager.GetString("spUpdateEDIPayerTypes", resourceCulture); }
        }

        internal static string spUpdateEDIPayerVersion
        {
            get { return ResourceManager.GetString("spUpdateEDIPayerVersion", resourceCulture); }
        }

        internal static string spUpdateEDIRegions
        {
            get { return ResourceManager.GetString("spUpdateEDIRegions", resourceCulture); }
        }

        #endregion Static Properties 
    }
}

namespace BelriBex.System.Resources.Database.Quadero.Shared._17
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class SharedTablesQuaderoV17
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal SharedTablesQuaderoV17()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BelriBex.System.Resources.Database.Quadero.Shared._17.SharedTablesQuaderoV17", typeof(SharedTablesQuaderoV17).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        #region Static Properties (24)

        internal static string BelriBexConfigurations
        {
            get { return ResourceManager.GetString("BelriBexConfigurations", resourceCulture); }
        }

        internal static string BelriBexConfigurationTypes
        {
            get { return ResourceManager.GetString("BelriBexConfigurationTypes", resourceCulture); }
        }

        internal static string EDICodeDescriptions
        {
            get { return ResourceManager.GetString("EDICodeDescriptions", resourceCulture); }
        }

        internal static string EDIFlags
        {
            get { return ResourceManager.GetString("EDIFlags", resourceCulture); }
        }

        internal static string EDIMessageDataMappings
        {
            get { return ResourceManager.GetString("EDIMessageDataMappings", resourceCulture); }
        }

        internal static string EDIMessageFieldMappings
        {
            get { return ResourceManager.GetString("EDIMessageFieldMappings", resourceCulture); }
        }

        internal static string EDIMessagePayerDataMappings
        {
            get { return ResourceManager.GetString("EDIMessagePayerDataMappings", resourceCulture); }
        }

        internal static string EDIMessagePayerTemplates
        {
            get { return ResourceManager.GetString("EDIMessagePayerTemplates", resourceCulture); }
        }

        internal static string EDIMessageTemplates
        {
            get { return ResourceManager.GetString("EDIMessageTemplates", resourceCulture); }
        }

        internal static string EDIMessageTemplateTypes
        {
            get { return ResourceManager.GetString("EDIMessageTemplateTypes", resourceCulture); }
        }

        internal static string EDIMessageTypes
        {
            get { return ResourceManager.GetString("EDIMessageTypes", resourceCulture); }
        }

        internal static string EDIReceivers
        {
            get { return ResourceManager.GetString("EDIReceivers", resourceCulture); }
        }

        internal static string EDIServices
        {
            get { return ResourceManager.GetString("EDIServices", resourceCulture); }
        }

        internal static string HL7Smack
        {
            get { return ResourceManager.GetString("HL7Smack", resourceCulture); }
        }

        internal static string HL7SmackSettings
        {
            get { return ResourceManager.GetString("HL7SmackSettings", resourceCulture); }
        }

        internal static string MasterPayers
        {
            get { return ResourceManager.GetString("MasterPayers", resourceCulture); }
        }

        internal static string PayerTypes
        {
            get { return ResourceManager.GetString("PayerTypes", resourceCulture); }
        }

        internal static string Regions
        {
            get { return ResourceManager.GetString("Regions", resourceCulture); }
        }

        internal static string Subsidiaries
        {
            get { return ResourceManager.GetString("Subsidiaries", resourceCulture); }
        }

        internal static string SubsidiaryEDIConfigurationFlags
        {
            get { return ResourceManager.GetString("SubsidiaryEDIConfigurationFlags", resourceCulture); }
        }

        internal static string SubsidiaryEDIConfigurations
        {
            get { return ResourceManager.GetString("SubsidiaryEDIConfigurations", resourceCulture); }
        }

        internal static string SubsidiaryRegions
        {
            get { return ResourceManager.GetString("SubsidiaryRegions", resourceCulture); }
        }

        internal static string TaxonomyCodes
        {
            get { return ResourceManager.GetString("TaxonomyCodes", resourceCulture); }
        }

        internal static string ZAddSubsidiaryEDIConfigurationsColumn
        {
            get { return ResourceManager.GetString("ZAddSubsidiaryEDIConfigurationsColumn", resourceCulture); }
        }

        #endregion Static Properties 
    }
}

namespace BelriBex.System.Resources.Database.Quadero.Shared._17
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class SharedTableDefaultsQuaderoV17
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal SharedTableDefaultsQuaderoV17()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BelriBex.System.Resources.Database.Quadero.Shared._17.SharedTableDefaultsQuaderoV17", typeof(SharedTableDefaultsQuaderoV17).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        #region Static Properties (24)

        internal static string FillBelriBexConfigurations
        {
            get { return ResourceManager.GetString("FillBelriBexConfigurations", resourceCulture); }
        }

        internal static string FillBelriBexConfigurationTypes
        {
            get { return ResourceManager.GetString("FillBelriBexConfigurationTypes", resourceCulture); }
        }

        internal static string FillEDICodeDescriptions
        {
            get { return ResourceManager.GetString("FillEDICodeDescriptions", resourceCulture); }
        }

        internal static string FillEDIFlags
        {
            get { return ResourceManager.GetString("FillEDIFlags", resourceCulture); }
        }

        internal static string FillEDIMessageDataMappings
        {
            get { return ResourceManager.GetString("FillEDIMessageDataMappings", resourceCulture); }
        }

        internal static string FillEDIMessageFieldMappings
        {
            get { return ResourceManager.GetString("FillEDIMessageFieldMappings", resourceCulture); }
        }

        internal static string FillEDIMessagePayerDataMappings
        {
            get { return ResourceManager.GetString("FillEDIMessagePayerDataMappings", resourceCulture); }
        }

        internal static string FillEDIMessagePayerTemplates
        {
            get { return ResourceManager.GetString("FillEDIMessagePayerTemplates", resourceCulture); }
        }

        internal static string FillEDIMessageTemplates
        {
            get { return ResourceManager.GetString("FillEDIMessageTemplates", resourceCulture); }
        }

        internal static string FillEDIMessageTemplateTypes
        {
            get { return ResourceManager.GetString("FillEDIMessageTemplateTypes", resourceCulture); }
        }

        internal static string FillEDIMessageTypes
        {
            get { return ResourceManager.GetString("FillEDIMessageTypes", resourceCulture); }
        }

        internal static string FillEDIReceivers
        {
            get { return ResourceManager.GetString("FillEDIReceivers", resourceCulture); }
        }

        internal static string FillEDIServices
        {
            get { return ResourceManager.GetString("FillEDIServices", resourceCulture); }
        }

        internal static string FillHL7SmackSettings
        {
            get { return ResourceManager.GetString("FillHL7SmackSettings", resourceCulture); }
        }

        internal static string FillMasterPayers
        {
            get { return ResourceManager.GetString("FillMasterPayers", resourceCulture); }
        }

        internal static string FillPayerTypes
        {
            get { return ResourceManager.GetString("FillPayerTypes", resourceCulture); }
        }

        internal static string FillRegions
        {
            get { return ResourceManager.GetString("FillRegions", resourceCulture); }
        }

        internal static string FillSubsidiaries
        {
            get { return ResourceManager.GetString("FillSubsidiaries", resourceCulture); }
        }

        internal static string FillSubsidiariesClaims
        {
            get { return ResourceManager.GetString("FillSubsidiariesClaims", resourceCulture); }
        }

        internal static string FillSubsidiaryEDIConfigurationFlags
        {
            get { return ResourceManager.GetString("FillSubsidiaryEDIConfigurationFlags", resourceCulture); }
        }

        internal static string FillSubsidiaryEDIConfigurations
        {
            get { return ResourceManager.GetString("FillSubsidiaryEDIConfigurations", resourceCulture); }
        }

        internal static string FillSubsidiaryEDIConfigurationsClaims
        {
            get { return ResourceManager.GetString("FillSubsidiaryEDIConfigurationsClaims", resourceCulture); }
        }

        internal static string FillSubsidiaryRegions
        {
            get { return ResourceManager.GetString("FillSubsidiaryRegions", resourceCulture); }
        }

        internal static string FillTaxonomyCodes
        {
            get { return ResourceManager.GetString("FillTaxonomyCodes", resourceCulture); }
        }

        #endregion Static Properties 
    }
}

namespace BelriBex.System.Resources.Database.Quadero.Shared._17
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class DropTablesQuaderoV17
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal DropTablesQuaderoV17()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BelriBex.System.Resources.Database.Quadero.Shared._17.DropTablesQuaderoV17", typeof(DropTablesQuaderoV17).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        #region Static Properties (9)

        internal static string BelriBexConfiguration
        {
            get { return ResourceManager.GetString("BelriBexConfiguration", resourceCulture); }
        }

        internal static string EDIPayerDetails
        {
            get { return ResourceManager.GetString("EDIPayerDetails", resourceCulture); }
        }

        internal static string EDIPayerFlags
        {
            get { return ResourceManager.GetString("EDIPayerFlags", resourceCulture); }
        }

        internal static string EDIPayerReceivers
        {
            get { return ResourceManager.GetString("EDIPayerReceivers", resourceCulture); }
        }

        internal static string EDIPayerRegions
        {
            get { return ResourceManager.GetString("EDIPayerRegions", resourceCulture); }
        }

        internal static string EDIPayers14
        {
            get { return ResourceManager.GetString("EDIPayers14", resourceCulture); }
        }

        internal static string EDIPayerTypes
        {
            get { return ResourceManager.GetString("EDIPayerTypes", resourceCulture); }
        }

        internal static string EDIPayerVersion
        {
            get { return ResourceManager.GetString("EDIPayerVersion", resourceCulture); }
        }

        internal static string EDIRegions
        {
            get { return ResourceManager.GetString("EDIRegions", resourceCulture); }
        }

        #endregion Static Properties 
    }
}
