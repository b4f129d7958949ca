/*
 * Models a down-payment invoice as a Rechnung subtype that adds a sequence number, which drives
 * its type, number and both titles and is copied, updated and compared alongside the base data. A
 * new instance takes its settings from the Ar part of the standard settings. It also inherits a
 * copy of the previous invoice's surcharge and discount list, so adjustments carry forward from
 * one invoice to the next.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Project.Enums;

namespace LanbeVio.DataTypes.Abre
{
    public class Abschlagsrechnung : Rechnung
    {
        public int ArNumber;

        public Abschlagsrechnung(AuswertungsZeitraum az, SettingsRechnungStandard srs, Abschlagsrechnung? prevArPrev) : base(az, srs)
        {
            Settings = new RechnungSettings(srs.Ar);
            // With no previous invoice, the surcharge collection is left as the base constructor
            // set it.
            if (prevArPrev != null)
            {
                AufschlaegeAbschlaegeCol = (AufschlaegeAbschlaegeCollection)prevArPrev.AufschlaegeAbschlaegeCol.ItemCopy();
            }
        }

        public Abschlagsrechnung(Abschlagsrechnung r) : base(r)
        {
            ArNumber = r.ArNumber;
        }

        public override void Update(Rechnung r)
        {
            // Any other Rechnung subtype is ignored entirely, and the base fields are not updated
            // either.
            if (r is Abschlagsrechnung a)
            {
                ArNumber = a.ArNumber;
                base.Update(r);
            }
        }

        public override ReType RechnungsTyp => ReType.Abschlagsrechnung;
        public override int RechnungsNumber => ArNumber;

        public override Rechnung Copy() => new Abschlagsrechnung(this);

        /// <summary>
        /// An ArNumber of 0 marks an invoice that has not been numbered yet.
        /// </summary>
        public override string Title => ArNumber == 0 ? "Neue Abschlagsrechnung" : $"Abschlagsrechnung Nr.{ArNumber}";
        public override string TitleShort => ArNumber == 0 ? "Neue AR" : $"AR {ArNumber}";

        public static bool IsEqual(Abschlagsrechnung? ar1, Abschlagsrechnung? ar2)
        {
            if (ar1 == null && ar2 == null)
            {
                return true;
            }
            if (ar1 == null || ar2 == null)
            {
                return false;
            }
            return ar1.IsEqual(ar2);
        }

        public override bool IsEqual(IAvaCollectionItem r)
        {
            if (r is not Abschlagsrechnung a)
            {
                return false;
            }
            return base.IsEqual(a) && ArNumber == a.ArNumber;
        }
    }
}
