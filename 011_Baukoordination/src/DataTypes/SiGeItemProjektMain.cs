/*
 * Models a main project safety item that holds a collection of construction periods (Bauzeit) and
 * three candidate responsible companies, of which it reports the first usable one by fixed
 * priority. StartDate, EndDate and the Duration text are all derived from Bauzeit. The copy
 * constructor and Update deep-copy the periods through ItemCopy but share the company references
 * with the source. Merge appends copies of another main item's periods. The nested
 * SiGeGemeinsamMassnahme groups one measure with its affected services (SiGeBetroffenheit entries)
 * and derives the Bauteil, count and text displays from that list.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes;

namespace Baukoordination.DataTypes
{
    public class SiGeItemProjektMain : SiGeItemProjekt
    {
        /// <summary>
        /// Source of StartDate, EndDate and Duration; each constructor assigns a collection here,
        /// so those getters can dereference it directly.
        /// </summary>
        public SiGeBauzeitItemCollection Bauzeit;
        public bool HideAppointments;
        public SiGeSourceReferenceCompany? UnitedCpy;
        public SiGeSourceReferenceCompany? CustomCpy;
        public SiGeSourceReferenceCompany? LeistungCpy;
        public string BetroffenheitLeistung;

        /// <summary>
        /// Priority is UnitedCpy, then CustomCpy, then LeistungCpy. The first two are skipped when
        /// null or empty, but LeistungCpy is returned even when empty, and a fresh empty company
        /// replaces it when null, so callers never get null. Example: UnitedCpy with an empty name
        /// and CustomCpy named "A" yields CustomCpy.
        /// </summary>
        public override SiGeSourceReferenceCompany? GetCompanyInCharge
        {
            get
            {
                if (UnitedCpy != null && !UnitedCpy.IsEmpty())
                    return UnitedCpy;
                if (CustomCpy != null && !CustomCpy.IsEmpty())
                    return CustomCpy;
                return LeistungCpy ?? new SiGeSourceReferenceCompany();
            }
        }

        public AvaDateTime StartDate => Bauzeit.GetStartDate();

        public AvaDateTime EndDate => Bauzeit.GetEndDate();

        /// <summary>
        /// Day count is inclusive: a start on the 1st and an end on the 3rd gives (3 + 1) − 1 = 3.
        /// With several periods the count is appended, e.g. "10 (2 Abs.)"; with invalid dates only
        /// " (2 Abs.)" remains, and with no periods the result is "".
        /// </summary>
        public string Duration
        {
            get
            {
                if (Bauzeit.Count == 0)
                    return "";
                string retString = StartDate.IsValid() && EndDate.IsValid()
                    ? (EndDate.ToDateTime().AddDays(1) - StartDate.ToDateTime()).Days.ToString()
                    : "";
                if (Bauzeit.Count > 1)
                    retString += $" ({Bauzeit.Count} Abs.)";
                return retString;
            }
        }

        public override DataType DTyp => DataType.Main;

        public SiGeItemProjektMain()
        {
            Bauzeit = new SiGeBauzeitItemCollection();
            HideAppointments = false;
            UnitedCpy = null;
            CustomCpy = null;
            LeistungCpy = null;
            BetroffenheitLeistung = "";
        }

        public SiGeItemProjektMain(SiGeItem si) : base(si)
        {
            Bauzeit = new SiGeBauzeitItemCollection();
            HideAppointments = false;
            UnitedCpy = null;
            CustomCpy = null;
            LeistungCpy = null;
            BetroffenheitLeistung = "";
        }

        /// <summary>
        /// Bauzeit is deep-copied so editing the copy's periods leaves the source untouched, while
        /// the three company fields point to the same objects as the source's.
        /// </summary>
        public SiGeItemProjektMain(SiGeItemProjektMain sip) : base(sip)
        {
            Bauteil = sip.Bauteil;
            Bauzeit = (sip.Bauzeit.ItemCopy() as SiGeBauzeitItemCollection)!;
            HideAppointments = sip.HideAppointments;
            UnitedCpy = sip.UnitedCpy;
            CustomCpy = sip.CustomCpy;
            LeistungCpy = sip.LeistungCpy;
            BetroffenheitLeistung = sip.BetroffenheitLeistung;
        }

        /// <summary>
        /// Same field transfer as the copy constructor but applied to an existing instance after
        /// the base fields are refreshed; periods are replaced by a copy, not merged.
        /// </summary>
        public void Update(SiGeItemProjektMain sip)
        {
            base.Update(sip);
            Bauzeit = (sip.Bauzeit.ItemCopy() as SiGeBauzeitItemCollection)!;
            HideAppointments = sip.HideAppointments;
            UnitedCpy = sip.UnitedCpy;
            CustomCpy = sip.CustomCpy;
            LeistungCpy = sip.LeistungCpy;
            BetroffenheitLeistung = sip.BetroffenheitLeistung;
        }

        /// <summary>
        /// Company references and HideAppointments survive clearing; only periods, template link,
        /// Bauteil and the affected-service text are reset.
        /// </summary>
        public override void ClearContent()
        {
            base.ClearContent();
            Bauzeit.Clear();
            Template = null;
            Bauteil = null;
            BetroffenheitLeistung = "";
        }

        /// <summary>
        /// Only when the other item is also a main item are its periods appended, each as a new
        /// SiGeBauzeitItem, so both items never share period objects; UpdateIndex runs once after
        /// all additions.
        /// </summary>
        public override void Merge(SiGeItemProjekt sip)
        {
            base.Merge(sip);

            // we only want to merge additional datetimes for appointments
            if (sip is not SiGeItemProjektMain sipMain)
                return;

            foreach (SiGeBauzeitItem item in sipMain.Bauzeit)
                Bauzeit.Add(new SiGeBauzeitItem(item));

            Bauzeit.UpdateIndex();
        }

        /// <summary>
        /// Needs the same subtype, base equality and equal period collections; a plain
        /// SiGeItemProjekt with equal base data is not equal.
        /// </summary>
        public override bool IsEqual(IAvaCollectionItem item)
        {
            return item is SiGeItemProjektMain sip && base.IsEqual(sip) && Bauzeit.IsEqual(sip.Bauzeit);
        }

        /// <summary>
        /// A non-main item is rejected before the base comparison runs.
        /// </summary>
        public override bool IsContentEqual(SiGeItem sip)
        {
            if (sip is not SiGeItemProjektMain sipMain)
                return false;
            return base.IsContentEqual(sip) && Bauzeit.IsEqual(sipMain.Bauzeit);
        }

        /// <summary>
        /// Collects main measures with the same Bauteil; an empty Leistung or Gefaehrdung on this
        /// item acts as a wildcard, otherwise the Stichwort must match. Results are stored by
        /// Index, so two matches with one Index leave only the later one, and this item itself is
        /// included when it matches.
        /// </summary>
        public SiGeItemProjektCollection GetRelatedBauzeitPositions(SiGeItemProjektCollection sipCol)
        {
            var col = new SiGeItemProjektCollection();
            foreach (SiGeItemProjekt si in sipCol)
            {
                if (si is SiGeItemProjektMain siMain && siMain.Bauteil == Bauteil && siMain.CTyp == ContentType.Massnahme &&
                    (Leistung.IsEmpty() || siMain.Leistung.Stichwort == Leistung.Stichwort) &&
                    (Gefaehrdung.IsEmpty() || siMain.Gefaehrdung.Stichwort == Gefaehrdung.Stichwort))
                {
                    col[siMain.Index] = siMain;
                }
            }
            return col;
        }

        /// <summary>
        /// Groups one measure with the services it affects; more than one Betroffenheit makes it a
        /// shared measure.
        /// </summary>
        public class SiGeGemeinsamMassnahme
        {
            public int Id;
            public List<string> StwIndexes; // Stichwort Index der Leistung
            public List<SiGeItemProjekt> AllMassnahmen;
            public SiGeItemProjekt? Massnahme;
            public SiGeItemProjekt? Gefaehrdung;
            public List<SiGeBetroffenheit> Betroffenheiten;
            public SiGeSourceReferenceCompany? Firma;

            public SiGeGemeinsamMassnahme()
            {
                Id = 0;
                StwIndexes = new List<string>();
                Massnahme = null;
                Gefaehrdung = null;
                Betroffenheiten = new List<SiGeBetroffenheit>();
                Firma = null;
                AllMassnahmen = new List<SiGeItemProjekt>();
            }

            /// <summary>
            /// Distinct non-null Bauteile of the affected services, in order of first appearance.
            /// </summary>
            public List<SiGeBauteil> Bauteile
            {
                get
                {
                    var bauteile = new List<SiGeBauteil>();
                    foreach (SiGeItemProjektMain.SiGeBetroffenheit betroffenheit in Betroffenheiten)
                    {
                        if (betroffenheit.Leistung.Bauteil != null && !bauteile.Contains(betroffenheit.Leistung.Bauteil))
                            bauteile.Add(betroffenheit.Leistung.Bauteil);
                    }
                    return bauteile;
                }
            }

            /// <summary>
            /// Joins the Bauteil numbers with ", ", e.g. "1, 3"; empty when no service has a
            /// Bauteil.
            /// </summary>
            public string BauteilDisplay
            {
                get
                {
                    List<SiGeBauteil> bauteile = Bauteile;
                    if (Bauteile.Count == 0)
                        return "";
                    var retString = new System.Text.StringBuilder();
                    foreach (SiGeBauteil bauteil in bauteile)
                    {
                        if (retString.Length > 0)
                            retString.Append(", ");
                        retString.Append(bauteil.Nummer);
                    }
                    return retString.ToString();
                }
            }

            /// <summary>
            /// Ermittelt die Anzahl der betroffenen Leistungen. 
            /// </summary>
            /// <returns>Anzahl der betroffenen Leistungen Stichwort-unabhängig</returns>
            public int GetBetroffeneLeistungenCount()
            {
                // Example: three entries whose services have the Stichworte A, A and B give 2;
                // with zero or one entry the count is returned unchanged.
                if (Betroffenheiten.Count > 1)
                    return Betroffenheiten.Select(b => b.Leistung.Leistung.Stichwort).Distinct().Count();
                return Betroffenheiten.Count;
            }

            /// <summary>
            /// Service texts joined by CRLF; entries with empty text are skipped, so no blank lines
            /// appear.
            /// </summary>
            public string LeistungenDisplay
            {
                get
                {
                    var retString = new System.Text.StringBuilder();
                    foreach (SiGeItemProjektMain.SiGeBetroffenheit betroffenheit in Betroffenheiten)
                    {
                        if (!string.IsNullOrEmpty(betroffenheit.Leistung.Text))
                        {
                            if (retString.Length > 0)
                                retString.Append("\r\n");
                            retString.Append(betroffenheit.Leistung.Text);
                        }
                    }
                    return retString.ToString();
                }
            }

            public bool IsGemeinsameMassnahme => Betroffenheiten.Count > 1;
        }

        /// <summary>
        /// Ein Betroffener untersützt die Handhabung von gemeinsamen Maßnahmen. Wenn in einer
        /// Maßnahme mehrere Leistungen betroffen sind so wird jede betroffene Leistung mit dieser
        /// Datenstruktur erfasst.
        /// </summary>
        public class SiGeBetroffenheit
        {
            public SiGeItemProjekt Leistung; // Leistung, welche betroffen ist
            public string Betroffenheit; // Text der Betroffenheit
        }
    }
}
