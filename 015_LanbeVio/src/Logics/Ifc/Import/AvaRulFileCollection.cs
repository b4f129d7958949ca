/*
 * Collection of AvaRuleFile items that gives the generic base a factory for a new, empty
 * collection of this type and a per-item copy through the AvaRuleFile copy constructor.
 */
using LanbeVio.DataTypes;

namespace LanbeVio.Logics.Ifc.Import;

public class AvaRulFileCollection : AvaCollection<AvaRuleFile>
{       
    protected override AvaCollection<AvaRuleFile> GetCollectionConstructor()
    {
        return new AvaRulFileCollection();
    }

    protected override AvaRuleFile Copy(AvaRuleFile item)
    {
        return new AvaRuleFile(item);
    }

    public AvaRulFileCollection() : base(true)
    {
    }
}
