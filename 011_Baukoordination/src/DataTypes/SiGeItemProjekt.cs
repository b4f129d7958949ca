/*
 * Project items extend catalogue items with an optional Bauteil and a link to the template item
 * they came from, and are kept in a keyed collection. A project item's Index is its template key
 * plus the Bauteil number, so the methods here call UpdateIndex after changing Bauteile or
 * keywords. The collection relinks templates by key and gives colliding items a numbered Mfv
 * suffix. It also numbers items hierarchically per Bauteil in sort order, and moves, removes or
 * duplicates items together with the Bauzeit entries of Main items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using LanbeVio.DataTypes;

namespace Baukoordination.DataTypes
{
    public abstract class SiGeItemProjekt : SiGeItem
    {
        public SiGeItem Template;
        public SiGeBauteil Bauteil;

        public virtual SiGeSourceReferenceCompany GetCompanyInCharge { get { return new SiGeSourceReferenceCompany(); } }
        /// <summary>
        /// True without a template, otherwise when the template's content comparison against this
        /// item holds.
        /// </summary>
        public bool TemplateEqual { get { if (Template == null) return true; return Template.IsContentEqual(this); } }
        public override string Index { get { return IndexProject; } }
        /// <summary>
        /// Appends the Bauteil number after a 0x1C separator. Without a Bauteil the result equals
        /// the template key.
        /// </summary>
        public string IndexProject { get { return base.Index + (Bauteil != null ? "\x1C" + Bauteil.Nummer : ""); } }

        /// <summary>
        /// Example: a Leistung row on a Bauteil has Level 2 but DisplayLevel 1.
        /// </summary>
        public override int Level
        {
            get
            {
                return base.Level + (Bauteil != null ? 1 : 0);  // die Bautiele brauchen keine eigene Zeile, daher die Abweichung von Level
            }
        }
        public int DisplayLevel { get { return base.Level; } }
        /// <summary>
        /// Without merge data this shows only the own Bauteil number. After Merge it lists the
        /// recorded Bauteile, skips null entries and separates them with "; ".
        /// </summary>
        public string BauteilDisplay
        {
            get
            {
                if (_mergeInfo == null) return Bauteil == null ? "" : Bauteil.Nummer;
                var bauteile = new StringBuilder(Bauteil != null ? Bauteil.Nummer : "");
                foreach (var bt in _mergeInfo.UsedBauteil.Where(bt => bt != null))
                {
                    if (bauteile.Length > 0) bauteile.Append("; ");
                    bauteile.Append(bt.Nummer);
                }
                return bauteile.ToString();
            }
        }
        internal class MergeInformation
        {
            internal List<SiGeBauteil> UsedBauteil;
            internal MergeInformation() { UsedBauteil = new List<SiGeBauteil>(); }
        }
        /// <summary>
        /// Cleared by every constructor and by Update, so a merged Bauteil list never carries over
        /// to a copy.
        /// </summary>
        MergeInformation _mergeInfo;
        public static string GetIndexProject(SiGeBauteil bauteil, string le, string ge = "", string ma = "", string mfv = "") { return GetIndexProject(SiGeItem.GetIndexTemplate(le, ge, ma, mfv), bauteil); }
        public static string GetIndexProject(string templateIndex, SiGeBauteil bauteil) { return templateIndex + (bauteil != null ? "\x1C" + bauteil.Nummer : ""); }

        #region Constructors
        protected SiGeItemProjekt()
        {
            Template = null;
            Bauteil = null;
            _mergeInfo = null;
        }
        /// <summary>
        /// The template becomes the link, with no Bauteil, and the base copy constructor takes over
        /// its content.
        /// </summary>
        protected SiGeItemProjekt(SiGeItem si) : base(si)
        {
            Template = si;
            Bauteil = null;
            _mergeInfo = null;
        }
        protected SiGeItemProjekt(SiGeItemProjekt sip) : base(sip)
        {
            Template = sip.Template;
            Bauteil = sip.Bauteil;
            _mergeInfo = null;
        }
        /// <summary>
        /// Takes content and template link from sip but keeps its own Bauteil.
        /// </summary>
        public void Update(SiGeItemProjekt sip)
        {
            base.Update(sip);
            Template = sip.Template;
            _mergeInfo = null;
        }
        /// <summary>
        /// Other subclasses yield null.
        /// </summary>
        public static SiGeItemProjekt Copy(SiGeItemProjekt sip)
        {
            if (sip as SiGeItemProjektMain != null) return new SiGeItemProjektMain((SiGeItemProjektMain)sip);
            if (sip as SiGeItemProjektZukunft != null) return new SiGeItemProjektZukunft((SiGeItemProjektZukunft)sip);
            return null;
        }
        public override void ClearContent()
        {
            base.ClearContent();
            Template = null;
            Bauteil = null;
        }

        
        public override bool IsEqual(IAvaCollectionItem item)
        {
            var si = item as SiGeItemProjekt;
            return si != null && base.IsEqual(si) && LvPosList.IsEqual(si.LvPosList) && Bauteil == si.Bauteil;
        }
        /// <summary>
        /// The first call records the own Bauteil, even if null. Later calls add sip's Bauteil
        /// unless it is already listed, and null sip only starts the record.
        /// </summary>
        public virtual void Merge(SiGeItemProjekt sip)
        {
            if (_mergeInfo == null)
            {
                _mergeInfo = new MergeInformation();
                _mergeInfo.UsedBauteil.Add(Bauteil);
            }

            if (sip == null) return;
            if (!_mergeInfo.UsedBauteil.Contains(sip.Bauteil)) _mergeInfo.UsedBauteil.Add(sip.Bauteil);
        }

        /// <summary>
        /// A plain SiGeItem argument gives false.
        /// </summary>
        public override bool IsContentEqual(SiGeItem si)
        {
            var sip = si as SiGeItemProjekt;
            if (sip == null) return false;
            return base.IsContentEqual(sip) && LvPosList.IsEqual(sip.LvPosList);
        }
        #endregion
    }
    #region SiGeItemProjektCollection
    public class SiGeItemProjektCollection : AvaCollection<SiGeItemProjekt>
    {
        public SiGeItemProjektCollection() : base(true) { }

        #region Methods
        /// <summary>
        /// Links each item to the template whose Index equals the item's IndexTemplate, the key
        /// without Bauteil, so all Bauteil variants of a row share one template. Every link is
        /// cleared before matching, so items without a match stay unlinked. If two templates share
        /// an Index, the later one wins.
        /// </summary>
        public void InitTemplate(SiGeItemCollection templatePositions)
        {
            var resichtMap = new Dictionary<string, List<SiGeItemProjekt>>();

            foreach (var sip in this)
            {
                if (!resichtMap.ContainsKey(sip.IndexTemplate)) resichtMap.Add(sip.IndexTemplate, new List<SiGeItemProjekt>());
                resichtMap[sip.IndexTemplate].Add(sip);
            }
            foreach (var sip in this) sip.Template = null;

            foreach (var tmp in templatePositions)
            {
                if (!resichtMap.TryGetValue(tmp.Index, out var sipList)) continue;
                foreach (var sip in sipList) sip.Template = tmp;
            }
        }

        public void ClearTemplate()
        {
            foreach (var item in Dictionary.Values) item.Template = null;
        }
        protected override AvaCollection<SiGeItemProjekt> GetCollectionConstructor() { return new SiGeItemProjektCollection(); }

        /// <summary>
        /// Mfv is cleared first. If Contains reports the item, SetNextFreeMfv picks a suffix before
        /// insertion, and Main items then refresh their Bauzeit index.
        /// </summary>
        public override void Add(SiGeItemProjekt item)
        {
            if (item == null) return;
            item.Mfv = ""; // reset mfv da es nur lokal  im gemeinsamen Import verwendet wird
            if (Contains(item)) SetNextFreeMfv((SiGeItemProjekt)item);
            base.Add(item);
            var main = item as SiGeItemProjektMain;
            if (main != null) main.Bauzeit.UpdateIndex();
        }
        public override void UpdateIndex()
        {
            base.UpdateIndex();
            foreach (var sipMain in this.OfType<SiGeItemProjektMain>())
            {
                sipMain.Bauzeit.UpdateIndex();
            }
        }
        public override void Clear()
        {
            base.Clear();
            ClearTemplate();
        }

        /// <summary>
        /// Walks in sort order and keeps Leistung, Gefaehrdung and Massnahme counters per Bauteil
        /// number, with an empty string when there is no Bauteil. A Leistung bumps the first
        /// counter and resets the others to 1, and each stored value is its counter minus one. Rows
        /// L, G, M, M, G, L give 01, 01.01, 01.01.01, 01.01.02, 01.02, 02. Bauteil and None rows
        /// get an empty number.
        /// </summary>
        public void UpdateHierachicalNumbers()
        {
            var counter = new Dictionary<string, Tuple<int, int, int>> { { "", Tuple.Create(1, 1, 1) } };
            // Most recent rows of each level across all Bauteile; later rows copy their group ids
            // from them.
            SiGeItemProjekt leistung = null, gefaehrdung = null;
            foreach (var sip in GetListBySortId())
            {
                string bauteil = sip.Bauteil != null ? sip.Bauteil.Nummer : "";
                if (!counter.ContainsKey(bauteil)) counter.Add(bauteil, Tuple.Create(1, 1, 1));
                var number = counter[bauteil];
                switch (sip.CTyp)
                {
                    case SiGeItem.ContentType.Leistung:
                        counter[bauteil] = Tuple.Create(number.Item1 + 1, 1, 1); leistung = sip; break;
                    case SiGeItem.ContentType.Gefaehrdung:
                        if (leistung != null) sip.Leistung = new SiGeGroupId(leistung.Leistung);
                        counter[bauteil] = Tuple.Create(number.Item1, number.Item2 + 1, 1); gefaehrdung = sip; break;
                    case SiGeItem.ContentType.Massnahme:
                        if (leistung != null) sip.Leistung = new SiGeGroupId(leistung.Leistung);
                        if (gefaehrdung != null) sip.Gefaehrdung = new SiGeGroupId(gefaehrdung.Gefaehrdung);
                        counter[bauteil] = Tuple.Create(number.Item1, number.Item2, number.Item3 + 1);
                        var main = sip as SiGeItemProjektMain;
                        if (main != null && leistung != null) main.LeistungCpy = leistung.PrimaryDataList.FirstOrDefault() as SiGeSourceReferenceCompany;
                        break;
                }
                number = counter[bauteil];
                sip.HierachicalNumber = new SiGeItem.Number();
                if ((int)sip.CTyp >= (int)SiGeItem.ContentType.Leistung) sip.HierachicalNumber.Leistung = number.Item1 - 1;
                if ((int)sip.CTyp >= (int)SiGeItem.ContentType.Gefaehrdung) sip.HierachicalNumber.Gefaehrdung = number.Item2 - 1;
                if (sip.CTyp == SiGeItem.ContentType.Massnahme) sip.HierachicalNumber.Massnahme = number.Item3 - 1;
            }
            // Copied group ids can change each Index, so the index is refreshed last.
            UpdateIndex();
        }

		/// <summary>
		/// Tries "001" to "999" and stops at the first unused Index. If all are taken, it returns
		/// false with Mfv left at "999".
		/// </summary>
		public bool SetNextFreeMfv(SiGeItemProjekt sgiNew)
		{
			for(int i=1; i<=999; i++)
			{
				sgiNew.Mfv = i.ToString("000");
				if(!Dictionary.ContainsKey(sgiNew.Index)) return true;
			}
            return false;
		}

        #region verschieben von Positionen
        /// <summary>
        /// Rebuilds the order with affected items reinserted next to target, in affectedItems
        /// order: after target when direction &gt; 0, before it otherwise. Example: A, B, T, C with
        /// affected B and direction 1 gives A, T, B, C with Ids 0 to 3. The same objects are
        /// reused, so their Id and Mfv change. If target is absent, affected items are left out.
        /// </summary>
        public SiGeItemProjektCollection MoveCopy(List<SiGeItemProjekt> affectedItems, SiGeItemProjekt target, int direction)
        {
            SiGeItemProjektCollection clist = new SiGeItemProjektCollection();
            int id = 0;
            foreach (var sip in GetListBySortId())
            {
                if (!affectedItems.Contains(sip) && sip != target)
                {
                    sip.Id = id;
                    clist.Add(sip);
                    id++;
                }
                if (sip == target)
                {
                    if (direction > 0)
                    {
                        target.Id = id;
                        clist.Add(target);
                        id++;
                    }
                    foreach (var aSip in affectedItems)
                    {
                        aSip.Id = id;
                        clist.Add(aSip);
                        id++;
                    }
                    if (direction <= 0)
                    {
                        target.Id = id;
                        clist.Add(target);
                        id++;
                    }
                }
            }
            clist.UpdateHierachicalNumbers();
            return clist;
        }
        #endregion
        #region verschieben von Bauteilen
        /// <summary>
        /// bt must be non-null whenever items exist. The second pass runs over a snapshot and also
        /// removes Bauzeit entries whose parent sits on that Bauteil.
        /// </summary>
        public void RemovePositionsWithBauteil(SiGeBauteil bt)
        {
            foreach (var sip in this.Where(p => p.Bauteil?.Index == bt.Index).ToList()) Remove(sip);

            // auch in der BauzeitMatrix loeschen
            foreach(var sip in this.ToList())
            {
                if (sip.Bauteil?.Index == bt.Index) { Remove(sip); continue; }
                if (sip is SiGeItemProjektMain sipMain)
                {
                    foreach (var bz in sipMain.Bauzeit.ToList())
                    {
                        if (bz.Parent?.Bauteil?.Index == bt.Index) sipMain.Bauzeit.Remove(bz);
                    }
                }
            }

            UpdateIndex();
        }
        public void RemoveBauteilFromAllItems()
        {
            // Index contains the Bauteil number, hence the index refresh.
            foreach (var sip in this) sip.Bauteil = null;
            UpdateIndex();
        }

        public void AddBauteilToAllItems(SiGeBauteil bauteil)
        {
            foreach (var sip in this) sip.Bauteil = bauteil;
            UpdateIndex();
        }

        public void CopyToNewBauteil(SiGeBauteil orgBauteil, SiGeBauteil newBauteil)
        {
            // Iterates a snapshot so added copies are not revisited. For Main copies the Bauzeit
            // entries are pointed at the copy and the new Bauteil index before it is added.
            foreach (var sip in this.ToList())
            {
                if (sip.Bauteil == orgBauteil)
                {
                    var sipCpy = SiGeItemProjekt.Copy(sip);
                    sipCpy.Bauteil = newBauteil;
                    //Copy Bauzeit
                    if (sipCpy is SiGeItemProjektMain sipCpyMain)
                    {
                        foreach (var bz in sipCpyMain.Bauzeit)
                        {
                            bz.Parent = sipCpyMain;
                            bz.BauteilIndex = sipCpyMain.Bauteil?.Index;
                        }
                        sipCpyMain.Bauzeit.UpdateIndex();
                    }
                    Add(sipCpy);
                }
            }
            UpdateIndex();
        }
        #endregion
        /// <summary>
        /// Only Main items are copied; any other item is returned as the same instance.
        /// </summary>
        protected override SiGeItemProjekt Copy(SiGeItemProjekt item)
        {
            if (item as SiGeItemProjektMain != null) return new SiGeItemProjektMain((SiGeItemProjektMain)item);
            return item;
        }
        #endregion

        public string ToString()
        {
            var text = new StringBuilder();
            foreach (var si in GetListBySortId()) text.AppendFormat("   bt {0}: {1} {2}\n", si.Bauteil?.Index ?? "", si.HierachicalNumber, si.Text);
            return text.ToString();
        }

        #region renumbering
        public override void ReNumberList()
        {
            base.ReNumberList();
            // Hierarchical numbers follow the new order, so they are rebuilt after the base
            // renumbering.
            UpdateHierachicalNumbers();
        }

        #endregion
    }
    #endregion
}
