/*
 * Groups and filters a project's SiGe positions held in a SiGeItemProjektCollection. Massnahme
 * positions are grouped by their Massnahme and Gefaehrdung Stichwort pair in
 * GetMassnahmeGefaehrdungsGrouping, which feeds both GetMassnahmenList and
 * CreateGemeinsamSiGeItems. In those two methods, related Gefaehrdung and Leistung positions are
 * found by clearing group ids on a Copy result and looking up the resulting Index. A second path
 * groups positions by IndexTemplate in GetGroupedSiGeListStw and merges each group into one
 * position without Bauteil in GetUnitedSiGeList. GetUnitedMap then maps original indexes to merged
 * ones, and GetRelatedPositions reads that map. The methods build new lists or collections and
 * none of them removes positions from its input.
 */
using Baukoordination.DataTypes;
using System.Collections.Generic;
using System.Linq;

namespace Baukoordination
{
    public static class LogicSiGeItemProjekt
    {
        /// <summary>
        /// Picks the last position, in the collection's enumeration order, whose Index is a prefix
        /// of sip.Index and whose Level is lower; returns null when none matches.
        /// </summary>
        public static SiGeItemProjekt GetParent(SiGeItemProjekt sip, SiGeItemProjektCollection projectItems)
        {
            return projectItems.LastOrDefault(si => sip.Index.StartsWith(si.Index) && si.Level < sip.Level);
        }

        /// <summary>
        /// Builds one SiGeGemeinsamMassnahme per Massnahme|Gefaehrdung group, numbered 1, 2, 3 and
        /// so on in group order; the group's first position supplies both Massnahme and Firma.
        /// </summary>
        public static List<SiGeItemProjektMain.SiGeGemeinsamMassnahme> GetMassnahmenList(SiGeItemProjektCollection projectItems, SiGeBauteil selectedBauteil)
        {
            var MassnahmenIndexDictionary = GetMassnahmeGefaehrdungsGrouping(projectItems, selectedBauteil);
            var massnahmenList = new List<SiGeItemProjektMain.SiGeGemeinsamMassnahme>();
            int id = 1;
            foreach (var massnahmenGroup in MassnahmenIndexDictionary.Values)
            {
                var newMassnahme = new SiGeItemProjektMain.SiGeGemeinsamMassnahme
                {
                    Id = id,
                    Massnahme = massnahmenGroup[0],
                    Firma = massnahmenGroup[0].GetCompanyInCharge,
                };
                // Clearing the Massnahme group id gives the Index looked up as the group's
                // Gefaehrdung position; the change is made on the Copy result rather than on the
                // group's own position, and Gefaehrdung stays unset if that Index is not in the
                // collection.
                var gefaehrdung = SiGeItemProjekt.Copy(massnahmenGroup[0]);
                gefaehrdung.Massnahme = new SiGeGroupId();
                if (projectItems.Contains(gefaehrdung.Index))
                    newMassnahme.Gefaehrdung = projectItems[gefaehrdung.Index];

                foreach (var item in massnahmenGroup)
                {
                    var sipCpy = SiGeItemProjekt.Copy(item);
                    if (sipCpy.CTyp == SiGeItem.ContentType.Massnahme)
                    {
                        newMassnahme.AllMassnahmen.Add(item);
                    }

                    // StwIndexes receives one template per group member, so members sharing a
                    // template repeat here.
                    newMassnahme.StwIndexes.Add(SiGeItem.GetIndexTemplate(sipCpy));

                    // With both group ids cleared, the copy's Index is looked up as the member's
                    // Leistung position; the All check keeps one Betroffenheit per Leistung Index
                    // even when several members share it.
                    sipCpy.Massnahme = new SiGeGroupId();
                    sipCpy.Gefaehrdung = new SiGeGroupId();
                    if (projectItems.Contains(sipCpy.Index) && newMassnahme.Betroffenheiten.All(x => x.Leistung.Index != sipCpy.Index))
                    {
                        SiGeItemProjekt sgiCopy = projectItems[sipCpy.Index];
                        // The Betroffenheit text comes from the member's copy when it is a
                        // SiGeItemProjektMain, otherwise it is an empty string.
                        if (sipCpy is SiGeItemProjektMain sipMain)
                        {
                            newMassnahme.Betroffenheiten.Add(new SiGeItemProjektMain.SiGeBetroffenheit { Leistung = sgiCopy, Betroffenheit = sipMain.BetroffenheitLeistung });
                        }
                        else
                        {
                            newMassnahme.Betroffenheiten.Add(new SiGeItemProjektMain.SiGeBetroffenheit { Leistung = sgiCopy, Betroffenheit = "" });
                        }
                    }
                }
                massnahmenList.Add(newMassnahme);
                id++;
            }
            return massnahmenList;
        }

