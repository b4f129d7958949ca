/*
 * Collection of material entries indexed by BmNr; Copy returns the same instance, so copies share
 * their entries.
 */
using System;
using LanbeVio.DataTypes;

namespace LanbeVio.External.Eurobau
{
    [Serializable]
    public class EurobauMaterialCol : AvaCollection<EurobauMaterial>
    {
        public EurobauMaterialCol() : base(true) { }
        protected override AvaCollection<EurobauMaterial> GetCollectionConstructor()
        {
            return new EurobauMaterialCol();
        }
        protected override EurobauMaterial Copy(EurobauMaterial item)
        {
            return item;
        }
    }
}
