/*
 * Represents an invoice type that carries its own number and its own collection of AmBl items on
 * top of the shared Rechnung data. The copy constructor and Update take that collection through
 * ItemCopy rather than assigning the reference. Update, IsEqual and the copy constructor each
 * handle the type's own two fields and leave the remaining fields to the base class.
 */
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Project.Enums;

namespace LanbeVio.DataTypes.Abre
{
    public class Einzelrechnung : Rechnung
    {
        public int ErNumber = 0;
        public AbreAmBlCollection AmBlEzCollection;

        /// <summary>
        /// Settings are built from the Er part of the standard invoice settings, which overwrites
        /// any value the base constructor set.
        /// </summary>
        public Einzelrechnung(int id, AuswertungsZeitraum az, SettingsRechnungStandard srs) : base(az, srs)
        {
            Id = id;
            AmBlEzCollection = new AbreAmBlCollection();
            this.Settings = new RechnungSettings(srs.Er);
        }

        public Einzelrechnung(Einzelrechnung r) : base(r)
        {
            ErNumber = r.ErNumber;
            AmBlEzCollection = (AbreAmBlCollection)r.AmBlEzCollection.ItemCopy();
        }

        /// <summary>
        /// Only another Einzelrechnung is applied; any other Rechnung type is ignored entirely,
        /// including its base fields.
        /// </summary>
        public override void Update(Rechnung r)
        {
            if (r is Einzelrechnung er)
            {
                ErNumber = er.ErNumber;
                AmBlEzCollection = (AbreAmBlCollection)er.AmBlEzCollection.ItemCopy();

                base.Update(r);
            }
        }

        public override ReType RechnungsTyp
        {
            get
            {
                return ReType.Einzelrechnung;
            }
        }

        public override int RechnungsNumber
        {
            get
            {
                return ErNumber;
            }
        }

        public override Rechnung Copy()
        {
            return new Einzelrechnung(this);
        }

        public override string Title
        {
            get
            {
                // An ErNumber of 0 is shown as a new invoice; any other value is printed as the
                // invoice number.
                if (ErNumber == 0)
                    return "Neue Einzelrechnung";
                else
                    return $"Einzelrechnung Nr.{ErNumber}";
            }
        }

        public override string TitleShort
        {
            get
            {
                if (ErNumber == 0)
                    return "Neue ER";
                else
                    return $"ER {ErNumber}";
            }
        }

        public override bool IsEqual(IAvaCollectionItem r)
        {
            if (r is not Einzelrechnung er)
                return false;

            return (base.IsEqual(er) && ErNumber == er.ErNumber && AmBlEzCollection.IsEqual(er.AmBlEzCollection));
        }
    }
}
