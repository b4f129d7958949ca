/*
 * Specializes AvaCollection for NachtragsInformation by overriding two of its hooks: one builds an
 * empty collection of this type, the other copies an item through the NachtragsInformation copy
 * constructor.
 */
using System;

namespace LanbeVio.DataTypes.Project.Kenndaten.Gaeb;

[Serializable]
public class NachtragsInformationCollection : AvaCollection<NachtragsInformation>
{
    public NachtragsInformationCollection()
        : base(true) { }

    public NachtragsInformationCollection(AvaCollection<NachtragsInformation> bgCol)
        : base(bgCol) { }

    protected override AvaCollection<NachtragsInformation> GetCollectionConstructor()
    {
        return new NachtragsInformationCollection();
    }

    protected override NachtragsInformation Copy(NachtragsInformation item)
    {
        return new NachtragsInformation(item);
    }
}
