/*
 * Collection of subcontractor entries indexed by BmNr; Copy hands back the same instance, so
 * copied collections share their entries.
 */
using System;
using LanbeVio.DataTypes;

namespace LanbeVio.External.Eurobau
{
    [Serializable]
    public class EurobauNachunternehmerCol : AvaCollection<EurobauNachunternehmer>
    {
        public EurobauNachunternehmerCol() : base(true) { }
        protected override AvaCollection<EurobauNachunternehmer> GetCollectionConstructor()
        {
            return new EurobauNachunternehmerCol();
        }
        protected override EurobauNachunternehmer Copy(EurobauNachunternehmer item)
        {
            return item;
        }
    }
}
