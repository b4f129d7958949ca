/*
 * Models a top-level group with a number, a label and a flag, and checks it against the project's
 * Obergruppe and position collections. Both checks use object identity: an Obergruppe belongs here
 * when its HauptgruppeParent is this very instance, and a position uses it when its Hauptgruppe is
 * this instance.
 */
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Pos.Structure
{
    [Serializable]
    public class Hauptgruppe : IAvaCollectionItem
    {
        public string Bezeichnung;
        public bool IsOgUnited;
        public LanbeVio.DataTypes.Lb.Leistungsbuch LeistungsbuchOnlyOldReadIn;
        public string Nummer;

        public Hauptgruppe(string hgNummer, string hgBezeichnung, bool hgOgUnited)
        {
            this.Bezeichnung = hgBezeichnung;
            this.IsOgUnited = hgOgUnited;
            this.Nummer = hgNummer;
        }

        public Hauptgruppe() : this("", "", false) { }
        /// <summary>
        /// The copy takes Nummer, Bezeichnung and IsOgUnited only, so LeistungsbuchOnlyOldReadIn
        /// stays null.
        /// </summary>
        public Hauptgruppe(Hauptgruppe hg) : this(hg.Nummer, hg.Bezeichnung, hg.IsOgUnited)
        { }

        /// <summary>
        /// Scans only the Obergruppen whose parent is this instance. It returns "" when none match
        /// and the shared Leistungsbuch number when all agree. It returns "var" as soon as a
        /// different number appears, so numbers 01, 01 give "01", while 01, 02 give "var".
        /// </summary>
        public string GetLeistungsbuchString(ObergruppeCollection ogList)
        {
            string lvString = "";
            foreach (var og in ogList)
            {
                if (og.HauptgruppeParent == this)
                {
                    if (string.IsNullOrEmpty(lvString))
                        lvString = og.Leistungsbuch.Nummer;
                    else
                    {
                        if (lvString != og.Leistungsbuch.Nummer)
                        {
                            lvString = "var";
                            break;
                        }
                    }
                }
            }
            return lvString;
        }

        public bool IsHgInUse(PositionCollection projektpositionen)
        {
            return projektpositionen.Any(kvp => (kvp.Hauptgruppe == this));
        }

        public static string GetIndex(string nummer)
        {
            return nummer;
        }

        /// <summary>
        /// Index is just Nummer, which is the same string GetHauptgruppeByNumber looks up.
        /// </summary>
        public string Index { get { return GetIndex(this.Nummer); } }

        public bool IsEqual(IAvaCollectionItem item)
        {
            Hauptgruppe other = item as Hauptgruppe;
            if (other == null) { return false; }
            // Compares by value rather than identity, and leaves LeistungsbuchOnlyOldReadIn out.
            return (other.Nummer == this.Nummer) && (other.Bezeichnung == this.Bezeichnung) && (other.IsOgUnited == this.IsOgUnited);
        }
    }
}
