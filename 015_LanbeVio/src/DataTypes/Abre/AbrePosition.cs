/*
 * AbrePosition adds an actual quantity (IstMenge) to the planned Menge of a Position, along with
 * the numbers of the Zusatzauftrag entries it belongs to. A position is built from a source
 * Position for one Zusatzauftrag, with every quantity entry tagged with that calc group. Positions
 * can then be merged, which joins their quantities and tag lists. Calculations filter Menge
 * entries by their CalcGroup against lists of active calc groups to get shares, totals and
 * planned-versus-actual comparisons. The constructors and Merge create IstMenge only when a unit
 * is set.
 */
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Lb;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Settings;


namespace LanbeVio.DataTypes.Abre
{
    public class AbrePosition : Position
    {
        public MengeClass IstMenge { get; set; }
        public decimal? SollMengeEstimated;
        public bool IsCustomInsert;
        public List<int> AuftragTags;


        public AbrePosition()
        {
            ContentId = 0;
            AuftragTags = new List<int>();
            IsCustomInsert = false;
        }

        public AbrePosition(PositionsIndexClass pi) : base(pi)
        {
            ContentId = 0;
            AuftragTags = new List<int>();
            IsCustomInsert = false;
        }

        /// <summary>
        /// Copies the source position's fields. Each copied Menge entry is rebound to za so later
        /// filtering by calc group attributes it to this order, and AuftragTags gets za's number,
        /// or 0 when za is null.
        /// </summary>
        public AbrePosition(Position pos, Zusatzauftrag za) : this((PositionsIndexClass)pos)
        {
            ContentId = pos.ContentId;
            Stichwort = pos.Stichwort;
            Stichwortluecke = pos.Stichwortluecke;
            Positionsluecken = pos.Positionsluecken.Copy();
            Variables = (VariableCollection)pos.Variables.ItemCopy();
            Art = pos.Art;
            IsWesentlichePosition = pos.IsWesentlichePosition;
            IsRegiePosition = pos.IsRegiePosition;
            IsGarantiePosition = pos.IsGarantiePosition;
            if (EinheitClass.IsSet(pos.Einheit))
            {
                Einheit = EinheitClass.Copy(pos.Einheit);
                Menge = new MengeClass(pos.Menge);
                foreach (var e in Menge.Entries)
                    e.CalcGroup = za;
                IstMenge = new MengeClass();
            }
            TaxId = pos.TaxId;
            Leistungsteil = pos.Leistungsteil;
            AuftragTags.Add(za?.Number ?? 0);
        }

        public AbrePosition(Hauptgruppe hauptgruppe, Obergruppe obergruppe, Leistungsbuch leistungsbuch)
        {
            Hauptgruppe = hauptgruppe;
            Obergruppe = obergruppe;
            Leistungsbuch = leistungsbuch;
            AuftragTags = new List<int>();
        }

        public AbrePosition(AbrePosition abrePos) : base(abrePos)
        {
            SollMengeEstimated = abrePos.SollMengeEstimated;
            IstMenge = MengeClass.Copy(abrePos.IstMenge);
            AuftragTags = abrePos.AuftragTags.ToList();
            IsCustomInsert = abrePos.IsCustomInsert;
        }

        public override Position Copy() => new AbrePosition(this);

        /// <summary>
        /// Unit, Leistungsteil and TaxId come from abrePos only if this position has no unit yet.
        /// Quantities are joined through MergeMenge with addMenge, tags are added without
        /// duplicates, and Art is always overwritten by abrePos.Art.
        /// </summary>
        public void Merge(AbrePosition abrePos, bool addMenge)
        {
            if (EinheitClass.IsSet(abrePos.Einheit))
            {
                if (!EinheitClass.IsSet(Einheit))
                {
                    Einheit = EinheitClass.Copy(abrePos.Einheit);
                    Leistungsteil = abrePos.Leistungsteil;
                    TaxId = abrePos.TaxId;
                }
                Menge ??= new MengeClass();
                IstMenge ??= new MengeClass();
                Menge.MergeMenge(abrePos.Menge, addMenge);
            }
            foreach (var t in abrePos.AuftragTags.Where(t => !AuftragTags.Contains(t)))
                AuftragTags.Add(t);
            Art = abrePos.Art;
        }

        public override bool IsPosInCalcGroup(List<ICalcGroup> cg)
        {
            // A position without a unit counts as part of any group; otherwise at least one Menge
            // entry must belong to one of the given groups.
            return !EinheitClass.IsSet(Einheit) || Menge.Entries.Any(e => cg.Contains(e.CalcGroup));
        }

        public override bool IsOptional() => Art == PosArt.Eventualposition;

        /// <summary>
        /// Returns the share of the total quantity that lies in active groups, e.g. entries 6
        /// (active) and 4 (inactive) give 6 / 10 = 0.6. It returns 1 when Menge is null or the
        /// entries sum to zero.
        /// </summary>
        public decimal GetAbminderungForCg(List<ICalcGroup> activeCgs)
        {
            if (Menge != null)
            {
                var sum = Menge.Entries.Sum(x => x.Value);
                decimal sumAbminderung = 0;
                foreach (var e in Menge.Entries)
                {
                    if (activeCgs.Contains(e.CalcGroup))
                        sumAbminderung += e.Value;
                }
                if (sum != 0)
                    return sumAbminderung / sum;
            }
            return 1;
        }

        public bool IstMengeLessEqualSollMenge(AbreProjectData abreData)
        {
            // The planned sum uses the active Zusatzauftrag list, the actual sum the calc groups
            // active for the current Az, both rounded with the default setting.
            return Menge.GetSum(Einheit, SettingsMengenRounding.DefaultCalcRoundingMb,
                abreData.ZusatzauftragCol.GetActiveList(true)) >= IstMenge.GetSum(Einheit, SettingsMengenRounding.DefaultCalcRoundingMb,
                    abreData.AzCol.GetActiveCalcGroups(abreData.CurrentAz));
        }

        /// <summary>
        /// Replaces this order's entries with one Input entry so the total equals inputSum, e.g.
        /// other entries 3 and 2 with inputSum 10 add an entry of 5.
        /// </summary>
        public void SetGesamtmenge(decimal inputSum, Zusatzauftrag zusatzauftrag)
        {
            decimal calcSum = 0;
            // Iterates over a snapshot because entries are removed from the live collection inside
            // the loop.
            foreach (var t in Menge.Entries.ToList())
            {
                if (t.CalcGroup == zusatzauftrag)
                {
                    Menge.Entries.Remove(t);
                    continue;
                }
                calcSum += t.Value;
            }
            Menge.Entries.Add(new MengenEntry(Menge.Entries.GetNextFreeNumber(1),
                MType.Input, inputSum - calcSum, zusatzauftrag));
        }

        public override void UpdatePositionPerPositionstext(Positionstext pt, int contentId)
        {
            base.UpdatePositionPerPositionstext(pt, contentId);
            // Actual quantities are cleared after the text update whenever the position has a
            // unit.
            if (EinheitClass.IsSet(Einheit))
                IstMenge = new MengeClass();
        }

        public override string ToString() => this.PrintPrefix(false, "Z") + ": " + Stichwort;
    }
}
