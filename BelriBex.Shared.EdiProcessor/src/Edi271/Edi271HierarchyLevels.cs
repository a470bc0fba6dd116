/*
 * Numbers the four 271 hierarchy levels from 1 to 4, so the default zero names no member.
 */
namespace BelriBex.Shared.EdiProcessor.Edi271
{
    public enum Edi271HierarchyLevels
    {
        InformationSourceLevelHierarchyLevelID = 1,
        InformationReceiverLevelHierarchyLevelID = 2,
        SubscriberLevelHierarchyLevelID = 3,
        DependentLevelHierarchyLevelID = 4
    }
}
