/*
 * Keyed equipment collection whose Copy hands back the item itself, not a new EurobauGeraet,
 * unlike the version collection.
 */
using LanbeVio.DataTypes;

namespace LanbeVio.External.Eurobau;

[Serializable]
public class EurobauGeraetCol : AvaCollection<EurobauGeraet>
{
    public EurobauGeraetCol() : base(true) { }

    protected override AvaCollection<EurobauGeraet> GetCollectionConstructor() => new EurobauGeraetCol();

    protected override EurobauGeraet Copy(EurobauGeraet item) => item;
}
