/*
 * Defines the four evaluation sort ranks as AvaEnumType values. AllTypes lists them in the default
 * order that KmaSettings adopts, and ToString shows the full display text.
 */
using LanbeVio.DataTypes;
using System.Collections.Generic;

namespace AVAAbrechnung.KostenMengen
{
    public class KmSortRank : AvaEnumType
    {
        public override List<AvaEnumType> AllTypes
        {
            get
            {
                return
                    [
                        PosNumber,
                        Az,
                        Lz,
                        Akz
                    ];
            }
        }

        private KmSortRank(string name, string displayName)
            : base(name, displayName, displayName)
        {

        }

        public static KmSortRank PosNumber
        {
            // Each access builds a fresh instance, so ranks must be compared through AvaEnumType
            // rather than by reference.
            get { return new KmSortRank("PosNumber", "Positionsnummer"); }
        }
        public static KmSortRank Az
        {
            get { return new KmSortRank("Az", "Abrechnungszeitraum"); }
        }
        public static KmSortRank Lz
        {
            get { return new KmSortRank("Lz", "Leistungszeitraum"); }
        }
        public static KmSortRank Akz
        {
            get { return new KmSortRank("Akz", "Auswertungskennzeichen"); }
        }

        public override string ToString()
        {
            return FullDisplay;
        }
    }
}
