/*
 * Keyed collection of data versions whose Copy builds a new EurobauDataVersion through the copy
 * constructor instead of returning the same instance.
 */
using LanbeVio.DataTypes;

namespace LanbeVio.External.Eurobau;

[Serializable]
public class EurobauDataVersionCollection : AvaCollection<EurobauDataVersion>
{
    public EurobauDataVersionCollection() : base(true) { }

    protected override AvaCollection<EurobauDataVersion> GetCollectionConstructor() => new EurobauDataVersionCollection();

    protected override EurobauDataVersion Copy(EurobauDataVersion item) => new EurobauDataVersion(item);
}
