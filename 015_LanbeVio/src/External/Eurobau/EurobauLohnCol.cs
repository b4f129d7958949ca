/*
 * Collection of wage entries indexed by BmNr; Copy returns the same instance, so copies share
 * their entries.
 */
using System;
using LanbeVio.DataTypes;

namespace LanbeVio.External.Eurobau
{
    [Serializable]
    public class EurobauLohnCol : AvaCollection<EurobauLohn>
    {
        public EurobauLohnCol() : base(true) { }
        protected override AvaCollection<EurobauLohn> GetCollectionConstructor()
        {
            return new EurobauLohnCol();
        }
        protected override EurobauLohn Copy(EurobauLohn item)
        {
            return item;
        }
    }
}
