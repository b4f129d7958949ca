/*
 * Collection of book versions keyed by their printed form, used for the header's version list.
 */
using LanbeVio.DataTypes;

namespace LanbeVio.External.Eurobau
{
    [System.Serializable]
    public class EurobauLbVersionCollection : AvaCollection<EurobauLbVersion>
    {
        public EurobauLbVersionCollection() : base(true) { }

        protected override AvaCollection<EurobauLbVersion> GetCollectionConstructor()
        {
            return new EurobauLbVersionCollection();
        }

        /// <summary>
        /// Unlike the other collections here, copies get new version objects through the copy
        /// constructor, so they do not share entries.
        /// </summary>
        protected override EurobauLbVersion Copy(EurobauLbVersion item)
        {
            return new EurobauLbVersion(item);
        }
    }
}
