/*
 * Compares two processed results of one IFC file and records what differs. It notes whole file
 * links that were added or removed, and element links added or removed inside a link present on
 * both sides. It also records per-element property differences, keyed by the element id as text.
 * CompareAssemblies later writes assembly differences between an earlier IfcFile and File into the
 * same ElementLinksChangedProperties and ChangedElementIds, so both sources end up under one key
 * per element. ToString and ToErrorData turn the result into text or warnings. A collection class
 * merges the ids and differences of many such results.
 */
using DevExpress.Pdf.Native;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraPrinting.Native.PDF;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace LanbeVio.DataTypes.Ifc
{
    /// <summary>
    /// Speichert ein Prozess-Ergebnis, um Unterschiede zwischen einer originalen und einer neu prozessierten Datei feststellen zu können
    /// </summary>
    public class IfcFileProcessedCompareResult : IAvaCollectionItem
    {
        

        /// <summary>
        /// The result's Index comes from this file, and CompareAssemblies reads its FileContent as
        /// the new side of the comparison.
        /// </summary>
        public IfcFile File;

        /// <summary>
        /// Links found only in the new result; links of category Unknown are never added here.
        /// RemovedLinks holds links found only in the original and applies no category filter.
        /// </summary>
        public IfcFileLinkCollection NewLinks;
        public IfcFileLinkCollection RemovedLinks;
        /// <summary>
        /// Keyed by the Index of a link present on both sides; each entry holds the element links
        /// that exist only in the new link. ToString and ToErrorData split these keys at '|' and
        /// index the second part, so a key needs at least one '|'.
        /// </summary>
        public Dictionary<string, IfcElementLinkCollection> NewElementLinks;
        public Dictionary<string, IfcElementLinkCollection> RemovedElementLinks;
        /// <summary>
        /// Keyed by ElementId.ToString(), not by link index, so differences for one element from
        /// several links and from CompareAssemblies share one collection.
        /// </summary>
        public Dictionary<string, PropertyDifferenceCollection> ElementLinksChangedProperties;

        /// <summary>
        /// Every add is guarded by Contains, so each id appears at most once; the check is a linear
        /// search.
        /// </summary>
        public List<Guid> ChangedElementIds;

        public List<string> ChangedReferences
        {
            get
            {
                // Only links with at least one added or removed element link appear; a link whose
                // elements differ only in property values is not listed. Example: new keys
                // {"A|x"}, removed keys {"A|x","B|y"} give ["A|x","B|y"].
                return NewElementLinks.Select(x => x.Key).Union(RemovedElementLinks.Select(y => y.Key)).Distinct().ToList();
            }
        }

        /// <summary>
        /// Sind die Ergebnisse gleich wie beim letzten Mal?
        /// </summary>
        public bool NoChange
        {
            get
            {
                // Property differences and ChangedElementIds are not considered, so a result
                // holding only changed values still reports no change.
                return NewLinks.Count == 0 && RemovedLinks.Count == 0 && NewElementLinks.Count == 0 && RemovedElementLinks.Count == 0;
            }
        }


        /// <summary>
        /// erstellt einen Vergeich zwischen den beiden verglichenen fh:Original vs. New
        /// </summary>
        /// <param name="fhOrg"></param>
        /// <param name="fhNew"></param>
        /// <param name="file">die vererbungsdatei</param>
        public IfcFileProcessedCompareResult(IfcFileProcessed fhOrg, IfcFileProcessed fhNew, IfcFile file) : this(fhOrg, fhNew, file, CancellationToken.None)
        {            
        }

        /// <summary>
        /// Konstruktor für den Vergleich zweier IfcFileProcessed-Objekte
        /// </summary>
        /// <param name="fhOrg"></param>
        /// <param name="fhNew"></param>
        /// <param name="file">die verwendete Datei</param>
        public IfcFileProcessedCompareResult(IfcFileProcessed fhOrg, IfcFileProcessed fhNew, IfcFile file, CancellationToken cancellationToken)
        {
            // Cancellation is checked here and inside every loop; a cancelled run throws
            // OperationCanceledException out of the constructor, so no partial result is returned.
            cancellationToken.ThrowIfCancellationRequested();
            this.File = file;

            NewLinks = new IfcFileLinkCollection();
            RemovedLinks = new IfcFileLinkCollection();
            NewElementLinks = new Dictionary<string, IfcElementLinkCollection>();
            RemovedElementLinks = new Dictionary<string, IfcElementLinkCollection>();


            ElementLinksChangedProperties = new Dictionary<string, PropertyDifferenceCollection>();
            ChangedElementIds = new List<Guid>();

            // Removed links are found by testing each original link against the new collection
            // with the collection's own Contains.
            foreach (IfcFileLink link in fhOrg.FileLinks)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (!fhNew.FileLinks.Contains(link))
                {
                    RemovedLinks.Add(link);
                }
            }
            foreach (IfcFileLink linkNew in fhNew.FileLinks)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The Unknown check comes before the Contains test, so such a link is neither
                // reported as new nor examined for element or property changes.
                if (linkNew.Category == DataTypes.Elements.ElementCategory.Unknown) continue; //Einträge der Kategorie Unknown gehen uns nichts an
                if (!fhOrg.FileLinks.Contains(linkNew))
                {
                    NewLinks.Add(linkNew);
                }
                else //Prüfen auf einzelne Elemente
                {
                    // The original link is fetched by the new link's Index, which relies on
                    // Contains having matched it on that same Index.
                    IfcFileLink linkOrg = fhOrg.FileLinks[linkNew.Index];
                    // Only when IsEqual reports a difference are element links searched for
                    // additions and removals; the property check further down runs for every
                    // matched link regardless.
                    if (!linkOrg.IsEqual(linkNew)) //muss nicht zwingend was bedeuten, also nochmal nachprüfen
                    {
                        //geänderte Links
                        foreach (IfcElementLink ifcElOrg in linkOrg.ElementLinks)
                        {
                            cancellationToken.ThrowIfCancellationRequested();
                            if (!linkNew.ElementLinks.Contains(ifcElOrg))
                            {
                                // Buckets are created lazily, so a link gets a key only when at
                                // least one element link was really removed, which keeps
                                // ChangedReferences limited to such links.
                                if (!this.RemovedElementLinks.ContainsKey(linkNew.Index))
                                {
                                    this.RemovedElementLinks.Add(linkNew.Index, new IfcElementLinkCollection());
                                }
                                RemovedElementLinks[linkNew.Index].Add(ifcElOrg);
                                if (!ChangedElementIds.Contains(ifcElOrg.ElementId))
                                {
                                    ChangedElementIds.Add(ifcElOrg.ElementId);
                                }
                            }
                        }
                        foreach (IfcElementLink ifcElNew in linkNew.ElementLinks)
                        {
                            cancellationToken.ThrowIfCancellationRequested();
                            // Same pattern as the removal loop, in the other direction: element
                            // links only in the new link go into NewElementLinks under the link's
                            // Index.
                            if (!linkOrg.ElementLinks.Contains(ifcElNew))
                            {
                                if (!this.NewElementLinks.ContainsKey(linkNew.Index))
                                {
                                    this.NewElementLinks.Add(linkNew.Index, new IfcElementLinkCollection());
                                }
                                NewElementLinks[linkNew.Index].Add(ifcElNew);
                                if (!ChangedElementIds.Contains(ifcElNew.ElementId))
                                {
                                    ChangedElementIds.Add(ifcElNew.ElementId);
                                }
                            }
                        }

                    }

                    //Prüfen auf geänderte Einträge
                    foreach (IfcElementLink ifcElNew in linkNew.ElementLinks)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        // Only element links present on both sides are compared for values; added
                        // or removed ones were handled above.
                        if (linkOrg.ElementLinks.Contains(ifcElNew))
                        {
                            //ifcEl exists in original => compare links
                            PropertyDifferenceCollection diff = PropertyDifferenceCollection.InitFromLink(linkOrg.ElementLinks[ifcElNew.Index], ifcElNew);
                            // InitFromLink yields an empty collection when all values match, and
                            // such empty collections are discarded instead of stored.
                            if (diff.Count > 0)
                            {
                                // Two element links with the same ElementId under different
                                // references in this file share one entry, so their differences
                                // are merged here.
                                if (ElementLinksChangedProperties.TryGetValue(ifcElNew.ElementId.ToString(), out var existingDiff))
                                {
                                    // Add skips a difference whose Index is already present.
                                    foreach (PropertyDifference d in diff)
                                    {
                                        existingDiff.Add(d);
                                    }
                                }
                                else
                                {
                                    // The diff collection itself is stored, so later merges for
                                    // the same element add into this instance.
                                    ElementLinksChangedProperties.Add(ifcElNew.ElementId.ToString(), diff);
                                }
                                if (!ChangedElementIds.Contains(ifcElNew.ElementId))
                                {
                                    ChangedElementIds.Add(ifcElNew.ElementId);
                                }
                            }
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Vergleicht die aktuelle Datei mit einer früherer Datei. Hierfür muss die alte Datei nicht IfcFileProcessed sein.
        /// </summary>
        /// <param name="previous"></param>
        internal void CompareAssemblies(IfcFile previous, CancellationToken cancellationToken)
        {
            // Without an earlier file, nothing is compared and the result keeps only what the
            // constructor found.
            if (previous == null) return;

            // Each side gets its own index built from only its file, and DescribeParts is called
            // on the index of the matching side.
            IfcAssemblyIndex previousAssemblyIndex = new IfcAssemblyIndex([previous]);
            IfcAssemblyIndex ifcAssemblyIndex = new IfcAssemblyIndex([File]);



            // Grouping by (ProjectId, ElementId) and keeping the first entry gives unique keys;
            // ToDictionary would throw on duplicates. Any further content with the same pair is
            // ignored.
            var previousContentDict = previous.FileContent.GroupBy(c => (c.ProjectId, c.ElementId)).ToDictionary(g => g.Key, g => g.First());
            var newContentDict = File.FileContent.GroupBy(c => (c.ProjectId, c.ElementId)).ToDictionary(g => g.Key, g => g.First());

            // Iterating the union of keys means an element present in only one file is still
            // compared, with the missing side described as "".
            foreach (var key in previousContentDict.Keys.Union(newContentDict.Keys))
            {
                // Equal texts return early, so nothing is stored for unchanged values. key.Item2
                // is the ElementId, and its string form matches the keys the constructor uses.
                // Example: materials "Steel" before and "" after gives a difference with ValueOld
                // "Steel" and ValueNew "", whose ChangeType is Removed.
                void AddDifference(string name, string before, string after)
                {
                    if (before == after) return;

                    if (!ElementLinksChangedProperties.TryGetValue(key.Item2.ToString(), out var col))
                    {
                        ElementLinksChangedProperties.Add(key.Item2.ToString(), col = new PropertyDifferenceCollection());
                    }
                    col.Add(new PropertyDifference(key.Item2, name, before, after));
                    col.UpdateIndex();

                    if (!ChangedElementIds.Contains(key.Item2))
                    {
                        ChangedElementIds.Add(key.Item2);
                    }
                }

                cancellationToken.ThrowIfCancellationRequested();

                // A key missing on one side gives null here, and each description below maps null
                // to "".
                var contentOld = previousContentDict.GetValueOrDefault(key);
                var contentNew = newContentDict.GetValueOrDefault(key);


                // Materials are joined in their stored order, so the same materials in a different
                // order still count as a difference.
                AddDifference("AssemblyMaterials", contentOld == null ? "" : string.Join("; ", contentOld.Assembly.Materials),
                              contentNew == null ? "" : string.Join("; ", contentNew.Assembly.Materials));

                AddDifference("AssemblyParts", previousAssemblyIndex.DescribeParts(contentOld), ifcAssemblyIndex.DescribeParts(contentNew));

                // DescribeParents sorts the parents first, so a mere change in their order
                // produces no difference.
                AddDifference("AssemblyParents", DescribeParents(contentOld), DescribeParents(contentNew));
            }
        }

        /// <summary>
        /// Returns "" for null content, so a missing element compares like one without parents.
        /// Parents are sorted by ElementId, then by Relationship, and each is written as
        /// "Relationship: ElementId". Example: two parents give "R1: id1; R2: id2".
        /// </summary>
        internal static string DescribeParents(IfcContent content)
        {
            if (content != null)
                return string.Join("; ", content.Assembly.Parents.OrderBy(p => p.ElementId).ThenBy(p => p.Relationship).Select(p => $"{p.Relationship}: {p.ElementId}"));
            return "";
        }

        public override string ToString()
        {
            // Sections use CRLF line breaks. Property differences are not written here; only link
            // and element-link structure is.
            StringBuilder sb = new StringBuilder();
            if (NewLinks.Count > 0)
            {
                sb.Append("Neue Referenzen:\r\n");
                foreach (IfcFileLink newlink in NewLinks)
                {
                    sb.Append($"{newlink.AbsoluteReference}({newlink.Category})\r\n");
                }
            }
            if (RemovedLinks.Count > 0)
            {
                sb.Append("Entfernte Referenzen:\r\n");
                foreach (IfcFileLink newlink in RemovedLinks)
                {
                    sb.Append($"{newlink.AbsoluteReference}({newlink.Category})\r\n");
                }
            }
            // ChangedReferences builds a new list on every access, and it is read twice in this
            // block.
            if(ChangedReferences.Count> 0)
            {
                sb.Append("Geänderte Referenzen:\r\n");
                foreach(string changedRefIdx in ChangedReferences)
                {
                    // The key is split at '|', with the second part shown first and the first part
                    // in parentheses. Example: key "X|Y" is written as "Y(X)".
                    sb.Append($"{changedRefIdx.Split('|')[1]}({changedRefIdx.Split('|')[0]})\r\n");
                    if(RemovedElementLinks.TryGetValue(changedRefIdx, out var rml))
                    {
                        foreach(IfcElementLink elLink in rml)
                        {
                            sb.Append($"\tEntferntes Objekt {elLink.Name}\r\n");
                        }
                    }
                    if (NewElementLinks.TryGetValue(changedRefIdx, out var nml))
                    {
                        foreach (IfcElementLink elLink in nml)
                        {
                            sb.Append($"\tNeues Objekt {elLink.Name}\r\n");
                        }
                    }
                }
            }
            // An empty builder means no link or element-link changes, even when property values
            // did change.
            if (sb.Length == 0)
            {
                sb.Append("Keine Unterschiede in Elementstruktur!");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Every entry becomes a warning. Unlike ToString, this also reports each property
        /// difference, one warning per difference.
        /// </summary>
        public LanbeVio.DataTypes.Error.ErrorDataCollection ToErrorData()
        {
            Error.ErrorDataCollection errCol = new Error.ErrorDataCollection();
            foreach (IfcFileLink newlink in NewLinks)
            {
                Error.ErrorData err = new Error.ErrorData($"{newlink.AbsoluteReference}({newlink.Category})", Error.ErrorType.Warning, "Neue IFC-Referenz");
                errCol.Add(err);
            }
            foreach (IfcFileLink newlink in RemovedLinks)
            {
                Error.ErrorData err = new Error.ErrorData($"{newlink.AbsoluteReference}({newlink.Category})", Error.ErrorType.Warning, "Entfernte IFC-Referenz");
                errCol.Add(err);
            }
            foreach (string changedRefIdx in ChangedReferences)
            {
                if (RemovedElementLinks.TryGetValue(changedRefIdx, out var rml))
                {
                    foreach (IfcElementLink elLink in rml)
                    {
                        // The same "second(first)" layout as in ToString is used as the warning's
                        // text for each removed element link.
                        Error.ErrorData err = new Error.ErrorData($"{changedRefIdx.Split('|')[1]}({changedRefIdx.Split('|')[0]})", Error.ErrorType.Warning, "Geänderte Referenz - Entferntes Objekt " + elLink.Name + " ");
                        errCol.Add(err);
                    }
                }
                if (NewElementLinks.TryGetValue(changedRefIdx, out var nml))
                {
                    foreach (IfcElementLink elLink in nml)
                    {
                        Error.ErrorData err = new Error.ErrorData($"{changedRefIdx.Split('|')[1]}({changedRefIdx.Split('|')[0]})", Error.ErrorType.Warning, "Geänderte Referenz - Neues Objekt " + elLink.Name + " ");
                        errCol.Add(err);
                    }
                }
            }
            foreach (KeyValuePair<string, PropertyDifferenceCollection> diff in ElementLinksChangedProperties)
            {
                foreach (PropertyDifference d in diff.Value)
                {
                    // d.Index has the form "elementId|property", so each warning names the element
                    // and the changed property.
                    Error.ErrorData err = new Error.ErrorData($"{d.Index}", Error.ErrorType.Warning, $"Geänderter Wert bisher: {d.ValueOld}, jetzt {d.ValueNew}");
                    errCol.Add(err);
                }
            }

            return errCol;
        }

        
            /// <summary>
            /// Der Index eines Vergelichs ist immer die relative bzw absolute Referenz, je nach Anwendungsfall
            /// </summary>
            public string Index
        {
            // File is always set by the constructor, so Index is that of the given file; a null
            // file would make this throw.
            get { return File.Index; }
        }

        /// <summary>
        /// Compare AvaCollection Item
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            // Always returns true, so any two results compare as equal; a collection of these is
            // kept unique by Index alone.
            return true; //weil single Item, dafür wird immer gecheckt nach eindeutigen Indices!!
        }

        /// <summary>
        /// Speichert einfache Eigenschaftsänderungen, um diese für die Anzeige im Vergleich in GUI verwenden zu können
        /// </summary>
        public class PropertyDifference : IAvaCollectionItem
        {
            /// <summary>
            /// Eigenschaft wurde neu hinzugefügt?
            /// Eigenschaft geändert?
            /// Eigenschaft entfernt?
            /// </summary>
            public enum Type { New, Edited, Removed }

            /// <summary>
            /// The diff is keyed by element id plus property name, not by value. ValueOld or
            /// ValueNew is "" where that side lacked the property.
            /// </summary>
            public Guid ElementId;
            public string Property;
            public string ValueOld;
            public string ValueNew;

            public PropertyDifference(Guid elementId, string property, string valueOld, string valueNew)
            {
                this.ElementId = elementId;
                this.Property = property;
                this.ValueOld = valueOld;
                this.ValueNew = valueNew;
            }

            /// <summary>
            /// Bestimmt die Art der Änderung
            /// </summary>
            public Type ChangeType
            {
                get
                {
                    // The empty old value is checked first, so a difference with both values empty
                    // counts as New. Examples: "" to "5" is New, "5" to "" is Removed, "5" to "6"
                    // is Edited.
                    if (string.IsNullOrEmpty(this.ValueOld))
                    {//wenn leer, dann wurde ein neuer Eintrag hinzugefügt
                        return Type.New;
                    }
                    if (string.IsNullOrEmpty(this.ValueNew))
                    {
                        return Type.Removed;
                    }
                    return Type.Edited; 
                }
            }

            public string Index
            {
                get
                {
                    return GetIndex(ElementId, Property);
                }
            }

            /// <summary>
            /// Der PropertyDiff wird immer Anhand der ElementId, zu dem der Unterschied gehört, gefiltert. Der Index wird also aus der Element-Id und der geänderten Property erstellt
            /// </summary>
            public static string GetIndex(Guid elementId, string property)
            {
                // Example: an element id g and the property "AssemblyParts" give
                // "g|AssemblyParts". Two differences for the same element and property therefore
                // share one Index.
                return $"{(elementId)}|{property}";
            }

            public bool IsEqual(IAvaCollectionItem item)
            {
                if (!(item is PropertyDifference el))
                    return false;

                // ElementId is not compared on its own, since it is already part of Index.
                return (this.Index == el.Index && this.ValueNew == el.ValueNew && this.ValueOld == el.ValueOld);
            }
            /// <summary>
            /// Gibt zurück, ob eventuell ein Unterschied besteht
            /// </summary>
            public bool IsEmpty()
            {
                // True when no element id or no property name is set.
                return this.ElementId == Guid.Empty || string.IsNullOrEmpty(this.Property);
            }
        }
        /// <summary>
        /// Hilfsklasse für eine Sammlung von PropertyUnterschieden für eine Element-Link.
        /// </summary>
        public class PropertyDifferenceCollection : AvaCollection<PropertyDifference>
        {
            public PropertyDifferenceCollection() : base(true)
            {
            }

            protected override AvaCollection<PropertyDifference> GetCollectionConstructor()
            {
                return new PropertyDifferenceCollection();
            }

            /// <summary>
            /// Returns the same instance, so copies of the collection share their difference
            /// objects.
            /// </summary>
            protected override PropertyDifference Copy(PropertyDifference item)
            {
                return item;
            }


            public static PropertyDifferenceCollection InitFromLink(IfcElementLink elLinkOrg, IfcElementLink elLink)
            {
                PropertyDifferenceCollection col = new PropertyDifferenceCollection();

                // Names come from the union of both property sets, so a property present on only
                // one side is compared against "". Example: original {A:"1", B:"2"} and new
                // {A:"1", C:"3"} give B "2" to "" and C "" to "3"; A is equal and skipped.
                foreach (string name in elLink.Properties.Select(p => p.IfcName).Union(elLinkOrg.Properties.Select(po => po.IfcName)).Distinct().ToList())
                {
                    string valOld = elLinkOrg.Properties.Contains(name) ? elLinkOrg.Properties[name].IfcValue : "";
                    string valNew = elLink.Properties.Contains(name) ? elLink.Properties[name].IfcValue : "";

                    if (valOld != valNew)
                    {
                        // The difference takes the ElementId of the new element link.
                        col.Add(new PropertyDifference(elLink.ElementId, name, valOld, valNew));
                    }
                }
                return col;
            }
        }
    }

    /// <summary>
    /// Speichert eine Collection von FileProcessedCompareResults
    /// </summary>
    public class IfcFileProcessedCompareResultCollection : AvaCollection<IfcFileProcessedCompareResult>
    {
        public IfcFileProcessedCompareResultCollection() : base(true)
        {
        }

        protected override AvaCollection<IfcFileProcessedCompareResult> GetCollectionConstructor()
        {
            return new IfcFileProcessedCompareResultCollection();
        }

        /// <summary>
        /// Copy also shares the result instance instead of duplicating it.
        /// </summary>
        protected override IfcFileProcessedCompareResult Copy(IfcFileProcessedCompareResult item)
        {
            return item;
        }

        /// <summary>
        /// Merges all results by element id text, and the first result holding a key wins.
        /// Collections for the same element from later results are not combined, and the returned
        /// values are the results' own collections.
        /// </summary>
        public Dictionary<string, IfcFileProcessedCompareResult.PropertyDifferenceCollection> ChangedProperties
        {
            get
            {
                Dictionary<string, IfcFileProcessedCompareResult.PropertyDifferenceCollection> col = new Dictionary<string, IfcFileProcessedCompareResult.PropertyDifferenceCollection>();
                foreach (IfcFileProcessedCompareResult fhpcr in this.Dictionary.Values)
                {
                    foreach (KeyValuePair<string, IfcFileProcessedCompareResult.PropertyDifferenceCollection> diff in fhpcr.ElementLinksChangedProperties)
                    {
                        if (!col.ContainsKey(diff.Key))
                        {
                            col.Add(diff.Key, diff.Value);
                        }
                    }
                }
                return col;
            }
        }

        /// <summary>
        /// Gibt eine Liste der neuen EmenentIds in den jeweils verglichenen Objekten zurück. Wenn also bei einem Leerstellentreffer eine neue Element-ID hinzugekommen ist
        /// </summary>
        public List<Guid> NewElements
        {
            // Gathers the ElementIds of every element link added inside an existing link, across
            // all results, without duplicates.
            get
            {
                List<Guid> col = new List<Guid>();
                foreach (IfcFileProcessedCompareResult fhpcr in this.Dictionary.Values)
                {
                    foreach (IfcElementLinkCollection ifcFileLinkCollection in fhpcr.NewElementLinks.Values)
                    {
                        foreach (IfcElementLink el in ifcFileLinkCollection)
                        {
                            if (!col.Contains(el.ElementId))
                            {
                                col.Add(el.ElementId);
                            }
                        }
                    }
                }
                return col;
            }
        }
        /// <summary>
        /// Gibt eine Liste der aufgelisteten Element-Ids der verglichenen Dateien zurück, wenn eine Leerstelle in der neuen Datei entfernt wurde
        /// </summary>
        public List<Guid> RemovedElements
        {
            // Same as NewElements, but for element links removed from links that exist on both
            // sides.
            get
            {
                List<Guid> col = new List<Guid>();
                foreach (IfcFileProcessedCompareResult fhpcr in this.Dictionary.Values)
                {
                    foreach (IfcElementLinkCollection ifcFileLinkCollection in fhpcr.RemovedElementLinks.Values)
                    {
                        foreach (IfcElementLink el in ifcFileLinkCollection)
                        {
                            if (!col.Contains(el.ElementId))
                            {
                                col.Add(el.ElementId);
                            }
                        }
                    }
                }
                return col;
            }
        }
        /// <summary>
        /// Gibt eine Liste der geänderten Element-Ids der verglichenen Dateien zurück
        /// </summary>
        public List<Guid> ChangedElements
        {
            get
            {
                // Also includes ids recorded only for property or assembly differences, so it can
                // hold more ids than NewElements and RemovedElements together.
                List<Guid> col = new List<Guid>();
                foreach (IfcFileProcessedCompareResult fhpcr in this.Dictionary.Values)
                {
                    foreach (Guid re in fhpcr.ChangedElementIds)
                    {
                        if (!col.Contains(re))
                        {
                            col.Add(re);
                        }
                    }
                }
                return col;
            }
        }

        public bool IsEmpty
        {
            get
            {
                // Each getter rebuilds its list on every call. Unlike NoChange on a single result,
                // this counts property differences but ignores whole file links added or removed.
                return this.ChangedProperties.Count == 0 && this.ChangedElements.Count == 0 && this.NewElements.Count == 0 && this.RemovedElements.Count == 0;
            }
        }
    }
}
