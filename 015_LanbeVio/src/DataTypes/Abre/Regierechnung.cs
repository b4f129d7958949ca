/*
 * Models a Regierechnung as an Einzelrechnung with its own number, RrNumber, which feeds
 * RechnungsNumber, both titles and equality; a number of 0 is shown as a new invoice.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Project.Enums;

namespace LanbeVio.DataTypes.Abre
{
    public class Regierechnung : Einzelrechnung
    {
        public int RrNumber;

        public Regierechnung(int id, AuswertungsZeitraum az, SettingsRechnungStandard srs) : base(id, az, srs)
        {
            Id = id;
        }

        public Regierechnung(Regierechnung r) : base(r)
        {
            RrNumber = r.RrNumber;
        }

        public override ReType RechnungsTyp => ReType.Regierechnung;

        public override int RechnungsNumber => RrNumber;

        public override Rechnung Copy()
        {
            return new Regierechnung(this);
        }

        public override void Update(Rechnung r)
        {
            // When r is not a Regierechnung nothing is taken over, not even the base fields.
            if (r is Regierechnung rr)
            {
                RrNumber = rr.RrNumber;
                base.Update(r);
            }
        }

        public override string Title => RrNumber == 0 ? "Neue Regierechnung" : $"Regierechnung Nr.{RrNumber}";

        public override string TitleShort => RrNumber == 0 ? "Neue RR" : $"RR {RrNumber}";

        public override bool IsEqual(IAvaCollectionItem r)
        {
            // Equal only to another Regierechnung with equal base fields and the same number.
            if (!(r is Regierechnung rr)) return false;
            return base.IsEqual(rr) && RrNumber == rr.RrNumber;
        }
    }
}