        /// <summary>
        /// Returns one flat list covering every group: the first Massnahme, its Gefaehrdung
        /// position if found, then the Leistung position of each member, located as in
        /// GetMassnahmenList. With onlyDuplicates, which is the default, groups holding a single
        /// Massnahme are skipped; the list can hold the same Leistung position more than once when
        /// members share it.
        /// </summary>
        public static List<SiGeItemProjekt> CreateGemeinsamSiGeItems(SiGeItemProjektCollection projectItems, SiGeBauteil selectedBauteil, bool onlyDuplicates = true)
        {
            var MassnahmenIndexDictionary = GetMassnahmeGefaehrdungsGrouping(projectItems, selectedBauteil);

            List<SiGeItemProjekt> gemeinsamMassnahmeGroupSiGeItems = new List<SiGeItemProjekt>();

            foreach (var massnahmenGroup in MassnahmenIndexDictionary.Values)
            {
                if (onlyDuplicates && massnahmenGroup.Count < 2)
                    continue;

                gemeinsamMassnahmeGroupSiGeItems.Add(massnahmenGroup[0]);
                var gefaehrdung = SiGeItemProjekt.Copy(massnahmenGroup[0]);
                gefaehrdung.Massnahme = new SiGeGroupId();
                if (projectItems.Contains(gefaehrdung.Index) && projectItems.Contains(gefaehrdung.Index))
                    gemeinsamMassnahmeGroupSiGeItems.Add(projectItems[gefaehrdung.Index]);


                foreach (var item in massnahmenGroup)
                {
                    var leistung = SiGeItemProjekt.Copy(item);
                    leistung.Massnahme = new SiGeGroupId();
                    leistung.Gefaehrdung = new SiGeGroupId();
                    if (projectItems.Contains(leistung.Index))
                        gemeinsamMassnahmeGroupSiGeItems.Add(projectItems[leistung.Index]);
                }
            }
            return gemeinsamMassnahmeGroupSiGeItems;
        }

        /// <summary>
        /// Groups Massnahme positions by the key Massnahme.Stichwort + "|" + Gefaehrdung.Stichwort,
        /// e.g. "A|B"; positions of any other CTyp are ignored. A null selectedBauteil takes every
        /// Bauteil, so equal pairs from different Bauteile or Leistungen fall into one group. Each
        /// list keeps collection order, so its first entry is the first such position met.
        /// </summary>
        private static Dictionary<string, List<SiGeItemProjekt>> GetMassnahmeGefaehrdungsGrouping(SiGeItemProjektCollection projectItems, SiGeBauteil selectedBauteil)
        {
            Dictionary<string, List<SiGeItemProjekt>> tempSiGeItemsDictionary = new Dictionary<string, List<SiGeItemProjekt>>();
            foreach (var sip in projectItems)
            {
                if (selectedBauteil != null && sip.Bauteil != selectedBauteil)
                    continue;

                if (sip.CTyp == SiGeItem.ContentType.Massnahme)
                {
                    string key = sip.Massnahme.Stichwort + "|" + sip.Gefaehrdung.Stichwort;
                    if (!tempSiGeItemsDictionary.ContainsKey(key))
                        tempSiGeItemsDictionary.Add(key, new List<SiGeItemProjekt>());
                    tempSiGeItemsDictionary[key].Add(sip);
                }
            }
            return tempSiGeItemsDictionary;
        }

        /// <summary>
        /// Expands each selected index into Massnahme positions: a Leistung selects every Massnahme
        /// with the same Bauteil and Leistung Stichwort, a Gefaehrdung additionally requires the
        /// same Gefaehrdung Stichwort, and a Massnahme selects itself. Unknown indexes and any
        /// other CTyp add nothing.
        /// </summary>
        public static SiGeItemProjektCollection GetMassnahmenFromSelectedIndexes(SiGeClass data, List<string> selectedIndexes)
        {
            var selectedMassnahmenList = new SiGeItemProjektCollection();

            foreach (var index in selectedIndexes)
            {
                SiGeItemProjekt item;
                if (data.ProjectItems.Contains(index))
                    item = data.ProjectItems[index];
                else
                    continue;

                var listMassnahmen = new List<SiGeItemProjekt>();
                // The x.Leistung != null test comes first in each filter, so the Stichwort
                // comparisons never run on a null x.Leistung.
                if (item.CTyp == SiGeItem.ContentType.Leistung)
                    listMassnahmen = data.ProjectItems.Where(x => x.Leistung != null && x.Bauteil == item.Bauteil && x.Leistung.Stichwort == item.Leistung.Stichwort && x.CTyp == SiGeItem.ContentType.Massnahme).ToList();
                else if (item.CTyp == SiGeItem.ContentType.Gefaehrdung)
                    listMassnahmen = data.ProjectItems.Where(x => x.Leistung != null && x.Bauteil == item.Bauteil && x.Leistung.Stichwort == item.Leistung.Stichwort && x.Gefaehrdung.Stichwort == item.Gefaehrdung.Stichwort && x.CTyp == SiGeItem.ContentType.Massnahme).ToList();
                else if (item.CTyp == SiGeItem.ContentType.Massnahme)
                    listMassnahmen.Add(item);

                foreach (var sip in listMassnahmen)
                {
                    // Only SiGeItemProjektMain positions are kept, keyed by Index; the Contains
                    // check keeps the first entry when several selections reach the same
                    // Massnahme.
                    if (sip is SiGeItemProjektMain pos && !selectedMassnahmenList.Contains(pos))
                        selectedMassnahmenList[pos.Index] = pos;
                }
            }
            return selectedMassnahmenList;
        }


