/*
 * Models the Schlussrechnung as an Abschlagsrechnung chained to a previous one, with fixed titles
 * and its own RechnungsTyp, which also governs equality.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Project.Enums;

namespace LanbeVio.DataTypes.Abre
{
    public class Schlussrechnung : Abschlagsrechnung
    {
        public Schlussrechnung(AuswertungsZeitraum az, SettingsRechnungStandard srs, Abschlagsrechnung prevAr) : base(az, srs, prevAr)
        {
            // Replaces the settings set up by the base constructor with ones built from the Sr
            // part of srs.
            Settings = new RechnungSettings(srs.Sr);
        }

        public Schlussrechnung(Schlussrechnung sr) : base(sr)
        {
            
        }

        public override ReType RechnungsTyp => ReType.Schlussrechnung;

        public override Rechnung Copy()
        {
            return new Schlussrechnung(this);
        }

        public override string Title => "Schlussrechnung";
        public override string TitleShort => "SR";

        public override bool IsEqual(IAvaCollectionItem r)
        {
            if (!(r is Schlussrechnung)) return false;
            return base.IsEqual(r);
        }
    }
}
