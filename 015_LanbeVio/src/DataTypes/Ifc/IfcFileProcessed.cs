/*
 * Records one processed IFC file: its file info, a date and, for each referenced file, the IFC
 * elements found for it. A loaded instance is built from a MassenberechnungElementCollection.
 * InitKnownElements and InitUsed then mark which links exist in an element collection and in which
 * Leistungsbuch entries each element is used.
 */
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Lb;
using LanbeVio.Logics.Ifc.Import;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Ifc
{
    public class IfcFileProcessed : IAvaCollectionItem, IAvaSortOrder
    {
        public IfcFileInfoContainer FileInfo;
        public AvaDateTime Date;
        public IfcFileLinkCollection FileLinks;

        public bool IsLoaded;

        public string Index { get { return FileName; } }
        public string FileName { get { return FileInfo.FileName; } }
        public string AlternativeSortOrder { get { return Date.ToDateString8(); } }
        
        public IfcFileProcessed()
        {
            FileInfo = new IfcFileInfoContainer();
            Date = new AvaDateTime();
            FileLinks = new IfcFileLinkCollection();

            IsLoaded = false;
        }

        public IfcFileProcessed(MassenberechnungElementCollection fileContent, IfcFileInfoContainer ifc) : this()
        {
            // FileInfo must be set before the loop, because FileName, which is passed to every
            // element link, reads it.
            FileInfo = ifc;

            foreach (var e in fileContent)
            {
                // An empty folder makes AbsoluteReference equal the element's Reference. The link
                // counts as known when at least one content item is not unknown.
                var il = new IfcFileLink(e.Reference, "", e.Category, e.Content.Any(x => !x.IsUnknown));
                foreach (var c in e.Content)
                {
                    il.ElementLinks.Add(new IfcElementLink(c.ProjectId, c.ElementId, c.IfcEntity, new IfcElementPropertyCollection(c.Properties), FileName));
                }

                FileLinks.Add(il);
            }

            IsLoaded = true;
        }

        public IfcFileProcessed(IfcFileInfoContainer ifc) : this()
        {
            FileInfo = ifc;
            IsLoaded = false;
        }

        public IfcFileProcessed(IfcFileProcessed ifh)
        {
            FileInfo = new IfcFileInfoContainer(ifh.FileInfo);
            Date = new AvaDateTime(ifh.Date);
            FileLinks = (IfcFileLinkCollection)ifh.FileLinks.ItemCopy();

            IsLoaded = ifh.IsLoaded;
        }

        public bool IsEqual(IAvaCollectionItem item)
        {
            var o = item as IfcFileProcessed;
            if (o == null) return false;
            return FileInfo.IsEqual(o.FileInfo) && Date.IsEqual(o.Date, false) && FileLinks.IsEqual(o.FileLinks);
        }

        public void InitKnownElements(ElementCollection ecol, Leistungsbuch lb)
        {
            foreach (var fl in FileLinks)
            {
                // Builds the element key from category, absolute reference, an empty third part
                // and lb, and records whether ecol holds it.
                var index = Element.GetIndex(fl.Category, fl.AbsoluteReference, "", lb);
                fl.IsInCurrentLbLibrary = ecol.Contains(index);
            }
        }

        public void InitUsed(ElementCollection ecol)
        {
            foreach (var fl in FileLinks)
            {
                foreach (var el in fl.ElementLinks.ToList())
                {
                    // Each element link gets a fresh list of the distinct Leistungsbuch values of
                    // elements whose IFC content lists its ElementId. Elements without IFC content
                    // are skipped, and ecol is scanned once per element link.
                    el.InsertedInLbs = ecol.Where(x => x.IfcContent != null && x.IfcContent.ElementIds.Contains(el.ElementId))
                        .Select(x => x.Leistungsbuch)
                        .Distinct()
                        .ToList();
                }
            }
        }

        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(FileName);
        }
    }
}