        /// <summary>
        /// Groups positions by IndexTemplate, walking them in GetListBySortId order so each group's
        /// list stays in that order; a null selectedBauteil keeps every Bauteil.
        /// </summary>
        public static Dictionary<string, List<SiGeItemProjekt>> GetGroupedSiGeListStw(SiGeItemProjektCollection sipList, SiGeBauteil selectedBauteil)
        {
            var sis = sipList.GetListBySortId();
            Dictionary<string, List<SiGeItemProjekt>> si = new Dictionary<string, List<SiGeItemProjekt>>();
            foreach (var sip in sis)
            {
                if (selectedBauteil != null && sip.Bauteil != selectedBauteil)
                    continue;

                if (!si.ContainsKey(sip.IndexTemplate))
                    si.Add(sip.IndexTemplate, new List<SiGeItemProjekt>());
                si[sip.IndexTemplate].Add(sip);
            }
            return si;
        }

        /// <summary>
        /// Merges each IndexTemplate group into one position: the first kept member is copied and
        /// Merge(null) is called on the copy, then later members are merged into it.
        /// selectedBauteile filters members by Bauteil Index, with null keeping all; a group whose
        /// members are all filtered out yields nothing.
        /// </summary>
        public static SiGeItemProjektCollection GetUnitedSiGeList(this SiGeItemProjektCollection sipList, List<string> selectedBauteile = null)
        {
            var newSipList = new SiGeItemProjektCollection();
            var groupedSips = GetGroupedSiGeListStw(sipList, null);
            foreach (var group in groupedSips)
            {
                SiGeItemProjekt gruppedSiGe = null;
                foreach (var sip in group.Value)
                {
                    if (selectedBauteile != null && !selectedBauteile.Contains(sip.Bauteil?.Index))
                        continue;

                    if (gruppedSiGe == null)
                    {
                        gruppedSiGe = SiGeItemProjekt.Copy(sip);
                        gruppedSiGe.Merge(null);
                    }
                    else
                        gruppedSiGe.Merge(sip);
                }

                if (gruppedSiGe != null)
                {
                    // The merged position carries no Bauteil, since its members can come from
                    // different Bauteile.
                    gruppedSiGe.Bauteil = null;
                    // If Contains reports the position but not its Index, InsertLine adds it at
                    // its Id; if both are present the merged position is not added.
                    if (!newSipList.Contains(gruppedSiGe))
                        newSipList.Add(gruppedSiGe);
                    else if (!newSipList.Contains(gruppedSiGe.Index))
                        newSipList.InsertLine(gruppedSiGe, gruppedSiGe.Id, true);
                }
            }

            // ReNumberList runs once, after every merged position has been added.
            newSipList.ReNumberList();
            return newSipList;
        }

        /// <summary>
        /// Filters by Bauteil Index in sort order; a position without Bauteil passes only if
        /// selectedBauteile contains null, and a repeated Index overwrites the earlier entry.
        /// </summary>
        public static SiGeItemProjektCollection GetBauteilList(SiGeItemProjektCollection sipList, List<string> selectedBauteile)
        {
            var newSipList = new SiGeItemProjektCollection();
            foreach (var sip in sipList.GetListBySortId())
            {
                if (selectedBauteile != null && !selectedBauteile.Contains(sip.Bauteil?.Index))
                    continue;

                newSipList[sip.Index] = sip;
            }
            return newSipList;
        }


