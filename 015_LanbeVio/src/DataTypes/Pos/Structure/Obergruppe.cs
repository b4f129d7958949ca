/*
 * Models a sub-group that sits under a Hauptgruppe, refers to a Leistungsbuch and carries its own
 * translations. Its Index joins the parent's number with its own, and ObergruppeCollection uses
 * that key for lookups. The static helpers scan positions or inserted elements and collect,
 * without repeats, the project Obergruppen those items point to. Membership is tested by object
 * identity throughout.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.Reporting.DataTypes;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Pos.Structure
{
    [Serializable]
    public class Obergruppe : IAvaCollectionItem
    {
        public string Bezeichnung;
        public TranslationItemCollection TranslationCollection;
        public Hauptgruppe HauptgruppeParent;
        public Leistungsbuch Leistungsbuch;
        public string Nummer;

        public Obergruppe()
        {
            TranslationCollection = new TranslationItemCollection();
        }

        public Obergruppe(string nummer, string bezeichnung, Leistungsbuch leistungsbuch, Hauptgruppe hauptgruppeParent)
        {
            Nummer = nummer;
            Bezeichnung = bezeichnung;
            Leistungsbuch = leistungsbuch;
            HauptgruppeParent = hauptgruppeParent;
            TranslationCollection = new TranslationItemCollection();
        }

        public Obergruppe(Obergruppe og)
        {
            UpdateOgByOg(og);
        }

        /// <summary>
        /// Assigns field by field without cloning. After a copy, both instances share one
        /// TranslationCollection object, so edits to it show in both.
        /// </summary>
        public void UpdateOgByOg(Obergruppe og)
        {
            Nummer = og.Nummer;
            Bezeichnung = og.Bezeichnung;
            Leistungsbuch = og.Leistungsbuch;
            HauptgruppeParent = og.HauptgruppeParent;
            TranslationCollection = og.TranslationCollection;
        }

        /// <summary>
        /// True when any position refers to this exact instance; a copy with equal values does not
        /// count.
        /// </summary>
        public bool IsOGinUse(PositionCollection projektpositionen)
        {
            return projektpositionen.Any(lp => (lp.Obergruppe == this));
        }

        /// <summary>
        /// Liste mit Obergruppen wird erstellt, die einer Position zugeordnet sind
        /// </summary>
        /// <param name="projectOGs">komplette OGs</param>
        /// <param name="projektpositionen">komplette Positionen</param>
        /// <param name="currentP">aktuelle Position</param>
        /// <returns>Liste mit intern genutzten OGs für genau diese hier übergebene Position</returns>
        public static ObergruppeCollection GetListOfOGsWithPosition(ObergruppeCollection projectOGs, PositionCollection projektpositionen, Position currentP)
        {
            ObergruppeCollection usedOGs = new ObergruppeCollection();
            // Keeps positions whose PosIndex contains the current TextIndex and that share its
            // Mehrfachkennzahl and Hauptgruppe, then takes the project OG each one points to. The
            // query runs lazily inside the foreach, so the usedOGs.Contains check sees OGs already
            // added. An OG used by several positions is therefore added once, in order of first
            // use.
            foreach (Obergruppe og in projektpositionen
                .Where(lp => (lp.PosIndex.Contains(currentP.TextIndex) && lp.Mehrfachkennzahl == currentP.Mehrfachkennzahl && lp.Hauptgruppe == currentP.Hauptgruppe))
                .SelectMany(lp => projectOGs.Where(og => og == lp.Obergruppe && !usedOGs.Contains(og)), (lp, og) => og))
                usedOGs.Add(og);
            return usedOGs;
        }

        /// <summary>
        /// Liste mit Obergruppen wird erstellt, die einem Element zugeordnet sind
        /// </summary>
        /// <param name="projectOGs">komplette OGs</param>
        /// <param name="insertedElemente">komplette InsertedElements</param>
        /// <param name="currentElement">aktuelles Element</param>
        /// <returns>Liste mit intern genutzten OGs für genau dieses hier übergebene Element</returns>
        public static ObergruppeCollection GetListOfOGsWithElement(ObergruppeCollection projectOGs, InsertedElementCollection insertedElemente, Element currentElement)
        {
            ObergruppeCollection usedOGs = new ObergruppeCollection();
            // Same pattern for elements. Inserted elements are matched on BaseElement.Index, and
            // each is paired with every project OG. Only the OG that element points to passes, and
            // the lazy Contains check again keeps each OG once.
            foreach (Obergruppe og in insertedElemente.Where(ie => ie.BaseElement.Index == currentElement.Index).SelectMany(ie => projectOGs, (ie, og) => new { ie, og }).Where(a => (a.og == a.ie.Obergruppe && !usedOGs.Contains(a.og))).Select(a => a.og))
                usedOGs.Add(og);
            return usedOGs;
        }

        public static string GetIndex(Hauptgruppe parent, string nummer)
        {
            // A null parent adds an empty prefix, so parent 01 with number 03 gives 0103, and no
            // parent gives 03.
            return ((parent == null) ? "" : parent.Nummer) + nummer;
        }

        public string Index { get { return GetIndex(this.HauptgruppeParent, this.Nummer); } }

        public bool IsEqual(IAvaCollectionItem item)
        {
            Obergruppe other = item as Obergruppe;
            if (other == null) { return false; }
            // Leistungsbuch and HauptgruppeParent are compared with ==, and translations are not
            // compared.
            return ((this.Nummer == other.Nummer) && (this.Bezeichnung == other.Bezeichnung)
                && (this.Leistungsbuch == other.Leistungsbuch) && (this.HauptgruppeParent == other.HauptgruppeParent));
        }
    }
}
