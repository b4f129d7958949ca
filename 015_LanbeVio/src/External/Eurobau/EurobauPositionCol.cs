/*
 * Collection of positions indexed by Positionsnummer; Copy returns the same instance, so copied
 * collections share their position objects.
 */
using LanbeVio.DataTypes;

namespace LanbeVio.External.Eurobau
{
    public class EurobauPositionCol : AvaCollection<EurobauPosition>
    {
        public EurobauPositionCol() : base(true) { }
        protected override AvaCollection<EurobauPosition> GetCollectionConstructor()
        {
            return new EurobauPositionCol();
        }
        protected override EurobauPosition Copy(EurobauPosition item)
        {
            return item;
        }
    }
}