        /// <summary>
        /// Maps each position's Index to the Index of its merged position: e.g. two Bauteil
        /// positions sharing IndexTemplate T both map to T when the merged position's Index is T.
        /// Only merged positions whose Index is a grouping key contribute. Returns null for an
        /// empty collection, and Add throws if an Index turns up twice.
        /// </summary>
        public static Dictionary<string, string> GetUnitedMap(SiGeItemProjektCollection projectItems)
        {
            if (projectItems.Count == 0)
                return null;

            Dictionary<string, string> siListDictUnited = new Dictionary<string, string>();
            var siGroupedList = GetGroupedSiGeListStw(projectItems, null);

            var siGeListUnitedSorted = GetUnitedSiGeList(projectItems, null).GetListBySortId();
            foreach (var uSi in siGeListUnitedSorted)
            {
                if (siGroupedList.ContainsKey(uSi.Index))
                {
                    foreach (var item in siGroupedList[uSi.Index])
                    {
                        siListDictUnited.Add(item.Index, uSi.Index);
                    }
                }
            }
            return siListDictUnited;
        }

        /// <summary>
        /// Returns the original positions whose merged Index equals pos.Index, so pos is expected
        /// to be a merged position; an empty collection gives an empty result.
        /// </summary>
        public static SiGeItemProjektCollection GetRelatedPositions(SiGeItemProjektCollection projectItems, SiGeItemProjekt pos)
        {
            var result = new SiGeItemProjektCollection();
            var unitedMap = LogicSiGeItemProjekt.GetUnitedMap(projectItems);
            if (unitedMap == null)
                return result;

            var positions = unitedMap.Where(x => x.Value == pos.Index);
            foreach (var item in positions)
            {
                if (projectItems.Contains(item.Key))
                    result[item.Key] = projectItems[item.Key];
            }
            return result;
        }

        /// <summary>
        /// Drops Bauteil, Leistung and Gefaehrdung positions that have no Massnahme below them,
        /// together with every position whose index chain points at one of them.
        /// </summary>
        public static List<SiGeItemProjekt> RemoveNoMassnahmenGroupsFromCollection(List<SiGeItemProjekt> positions)
        {
            // Starts from all header indexes, then removes each one that some Massnahme's Bauteil,
            // Leistung or Gefaehrdung index points to; what remains has no Massnahme below it.
            var listGefaehrdungen = positions.Where(pos => pos.CTyp == SiGeItem.ContentType.Gefaehrdung).Select(pos => pos.Index).ToList();
            var listLeistungen = positions.Where(pos => pos.CTyp == SiGeItem.ContentType.Leistung).Select(pos => pos.Index).ToList();
            var listBauteile = positions.Where(pos => pos.CTyp == SiGeItem.ContentType.Bauteil).Select(pos => pos.Index).ToList();

            foreach (var massnahme in positions.Where(pos => pos.CTyp == SiGeItem.ContentType.Massnahme))
            {
                // Blank arguments to GetIndexProject give the Bauteil, Leistung and Gefaehrdung
                // level indexes; Leistung and Gefaehrdung are dereferenced here and in the second
                // loop, so they must be non-null on every position.
                string idxBauteil = SiGeItemProjekt.GetIndexProject(massnahme.Bauteil, "", "", "", "");
                string idxLstg = SiGeItemProjekt.GetIndexProject(massnahme.Bauteil, massnahme.Leistung.Stichwort, "", "", "");
                string idxGef = SiGeItemProjekt.GetIndexProject(massnahme.Bauteil, massnahme.Leistung.Stichwort, massnahme.Gefaehrdung.Stichwort, "", "");
                listBauteile.Remove(idxBauteil);
                listLeistungen.Remove(idxLstg);
                listGefaehrdungen.Remove(idxGef);
            }

            var newPos = new List<SiGeItemProjekt>();
            // Example: Bauteil B, Leistung L, Gefaehrdung G1 with a Massnahme and G2 without; only
            // G2's index remains listed, so the G2 position and any position whose computed
            // Gefaehrdung index matches it are dropped, while B, L and G1 are kept.
            foreach (var pos in positions)
            {
                string idxBauteil = SiGeItemProjekt.GetIndexProject(pos.Bauteil, "", "", "", "");
                string idxLstg = SiGeItemProjekt.GetIndexProject(pos.Bauteil, pos.Leistung.Stichwort, "", "", "");
                string idxGef = SiGeItemProjekt.GetIndexProject(pos.Bauteil, pos.Leistung.Stichwort, pos.Gefaehrdung.Stichwort, "", "");
                if (!listGefaehrdungen.Contains(idxGef) && !listLeistungen.Contains(idxLstg) && !listBauteile.Contains(idxBauteil))
                    newPos.Add(pos);
            }

            return newPos;
        }
    }
}
