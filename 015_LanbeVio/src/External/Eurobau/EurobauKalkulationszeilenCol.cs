/*
 * Collection of calculation rows indexed by each row's Index, with a filter that picks out the
 * rows of one position.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes;

namespace LanbeVio.External.Eurobau
{
    [Serializable]
    public class EurobauKalkulationszeilenCol : AvaCollection<EurobauKalkulationszeilen>
    {
        public EurobauKalkulationszeilenCol() : base(true) { }
        protected override AvaCollection<EurobauKalkulationszeilen> GetCollectionConstructor()
        {
            return new EurobauKalkulationszeilenCol();
        }
        /// <summary>
        /// Returns the same instance, so copies of this collection share their row objects.
        /// </summary>
        protected override EurobauKalkulationszeilen Copy(EurobauKalkulationszeilen item)
        {
            return item;
        }
        /// <summary>
        /// Scans every row and keeps those whose PosNr equals posNr exactly, so posNr must be
        /// trimmed like the deserialised values; no match gives an empty collection.
        /// </summary>
        public EurobauKalkulationszeilenCol FilterSpecificPosNumber(string posNr)
        {
            EurobauKalkulationszeilenCol ekc = new EurobauKalkulationszeilenCol();
            foreach (EurobauKalkulationszeilen ek in Dictionary.Values)
            {
                if (ek.PosNr == posNr)
                {
                    ekc.Add(ek);
                }
            }
            return ekc;
        }
    }
}
