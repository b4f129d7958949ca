/*
 * Gathers IFC content from loaded files into groups keyed by category and reference. It turns
 * checked tree-view selections or stored element ids into category-specific united content, and
 * creates or updates project elements from that content. AddIfcFile fills FileContent through
 * MassenberechnungElementCollection.Add and then rebuilds the UnitedContent of every group. The
 * selection and id lookups search FileContent together with the stair assemblies kept apart from
 * it. UnitedIfcContent.InitContent merges properties, ids, processed files and a reference
 * summary, and GetIfcContentConstructor picks the subclass for each category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Ifc
{
    public class MassenberechnungContent
    {
        /// <summary>
        /// Raised with the new or refreshed united content by SetContent, by the stair branch of
        /// SetContentFromExistingIds and by the complement branch of CreateElement.
        /// </summary>
        public event EventHandler<EventArgsTyped<UnitedIfcContent>> IfcContentUpdated;

        /// <summary>
        /// Groups keyed by "Category|Reference"; entries are added per file and never removed here.
        /// </summary>
        public readonly MassenberechnungElementCollection FileContent = new MassenberechnungElementCollection();
        public readonly IfcFileContainerCol Files = new IfcFileContainerCol();

        /// <summary>
        /// Stair assemblies are rejected by MassenberechnungElementCollection.Add, so they are kept
        /// here instead; GetContentFromIds still finds them by id.
        /// </summary>
        private readonly List<IfcContent> _stairAssemblies = [];

        /// <summary>
        /// Merges one parsed file into the shared state and rebuilds united content, so calls for
        /// several files accumulate.
        /// </summary>
        public void AddIfcFile(IfcFile ifcFile, AvaError ae)
        {
            Files.Add(new IfcFileInfoContainer(ifcFile.FileInfo));
            // Runs before assemblies are collected and content is grouped, so both see the
            // resolved stair structure.
            Stair.StairDecomposition.Resolve(ifcFile.FileContent);
            _stairAssemblies.AddRange(ifcFile.FileContent.OfType<Stair.StairIfcContent>()
                                                .Where(s => s.IsAssembly));
            foreach (var ifcContent in ifcFile.FileContent)
            {
                // Checked once per content item, so a cancel stops mid-file with only part of that
                // file grouped.
                ae.Ct.ThrowIfCancellationRequested();
                FileContent.Add(ifcContent);
            }

            // Rebuilds UnitedContent for every group, not only those touched by this file, because
            // a group may now hold content from several files.
            FileContent.InitUnitedContent(ae);
        }

        /// <summary>
        /// Returns null when no checked, unfiltered node yields content; otherwise the category of
        /// the first collected item decides which united content type is built.
        /// </summary>
        public UnitedIfcContent SetContentFromSelection(TreeView tv, List<Guid> filteredIds, AvaError ae)
        {
            var content = GetContentFromTreeView(tv, filteredIds);
            if (content.Count > 0)
            {
                // The tree view is read a second time here and that fresh collection is what gets
                // passed on.
                return SetContent(content.First().Category, GetContentFromTreeView(tv, filteredIds), ae);
            }
            return null;
        }

        /// <summary>
        /// Rebuilds united content for an existing element from the ids it stored, so the element
        /// reflects the currently loaded files.
        /// </summary>
        public UnitedIfcContent SetContentFromExistingIds(Elements.Element el, AvaError ae)
        {
            var uic = el.IfcContent;
            IfcContentCollection content;
            if (uic.Category == Elements.ElementCategory.Stair)
            {
                // Stairs store the ids of their selected parts separately; ElementIds is only the
                // fallback when no selection ids were recorded.
                var selectionIds = uic.SelectionElementIds.Count > 0 ? uic.SelectionElementIds : uic.ElementIds;
                var stairUic = new Stair.StairUnitedIfcContent();
                stairUic.InitContent(GetContentFromIds(selectionIds), ae);
                // Distinct keeps each selected id once even if the stored list repeated it.
                stairUic.SelectionElementIds = selectionIds.Distinct().ToList();

                // Carries over the earlier file records so that files no longer loaded still
                // appear; the Index check skips files InitContent has already recorded.
                foreach (var ipf in uic.ProcessedFiles)
                {
                    if (!stairUic.ProcessedFiles.Contains(ipf.Index))
                    {
                        stairUic.ProcessedFiles.Add(new IfcFileProcessed(ipf));
                    }
                }
                
                // The stair branch returns even when no content was found, while the other
                // categories return null in that case.
                IfcContentUpdated?.Invoke(this, new EventArgsTyped<UnitedIfcContent>(stairUic));
                return stairUic;
            }

            content = GetContentFromIds(uic.ElementIds);
            if (content.Count == 0)
            {
                return null;
            }

            return SetContent(uic.Category, content, ae);
        }

        /// <summary>
        /// If the given category has no united content type, the category of the first content item
        /// is tried instead. It returns null when neither works or when no file content is loaded
        /// at all.
        /// </summary>
        private UnitedIfcContent SetContent(Elements.ElementCategory category, IfcContentCollection content, AvaError ae)
        {
            var uic = UnitedIfcContent.GetIfcContentConstructor(category);
            if (uic == null && content.Count > 0)
            {
                category = content.First().Category;
                uic = UnitedIfcContent.GetIfcContentConstructor(category);
            }

            if (uic == null || FileContent.Count == 0) return null;
            uic.Category = category;
            uic.InitContent(content, ae);
            IfcContentUpdated?.Invoke(this, new EventArgsTyped<UnitedIfcContent>(uic));
            return uic;
        }

        private IfcContentCollection GetContentFromIds(List<Guid> elementIds)
        {
            var content = new IfcContentCollection();
            // Searches the grouped content and the separate stair assemblies. Each matching item
            // is added once per occurrence in that sequence, not once per requested id.
            foreach (var ifcContent in FileContent.SelectMany(g => g.Content).Concat(_stairAssemblies).Where(c => elementIds.Contains(c.ElementId)))
            {
                content.Add(ifcContent);
            }

            return content;
        }

        /// <summary>
        /// Adds all checked Nodes to IfcContentCollection, that haven't been used before
        /// </summary>
        /// <returns>The content of the checked Nodes</returns>
        private IfcContentCollection GetContentFromTreeView(TreeView tv, List<Guid> filteredIds)
        {
            // Only the top-level nodes are visited; AddCheckedNodesToContent reaches at most their
            // selection children.
            var content = new IfcContentCollection();
            var selectedCount = 0;
            foreach (TreeNode tn in tv.Nodes)
            {
                // The count is passed through every call, but only the collection is returned to
                // the caller.
                selectedCount = AddCheckedNodesToContent(tn, content, selectedCount, filteredIds);
            }

            return content;
        }

        /// <summary>
        /// Recursively travels through the TreeView looking for checked Nodes with IfcContent data
        /// </summary>
        /// <param name="tn">The current Node being worked on</param>
        /// <param name="ifcContent">The collection of IfcContent for the new IfcElements</param>
        /// <param name="selectedCount">The amount of added IfcContents</param>
        /// <param name="filteredIds">Element ids that must not be added</param>
        /// <returns>The updated amount of added IfcContents</returns>
        private int AddCheckedNodesToContent(TreeNode tn, IfcContentCollection ifcContent, int selectedCount, List<Guid> filteredIds)
        {
            // Part nodes contribute nothing and leave the count unchanged.
            if (tn is UiControls.IfcPartTreeNode) return selectedCount;

            if (!UiControls.AvaTreeViewMassenberechnung.HasSelectionChildren(tn))
            {
                if (tn.Checked)
                {
                    // A leaf node stores its group key in Tag and its content key in Name.
                    var element = FileContent[tn.Tag as string].Content[tn.Name];
                    if (filteredIds == null || !filteredIds.Contains(element.ElementId))
                    {
                        ifcContent.Add(element);
                        selectedCount++;
                    }
                }
            }
            else
            {
                foreach (TreeNode child in UiControls.AvaTreeViewMassenberechnung.SelectionChildren(tn))
                {
                    if (child.Checked)
                    {
                        // For selection children the group key is the parent's Name and the
                        // content key is the child's Name.
                        if (filteredIds == null || !filteredIds.Contains(FileContent[tn.Name].Content[child.Name].ElementId))
                        {
                            ifcContent.Add(FileContent[tn.Name].Content[child.Name]);
                            selectedCount++;
                        }
                    }
                }
            }

            return selectedCount;
        }

        /// <summary>
        /// Creates all elements from the IfcCollection, given the treeNodes have been checked.
        /// </summary>
        /// <param name="project">The currently used project</param>
        /// <param name="primaryFolder">The primary folder of the project</param>
        /// <param name="tv">Is only used for finding the checked nodes</param>
        /// <param name="lb">The Leistungsbuch the elements belong to</param>
        /// <param name="complement">Whether Elements should be complemented in case they exist</param>
        /// <returns>The number of created elements</returns>
        public int CreateAllSelectedElements(Logics.ElementManager em, Project.LvProjectData project, string primaryFolder, UiControls.AvaTreeViewMassenberechnung tv, 
            Lb.Leistungsbuch lb, bool complement, AvaError ae, ISet<Guid> inspectionPartIds = null)
        {
            // Without a Leistungsbuch nothing is created and -1 signals that case, distinct from 0
            // created elements.
            if (lb == null)
            {
                return -1;
            }

            var createdElementCount = 0;
            var existingElementCount = false;

            // Counts checked top-level nodes; it is only used as the progress total.
            var nodeCount = 0;
            // Holds names of checked leaf nodes and checked selection children, which are element
            // id strings compared against ids in ElementIsChecked.
            var checkedNodes = new List<string>();
            foreach (TreeNode node in tv.Nodes)
            {
                // An unchecked parent is skipped entirely, so checked children under it are
                // ignored.
                if (!node.Checked) continue;

                if (UiControls.AvaTreeViewMassenberechnung.HasSelectionChildren(node))
                {
                    foreach (TreeNode child in UiControls.AvaTreeViewMassenberechnung.SelectionChildren(node))
                    {
                        if (child.Checked) checkedNodes.Add(child.Name);
                    }
                }
                else
                {
                    checkedNodes.Add(node.Name);
                }

                nodeCount++;
            }

            var elCount = 1;

            foreach (var oel in FileContent)
            {
                // Content already covered by inspection parts is removed before the check, so a
                // group made only of such parts ends up empty and is skipped.
                var el = GetSelectableElement(oel, inspectionPartIds);
                if (!ElementIsChecked(checkedNodes, el.Content.Select(p => p.ElementId).ToList())) continue;
                ae.Report("Element erstellen", MsgTypeId.Progress, "{0}/{1}", elCount, nodeCount);
                elCount++;
                var result = CreateElement(em, project, primaryFolder, lb, complement, el, ae);

                // The nullable result separates three outcomes: true for created, false for
                // updated, null for left untouched.
                if (result == true)
                {
                    createdElementCount++;
                }
                else if (result == false)
                {
                    existingElementCount = true;
                }
            }

            // Messages are reported only when nothing new was created; updates alone yield an
            // information, and no change at all yields a warning.
            if (createdElementCount == 0)
            {
                if (existingElementCount)
                {
                    ae.OnError("Elemente erstellen", ErrorType.Information, "Gewählte Elemente wurden aktualisiert");
                }
                else
                {
                    ae.OnError("Elemente erstellen", ErrorType.Warning, "Keine neuen Elemente bereitgestellt!");
                }
            }

            return createdElementCount;
        }

        //Returns a copy with only those contents, that still need to be created
        internal static MassenberechnungElement GetSelectableElement(MassenberechnungElement element, ISet<Guid> inspectionPartIds)
        {
            // Without inspection ids, or when none of them match, the original element is returned
            // rather than a copy.
            if (inspectionPartIds == null || !element.Content.Any(c => inspectionPartIds.Contains(c.ElementId)))
            {
                return element;
            }

            // The copy leaves UnitedContent unset; CreateElement only reads Category, Reference
            // and Content from it.
            var copy = new MassenberechnungElement
            {
                Category = element.Category,
                Reference = element.Reference,
                IfcEntity = element.IfcEntity,
                Content = new IfcContentCollection()
            };

            foreach (var content in element.Content.Where(c => !inspectionPartIds.Contains(c.ElementId)))
            {
                copy.Content.Add(content);
            }

            return copy;
        }

        // Returns true if element has been created, false if an existing element has been updated, otherwise null
        private bool? CreateElement(Logics.ElementManager em, Project.LvProjectData project, string primaryFolder, Lb.Leistungsbuch lb,
            bool complement, MassenberechnungElement iel, AvaError ae)
        {
            var created = (bool?)null;
            // Elements are looked up first under the project folder key and then under the key
            // with an empty folder.
            var projectScope = Elements.Element.GetIndex(iel.Category, iel.Reference, primaryFolder, lb);
            var globalScope =  Elements.Element.GetIndex(iel.Category, iel.Reference, "", lb);
            // If the manager has no folder-specific element, the global key is used for every
            // further lookup.
            if (!em.Elements.Contains(projectScope))
            {
                projectScope = globalScope;
            }

            // Neither key is in the project yet, so the element is either taken from the manager
            // or made new, then given fresh IFC content.
            if (!project.ElementCol.Contains(projectScope))
            {
                Elements.Element el;
                if (em.Elements.Contains(projectScope))
                {
                    // An element that is not loaded is loaded before saving, so its full data is
                    // saved along with the new IFC content.
                    if (!em.Elements[projectScope].IsLoaded)
                    {
                        em.Elements[projectScope] = em.LoadElement(em.Elements[projectScope], ae);
                    }

                    em.SaveElement(null, em.Elements[projectScope], false, true, ae);
                    // After the first save the element is read back from the project collection
                    // under the global key.
                    el = project.ElementCol[globalScope];
                }
                else
                {
                    el = new Elements.Element
                    {
                        Category = iel.Category,
                        Name = iel.Reference,
                        Leistungsbuch = lb
                    };
                }
                // The united content is built from the possibly reduced copy, so inspection parts
                // are excluded from the quantities.
                var uic = UnitedIfcContent.GetIfcContentConstructor(iel.Category);
                uic.Category = iel.Category;
                uic.InitContent(iel.Content, ae);
                el.IfcContent = uic;
                // The ratios are filled from the new united content, so this must follow
                // InitContent.
                el.MRatios.InitFromIfc(uic);
                em.SaveElement(null, el, false, true, ae);
                created =  true;

            }
            else if (complement)
            {
                created = false;
                var el = project.ElementCol[globalScope];
                // Properties and ids are cleared first because InitContent appends to them.
                // ProcessedFiles is not cleared, so earlier file records remain.
                el.IfcContent.Properties.Clear();
                el.IfcContent.ElementIds.Clear();
                el.IfcContent.InitContent(iel.Content, ae);
                em.SaveElement(null, el, false, true, ae);
                IfcContentUpdated?.Invoke(this, new EventArgsTyped<UnitedIfcContent>(el.IfcContent));
            }

            return created;
        }

        /// <summary>
        /// True only if there is at least one id and every id string appears among the checked
        /// nodes. For example, ids {A, B} with checked {A} give false, and an empty id list gives
        /// false.
        /// </summary>
        private static bool ElementIsChecked(List<string> checkedNodes, List<Guid> elIds)
        {
            var allNodeParts = false;
            foreach (var elId in elIds)
            {
                if (!checkedNodes.Contains(elId.ToString()))
                {
                    return false;
                }
                allNodeParts = true;
            }
            return allNodeParts;
        }
    }

    /// <summary>
    /// A group of IFC content sharing category and reference; Content holds the single items and
    /// UnitedContent their merged view.
    /// </summary>
    public class MassenberechnungElement : IAvaCollectionItem, IAvaSortOrder
    {
        public string IfcEntity;
        public IfcContentCollection Content;
        public UnitedIfcContent UnitedContent;
        public string Reference;
        public Elements.ElementCategory Category;

        public MassenberechnungElement()
        {
            Content = new IfcContentCollection();
            Reference = "";
            Category = Elements.ElementCategory.All;
        }

        /// <summary>
        /// Deep-copies the content and united content. UnitedContent is built from the category,
        /// and then Update copies lists and collections from the source.
        /// </summary>
        public MassenberechnungElement(MassenberechnungElement mbElement)
        {
            IfcEntity = mbElement.IfcEntity;
            Content = (IfcContentCollection)mbElement.Content.ItemCopy();
            UnitedContent = UnitedIfcContent.GetIfcContentConstructor(mbElement.Category);
            UnitedContent.Update(mbElement.UnitedContent);
            Reference = mbElement.Reference;
            Category = mbElement.Category;
        }

        /// <summary>
        /// Same key format as the one MassenberechnungElementCollection.Add builds for lookups.
        /// </summary>
        public string Index => Category + "|" + Reference;

        public string AlternativeSortOrder => Reference;

        /// <summary>
        /// Equality ignores Category and UnitedContent; it compares reference, entity name and the
        /// content items.
        /// </summary>
        public bool IsEqual(IAvaCollectionItem item)
        {
            if (item is not MassenberechnungElement ifcelement)
            {
                return false;
            }

            return Reference == ifcelement.Reference
                && IfcEntity == ifcelement.IfcEntity
                && Content.IsEqual(ifcelement.Content);
        }

        /// <summary>
        /// Guid.Empty asks for the project ids of all content items. Any other id yields a
        /// one-element list, holding Guid.Empty when no item has that element id.
        /// </summary>
        public List<Guid> GetProjectGuids(Guid elementGuid)
        {
            if (elementGuid == Guid.Empty)
            {
                return Content.Select(p => p.ProjectId).ToList();
            }
            return [Content.FirstOrDefault(p => p.ElementId == elementGuid)?.ProjectId ?? Guid.Empty];
        }
    }

    public class MassenberechnungElementCollection : AvaCollection<MassenberechnungElement>
    {
        public MassenberechnungElementCollection() : base(true)
        {
        }

        protected override AvaCollection<MassenberechnungElement> GetCollectionConstructor()
        {
            return new MassenberechnungElementCollection();
        }

        protected override MassenberechnungElement Copy(MassenberechnungElement item)
        {
            return new MassenberechnungElement(item);
        }

        /// <summary>
        /// Groups a single content item by category and reference, creating the group on first
        /// sight.
        /// </summary>
        public void Add(IfcContent ifcContent)
        {
            // Assemblies and items without a reference never form a group.
            if (ifcContent is Stair.StairIfcContent { IsAssembly: true }) return;
            if (string.IsNullOrEmpty(ifcContent.Reference))
            {
                return;
            }
            var mbElement = ifcContent.Category + "|" + ifcContent.Reference;
            if (!Dictionary.TryGetValue(mbElement, out var element))
            {
                var mbConstElement = new MassenberechnungElement
                {
                    Reference = ifcContent.Reference,
                    Category = ifcContent.Category,
                    IfcEntity = ifcContent.IfcEntity
                };
                mbConstElement.Content.Add(ifcContent);
                Add(mbConstElement);
            }
            else
            {
                // An element id already in the group is not added again. Instead, the first file
                // path of the new item is recorded on the existing item, so the group notes every
                // file that contains it.
                if (element.Content.All(c => c.ElementId != ifcContent.ElementId))
                {
                    element.Content.Add(ifcContent);
                }
                else
                {
                    var filePaths = element.Content.First(c => c.ElementId == ifcContent.ElementId).FilePaths;
                    var path = ifcContent.FilePaths.FirstOrDefault();
                    if (path != null && !filePaths.Contains(path))
                    {
                        filePaths.Add(path);
                    }
                }
            }
        }

        /// <summary>
        /// Categories without a united content type leave UnitedContent null, including the default
        /// category All.
        /// </summary>
        public void InitUnitedContent(AvaError ae)
        {
            foreach (var element in Dictionary.Values)
            {
                ae.Ct.ThrowIfCancellationRequested();
                element.UnitedContent = UnitedIfcContent.GetIfcContentConstructor(element.Category);
                element.UnitedContent?.InitContent(element.Content, ae);
            }
        }
    }

    public abstract class UnitedIfcContent
    {

        public List<Guid> ElementIds = new List<Guid>();

        //If whole elements of the IFCElement consists of different elements, e.g Staircase consits of steps an balustrads
        public List<Guid> SelectionElementIds = new List<Guid>();

        public IfcProcessedFileCollection ProcessedFiles = new IfcProcessedFileCollection();
        public Elements.ElementCategory Category;
        public AvaElementPropertyCollection Properties = new AvaElementPropertyCollection();
        public string ReferenceDisplay;
        /// <summary>
        /// Appends to the existing ids, properties and files; callers that rebuild must clear them
        /// first. ReferenceDisplay is overwritten each time.
        /// </summary>
        public void InitContent(IfcContentCollection content, AvaError ae, List<Guid> filteredIds = null)
        {
            var referenceCounts = new Dictionary<string, int>();

            foreach (var ic in GetQuantityContent(content, filteredIds))
            {
                if (ic == null) continue;
                // Filtered ids are skipped here even if an override of GetQuantityContent did not
                // drop them.
                if (filteredIds != null && filteredIds.Contains(ic.ElementId)) continue;

                // An item of another category is reported as a debug warning and contributes
                // nothing, not even its id.
                if (!AcceptsContent(ic))
                {
                    ae.OnError(ic.Reference + " (" + ic.Category + ")", ErrorType.DebugWarning,
                        "{0} konnte nicht hinzugefügt werden, da das Element der Kategorie {1} angehört!",
                        ic.ElementId.ToString(), Category);
                    continue;
                }

                AddId(ic.ElementId);
                foreach (var p in GetContentProperties(ic))
                {
                    // Identity properties are left out so that they are not merged as quantities.
                    if (p.Name is "ElementId" or "GlobalId") continue;
                    if (!Properties.Contains(p.Name))
                    {
                        // The first occurrence of a property copies its definition with cleared
                        // components; each item then adds its value as one component tagged with
                        // its name and id.
                        Properties.Add(new AvaElementProperty(p));
                        Properties[p.Name].Components.Clear();
                    }

                    Properties[p.Name].AddValue(p.Value, ic.Name, ic.ElementId);
                }

                // Hook for subclasses, called after the generic properties of the item are merged.
                PopulateProperties(ic);
                foreach (var file in ic.FilePaths)
                {
                    if (!ProcessedFiles.Contains(file.FilePath))
                    {
                        ProcessedFiles.Add(new IfcFileProcessed
                        {
                            FileInfo = new IfcFileInfoContainer(file),
                            Date = new AvaDateTime(true)
                        });
                    }
                }

                // Counts how often each display name occurs; items rejected or filtered above are
                // not counted.
                if (referenceCounts.TryGetValue(ic.DisplayName, out var count))
                {
                    referenceCounts[ic.DisplayName] = ++count;
                    continue;
                }

                referenceCounts.Add(ic.DisplayName, 1);
            }

            // A name seen once is kept as is, and repeated names get their count. For example, T1,
            // T1, T2 become "T1(2),T2".
            var activeReferences = referenceCounts.Select(x => x.Value == 1 ? x.Key : $"{x.Key}({x.Value})").ToList();
            ReferenceDisplay = string.Join(",", activeReferences);
        }

        protected virtual bool AcceptsContent(IfcContent content)
        {
            return content.Category == Category;
        }

        protected virtual IEnumerable<IfcContent> GetQuantityContent(IfcContentCollection content, List<Guid> filteredIds)
        {
            // The default takes every item; subclasses may choose other items, such as parts
            // instead of a whole.
            return [.. content];
        }

        protected virtual IEnumerable<AvaElementProperty> GetContentProperties(IfcContent content)
        {
            return content.Properties;
        }

        /// <summary>
        /// Copies state from another instance, taking new lists and item copies so the two do not
        /// share collections.
        /// </summary>
        public void Update(UnitedIfcContent ic)
        {
            Category = ic.Category;
            ReferenceDisplay = ic.ReferenceDisplay;
            ElementIds = [.. ic.ElementIds];
            SelectionElementIds = [.. ic.SelectionElementIds];
            ProcessedFiles = (IfcProcessedFileCollection)ic.ProcessedFiles.ItemCopy();
            Properties = (AvaElementPropertyCollection)ic.Properties.ItemCopy();
        }

        protected virtual void PopulateProperties(IfcContent ic)
        {
        }

        public void AddId(Guid elementId)
        {
            ElementIds.Add(elementId);
        }

        public bool IsEqual(UnitedIfcContent uic)
        {
            // Id lists are compared in order, so the same ids in another order are not equal.
            return Category == uic.Category &&
                   ReferenceDisplay == uic.ReferenceDisplay &&
                   ElementIds.ToArray().AsSpan().SequenceEqual(uic.ElementIds.ToArray()) &&
                   SelectionElementIds.SequenceEqual(uic.SelectionElementIds) &&
                   Properties.IsEqual(uic.Properties);
        }

        /// <summary>
        /// Null-tolerant comparison: two nulls are equal, one null is not.
        /// </summary>
        public static bool IsEqual(UnitedIfcContent uic1, UnitedIfcContent uic2)
        {
            if (uic1 != null && uic2 != null) return uic1.IsEqual(uic2);
            if (uic1 == null && uic2 == null) return true;
            return false;
        }

        /// <summary>
        /// Maps a category to a new united content subclass and returns null for categories without
        /// one.
        /// </summary>
        public static UnitedIfcContent GetIfcContentConstructor(Elements.ElementCategory category)
        {
            if (category == Elements.ElementCategory.Door)
            {
                return new Door.DoorUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Window)
            {
                return new Window.WindowUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Wall)
            {
                return new Wall.WallUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.OpeningElement)
            {
                return new OpeningElement.OpeningElementUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Slab)
            {
                return new Slab.SlabUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Stair)
            {
                return new Stair.StairUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Roof)
            {
                return new Roof.RoofUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Space)
            {
                return new Space.SpaceUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.BuildingElementProxy)
            {
                return new BuildingElementProxy.BuildingElementProxyUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Beam)
            {
                return new Beam.BeamUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Column)
            {
                return new Column.ColumnUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Railing)
            {
                return new Railing.RailingUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Footing)
            {
                return new Footing.FootingUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Covering)
            {
                return new Covering.CoveringUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.CurtainWall)
            {
                return new CurtainWall.CurtainWallUnitedIfcContent();
            }
            if (category == Elements.ElementCategory.Furniture)
            {
                return new Furniture.FurnitureUnitedIfcContent();
            }

            if (category == Elements.ElementCategory.Plate)
            {
                return new Plate.PlateUnitedIfcContent();
            }

            if (category == Elements.ElementCategory.Unknown)
            {
                return new Unknown.UnknownUnitedIfcContent();
            }
            return null;
        }
    }
}
