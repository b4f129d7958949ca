/*
 * Reads a SiGe XML file either into a flat list of template items or into a full project object,
 * using one element dispatcher and two interchangeable callback implementations. LoadFile walks
 * the root's children in document order and passes each recognized element to an ISiGeFileLoad.
 * TemplateReader keeps only Item entries and collects them into its own collection. ProjectReader
 * clears a supplied SiGeClass and refills it. The private Read helpers turn element subtrees into
 * items, groups, references, components and schedules. CurrentLei and CurrentGef carry the latest
 * Leistung and Gefaehrdung groups from one item to the next, so the order of elements in the file
 * affects the result.
 */
using LanbeVio;
using System;
using System.Xml.Linq;
using Baukoordination.DataTypes;
using Baukoordination.Properties;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Internal;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.Logics;
using System.IO;

namespace Baukoordination.FileOperations
{
    /// <summary>
    /// One instance holds per-load state in _data, CurrentLei and CurrentGef, and the nested
    /// readers write back into it, so a load should finish before another Run or RunTemplate starts
    /// on the same instance.
    /// </summary>
    public class SiGeLoader : XmlLoader
    {
        private readonly DataControl _dc;
        /// <summary>
        /// The project being filled by Run. ReadSiGeElement uses it to resolve Bauteil references
        /// by index; while it is null, those references are left unset.
        /// </summary>
        private SiGeClass _data;
        /// <summary>
        /// The group of the last valid item whose content type was Gefaehrdung (CurrentGef) or
        /// Leistung (CurrentLei). Items read later copy these values. They are public so the nested
        /// readers can assign them after each item.
        /// </summary>
        public SiGeGroupId CurrentGef;
        public SiGeGroupId CurrentLei;

        public SiGeLoader(DataControl dc, string filePath, AvaError ae)
            : base(filePath, ae) => _dc = dc;

        /// <summary>
        /// Loads the file with a TemplateReader and returns the valid Item entries it collected.
        /// The collection is empty when the file is missing, has no root, or the load fails before
        /// any item is added.
        /// </summary>
        public SiGeItemCollection RunTemplate()
        {
            var reader = new TemplateReader(this);
            // Resets the inherited groups so that groups from an earlier load on this instance do
            // not leak into the first items of this file.
            CurrentLei = new SiGeGroupId();
            CurrentGef = new SiGeGroupId();
            LoadFile(reader);
            return reader.Sic;
        }

        /// <summary>
        /// Loads the file into the given project, replacing its items, components and name through
        /// ProjectReader. Errors are reported through the loader, not thrown.
        /// </summary>
        public void Run(SiGeClass data)
        {
            // Set before loading, because Bauteil children of items are resolved against
            // data.Bauteile while the items are read.
            _data = data;
            CurrentLei = new SiGeGroupId();
            CurrentGef = new SiGeGroupId();
            LoadFile(new ProjectReader(this, data));
        }

        /// <summary>
        /// Drives one load. It opens the document, checks the version, calls OnBegin, makes one
        /// callback per root child in document order, then calls OnFinish. Any exception stops the
        /// walk and goes to SendError. If that happens after OnBegin, the target is left cleared or
        /// only partly filled, and OnFinish does not run.
        /// </summary>
        private void LoadFile(ISiGeFileLoad sfl)
        {
            try
            {
                // A missing file is not treated as an error: nothing is loaded and no callback
                // runs, so ProjectReader does not clear the project.
                if (!File.Exists(FilePath))
                    return;

                Doc = XDocument.Load(FilePath);
                if (Doc.Root == null)
                    return;

                // Runs before OnBegin, so a file that fails here reaches the catch block before
                // the project data is touched.
                VersionOkOrException();

                sfl.OnBegin();

                // Document order matters. Bauteil elements must come before the items and the
                // SelectedBauteil that refer to them, because those lookups run immediately. Items
                // must also appear in parent-before-child order for group inheritance to work.
                foreach (var el in Doc.Root.Elements())
                {
                    switch (el.Name.ToString())
                    {
                        case "Bauteil":
                            sfl.OnBauteil(el);
                            break;
                        case "SelectedBauteil":
                            sfl.OnSelectedBauteil(el);
                            break;
                        case "BauteileUnited":
                            sfl.OnBauteileUnited(el);
                            break;
                        case "BauzeitActivated":
                            sfl.OnBauzeitActivated(el);
                            break;
                        case "TemplateActivated":
                            sfl.OnTemplateActivated(el);
                            break;
                        case "ProjectName":
                            sfl.OnProjectName(el);
                            break;
                        case "LvName":
                            sfl.OnLvName(el);
                            break;
                        case "Kenndaten":
                            sfl.OnKenndaten(el);
                            break;
                        case "Template":
                            sfl.OnTemplate(el, false);
                            break;
                        // TemplateFuture shares OnTemplate with Template; the true flag tells the
                        // reader to store the path as the future template.
                        case "TemplateFuture":
                            sfl.OnTemplate(el, true);
                            break;
                        case "Item":
                            sfl.OnItem(el);
                            break;
                        case "ItemFuture":
                            sfl.OnItemFuture(el);
                            break;
                        // An unrecognized root child is reported, and the walk continues with the
                        // next sibling.
                        default:
                            AddUnknownNodeError(el);
                            break;
                    }
                }
                sfl.OnFinish();
            }
            catch (Exception e)
            {
                // Only the exception message is forwarded. The stack trace and the exception type
                // are not kept.
                SendError(e.Message);
            }
        }

        /// <summary>
        /// Reports 1.0 as the format version for this loader.
        /// </summary>
        protected override decimal GetVersion() => 1.0M;

        /// <summary>
        /// Builds a plain item from the child elements of one Item. The two methods that follow
        /// repeat this loop and differ only in the concrete item type they create, so
        /// ReadSiGeElement can fill fields that depend on the type.
        /// </summary>
        private SiGeItem ReadSiGeItem(XElement el)
        {
            var sg = new SiGeItem();
            foreach (var childEl in el.Elements())
            {
                if (!ReadSiGeElement(childEl, sg))
                    AddUnknownNodeError(childEl);
            }
            return sg;
        }

        private SiGeItemProjektMain ReadSiGeProjektItemMain(XElement el)
        {
            var sg = new SiGeItemProjektMain();
            foreach (var childEl in el.Elements())
            {
                if (!ReadSiGeElement(childEl, sg))
                    AddUnknownNodeError(childEl);
            }
            return sg;
        }

        private SiGeItemProjektZukunft ReadSiGeProjektItemFuture(XElement el)
        {
            var sg = new SiGeItemProjektZukunft();
            foreach (var childEl in el.Elements())
            {
                if (!ReadSiGeElement(childEl, sg))
                    AddUnknownNodeError(childEl);
            }
            return sg;
        }

        /// <summary>
        /// Reads a component. Only the Nummer and Bezeichnung children are taken; any other child
        /// is reported as unknown. Missing children leave their properties at the defaults of
        /// SiGeBauteil.
        /// </summary>
        private SiGeBauteil ReadSiGeBauteil(XElement el)
        {
            var sg = new SiGeBauteil();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Nummer":
                        sg.Nummer = childEl.Value;
                        break;
                    case "Bezeichnung":
                        sg.Bezeichnung = childEl.Value;
                        break;
                    default:
                        AddUnknownNodeError(childEl);
                        break;
                }
            }
            return sg;
        }

        /// <summary>
        /// Fills one field of the item from one child element. Fields found only on project items
        /// are set only when the item has the matching subtype. Child names not listed here are
        /// ignored.
        /// </summary>
        private bool ReadSiGeElement(XElement childEl, SiGeItem sg)
        {
            // This is null for template items and for future project items, so those items skip
            // the schedule, visibility, company and Betroffenheit fields below.
            var sgProject = sg as SiGeItemProjektMain;
            switch (childEl.Name.ToString())
            {
                case "Leistung":
                    sg.Leistung = ReadSiGeGroupId(childEl);
                    break;
                // A non-empty Gefaehrdung takes the Leistung of the most recent Leistung item. For
                // example, after an item of content type Leistung with group A, the next
                // Gefaehrdung item with group B gets Leistung set to a copy of A.
                case "Gefaehrdung":
                    sg.Gefaehrdung = ReadSiGeGroupId(childEl);
                    if (!sg.Gefaehrdung.IsEmpty() && !CurrentLei.IsEmpty())
                        sg.Leistung = new SiGeGroupId(CurrentLei);
                    break;
                // A non-empty Massnahme inherits both groups. Continuing the example, a following
                // Massnahme C gets Leistung A and Gefaehrdung B. A Leistung or Gefaehrdung child
                // placed later in the same item overwrites the inherited value.
                case "Massnahme":
                    sg.Massnahme = ReadSiGeGroupId(childEl);
                    if (!sg.Massnahme.IsEmpty())
                    {
                        if (!CurrentLei.IsEmpty())
                            sg.Leistung = new SiGeGroupId(CurrentLei);
                        if (!CurrentGef.IsEmpty())
                            sg.Gefaehrdung = new SiGeGroupId(CurrentGef);
                    }
                    break;
                // The element text is the component index. The reference is kept only on project
                // items while _data is loaded and already contains that index; otherwise Bauteil
                // stays unset and no error is raised.
                case "Bauteil":
                    var bindex = childEl.Value;
                    if (sg is SiGeItemProjekt sip 
                        && _data != null 
                        && _data.Bauteile.Contains(bindex))
                    {
                        sip.Bauteil = _data.Bauteile[bindex];
                    }
                    break;
                case "Bestimmungen":
                    sg.PrimaryDataList = ReadSourceReferenceCollection(childEl);
                    break;
                case "Unterlagen":
                    sg.Unterlagen = ReadSourceReferenceCollection(childEl);
                    break;
                case "LvPosList":
                    sg.LvPosList = ReadPosReferenceCollection(childEl);
                    break;
                case "Hinweise":
                    sg.Hinweise = childEl.Value;
                    break;
                case "Langtext":
                    sg.LText = childEl.Value;
                    break;
                // The schedule needs the owning item, because each SiGeBauzeitItem is created with
                // a reference to it.
                case "Zeitplaene":
                    if (sgProject != null)
                    {
                        sgProject.Bauzeit = ReadZeitplan(childEl, sgProject);
                    }
                    break;
                case "HideAppointments":
                    if (sgProject != null)
                    {
                        sgProject.HideAppointments = ReadBool(childEl);
                    }
                    break;
                case "UnitedCpy":
                    if (sgProject != null)
                    {
                        sgProject.UnitedCpy = new SiGeSourceReferenceCompany
                        {
                            Name = childEl.Value
                        };
                    }
                    break;
                case "CustomCpy":
                    if (sgProject != null)
                    {
                        sgProject.CustomCpy = new SiGeSourceReferenceCompany
                        {
                            Name = childEl.Value
                        };
                    }
                    break;
                case "LeistungCpy":
                    if (sgProject != null)
                    {
                        sgProject.LeistungCpy = new SiGeSourceReferenceCompany
                        {
                            Name = childEl.Value
                        };
                    }
                    break;
                case "BetroffenheitLeistung":
                    if (sgProject != null)
                        sgProject.BetroffenheitLeistung = childEl.Value;
                    break;
            }
            
            return true;
        }

        /// <summary>
        /// Collects SrcRef children. References that read as empty come back as null and are
        /// skipped, and any other child name is reported.
        /// </summary>
        private SiGeSourceReferenceCollection ReadSourceReferenceCollection(XElement el)
        {
            var src = new SiGeSourceReferenceCollection();
            foreach (var childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "SrcRef")
                {
                    var sref = ReadSourceReference(childEl);
                    if (sref != null)
                        src.Add(sref);
                }
                else
                {
                    AddUnknownNodeError(childEl);
                }
            }
            return src;
        }

        /// <summary>
        /// Reads Type and Name into a base reference, then swaps in a company reference when Type
        /// is Firma. Only Name is copied explicitly in that case.
        /// </summary>
        private SiGeSourceReference ReadSourceReference(XElement el)
        {
            var src = new SiGeSourceReference();

            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Type":
                        ReadEnum(childEl, out src.Type);
                        break;
                    case "Name":
                        src.Name = childEl.Value;
                        break;
                    default:
                        AddUnknownNodeError(childEl);
                        break;
                }
            }


            // Type is only known after all children are read, so the company subtype can only be
            // chosen at this point.
            if (src.Type == SiGeSourceReference.SourceType.Firma)
            {
                src = new SiGeSourceReferenceCompany
                {
                    Name = src.Name
                };
            }

            // Returns null for an empty reference so that collection readers can drop it.
            return src.IsEmpty() ? null : src;
        }

        /// <summary>
        /// Collects PosRef children in the same way as the source references: empty results are
        /// dropped and other child names are reported.
        /// </summary>
        private SiGePosReferenceCollection ReadPosReferenceCollection(XElement el)
        {
            var prc = new SiGePosReferenceCollection();
            foreach (var childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "PosRef")
                {
                    var pref = ReadPosReference(childEl);
                    if (pref != null)
                        prc.Add(pref);
                }
                else
                {
                    AddUnknownNodeError(childEl);
                }
            }
            return prc;
        }

        /// <summary>
        /// Reads one reference to a specification position. A TextIndex is kept only if its first
        /// two characters name a Leistungsbuch that can be loaded.
        /// </summary>
        private SiGePosReference ReadPosReference(XElement el)
        {
            var pos = new SiGePosReference();

            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "TextIndex":
                        var ti = childEl.Value;
                        // A TextIndex shorter than two characters makes Substring throw. That
                        // aborts the whole load through the catch in LoadFile.
                        var lb = LogicItemLoad.GetLeistungsbuch(ti.Substring(0, 2), null, false);
                        
                        // If no Leistungsbuch is found for the prefix, Position stays unset, and
                        // the reference may then count as empty and be dropped.
                        if (lb == null)
                            break;

                        pos.Position = new TextIndexClass(ti, true, lb, Ae);
                        break;
                    case "Stichwort":
                        pos.Stichwort = childEl.Value;
                        break;
                    case "Type":
                        ReadEnum(childEl, out pos.Type);
                        break;
                    default:
                        AddUnknownNodeError(childEl);
                        break;
                }
            }

            return pos.IsEmpty() ? null : pos;
        }

        /// <summary>
        /// Only Stichwort is stored. Number children are accepted and skipped, so any number is not
        /// taken from the file.
        /// </summary>
        private SiGeGroupId ReadSiGeGroupId(XElement el)
        {
            var gr = new SiGeGroupId();

            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Number":
                        break;
                    case "Stichwort":
                        gr.Stichwort = childEl.Value;
                        break;
                    default:
                        AddUnknownNodeError(childEl);
                        break;
                }
            }
            return gr;
        }

        /// <summary>
        /// Reads Zeitplan entries into a schedule. Ids are numbered from 0 and increase only for
        /// entries that pass IsValid. For example, three Zeitplan entries where the second is
        /// invalid get ids 0 and 1.
        /// </summary>
        private SiGeBauzeitItemCollection ReadZeitplan(XElement el, SiGeItemProjektMain sip)
        {
            var col = new SiGeBauzeitItemCollection();
            var count = 0;
            SiGeBauzeitItem sbi = null;
            foreach (var childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "Zeitplan")
                {
                    // Each Zeitplan gets a new entry owned by the item. The dates and note are
                    // filled from its children; other child names are reported.
                    sbi = new SiGeBauzeitItem(sip);
                    foreach (var bzEl in childEl.Elements())
                    {
                        switch (bzEl.Name.ToString())
                        {
                            case "StartDatum":
                                sbi.StartDate = ReadAvaDateTime(bzEl);
                                break;
                            case "EndDatum":
                                sbi.EndDate = ReadAvaDateTime(bzEl);
                                break;
                            case "Anmerkung":
                                sbi.Anmerkung = bzEl.Value;
                                break;
                            default:
                                AddUnknownNodeError(bzEl);
                                break;
                        }
                    }
                }
                else
                {
                    AddUnknownNodeError(childEl);
                }

                if (sbi != null && sbi.IsValid())
                {
                    sbi.Id = count;
                    col.Add(sbi);
                    count++;
                }
            }
            return col;
        }

        /// <summary>
        /// Reader used by RunTemplate. It keeps only Item elements as plain SiGeItem objects, and
        /// every other callback does nothing, so project metadata in a template file is ignored.
        /// </summary>
        public class TemplateReader : ISiGeFileLoad
        {
            public SiGeItemCollection Sic;
            private readonly SiGeLoader _sl;
            /// <summary>
            /// Next item id. It starts at 1 and advances only when an item is accepted, so ids stay
            /// consecutive even when invalid items are skipped.
            /// </summary>
            private int _idM;
            public TemplateReader(SiGeLoader sl)
            {
                Sic = new SiGeItemCollection();
                _sl = sl;
                _idM = 1;
            }
            public void OnBegin() { }

            public void OnProjectName(XElement el) { }

            public void OnLvName(XElement el) { }

            public void OnKenndaten(XElement el) { }

            public void OnTemplate(XElement el, bool future) { }

            /// <summary>
            /// Reads one item. A valid item updates the inherited groups according to its content
            /// type and is added with the next id. An invalid item is skipped with a warning that
            /// shows the element text.
            /// </summary>
            public void OnItem(XElement el)
            {
                var s = _sl.ReadSiGeItem(el);
                if (s.IsValid())
                {
                    // The groups are updated after the item is read, so an item never inherits
                    // from itself, only from the items before it.
                    if (s.CTyp == SiGeItem.ContentType.Leistung)
                    {
                        _sl.CurrentLei = new SiGeGroupId(s.Leistung);
                    }
                    if(s.CTyp == SiGeItem.ContentType.Gefaehrdung)
                    {
                        _sl.CurrentGef = new SiGeGroupId(s.Gefaehrdung);
                    }

                    s.Id = _idM;
                    Sic.Add(s);
                    _idM++;
                }
                else
                {
                    _sl.SendWarning(Resources.TemplateReader_InvalidPositionX, el.Value);
                }
            }

            public void OnItemFuture(XElement el) { }

            public void OnBauteil(XElement el) { }

            public void OnSelectedBauteil(XElement el) { }

            public void OnBauteileUnited(XElement el) { }

            public void OnBauzeitActivated(XElement el) { }

            public void OnTemplateActivated(XElement el) { }

            public void OnFinish() { }
        }

        /// <summary>
        /// Reader used by Run. It clears the target project at the start, maps each root element
        /// onto the project, and renumbers both item lists at the end.
        /// </summary>
        public class ProjectReader : ISiGeFileLoad
        {
            private readonly SiGeClass _data;
            private readonly SiGeLoader _sl;
            /// <summary>
            /// Separate id counters for the main and future lists. Both start at 1, so ids are
            /// unique within a list but repeat across the two lists.
            /// </summary>
            private int _idM;
            private int _idF;

            public ProjectReader(SiGeLoader sl, SiGeClass data)
            {
                _data = data;
                _sl = sl;
                _idM = 1;
                _idF = 1;
            }

            /// <summary>
            /// Clears the name, both item lists and the components before any element is applied,
            /// so the loaded file fully replaces the earlier contents. Kenndaten and the flags are
            /// only replaced when their elements appear in the file.
            /// </summary>
            public void OnBegin()
            {
                _data.ResetProjectName();
                _data.ProjectItems.Clear();
                _data.ProjectItemsFuture.Clear();
                _data.Bauteile.Clear();
            }

            public void OnProjectName(XElement el)
            {
                _data.Id.Name = el.Value;
            }

            public void OnLvName(XElement el)
            {
                _data.Id.LeistungsverzeichnisName = el.Value;
            }

            /// <summary>
            /// Replaces the project data with a new instance and fills its company and person
            /// contacts and its dates. Child names not listed here are ignored without an error.
            /// </summary>
            public void OnKenndaten(XElement el)
            {
                _data.Kenndaten = new SiGeKenndaten();
                foreach (var cEl in el.Elements())
                {
                    switch (cEl.Name.ToString())
                    {
                        case "Bauvorhaben":
                            _data.Kenndaten.Bauvorhaben = cEl.Value;
                            break;
                        case "AuftraggeberCompany":
                            ContactLoader.ReadFirma(cEl, _data.Kenndaten.AuftraggeberFirma, _sl.FilePath, _sl.Ae);
                            break;
                        case "AuftraggeberPerson":
                            ContactLoader.ReadPerson(cEl, _data.Kenndaten.AuftraggeberPerson, _sl.FilePath, _sl.Ae);
                            break;
                        case "ProjektleiterCompany":
                            ContactLoader.ReadFirma(cEl, _data.Kenndaten.ProjektleiterFirma, _sl.FilePath, _sl.Ae);
                            break;
                        case "ProjektleiterPerson":
                            ContactLoader.ReadPerson(cEl, _data.Kenndaten.ProjektleiterPerson, _sl.FilePath, _sl.Ae);
                            break;
                        case "PlanungskoordinatorCompany":
                            ContactLoader.ReadFirma(cEl, _data.Kenndaten.PlanungskoordinatorFirma, _sl.FilePath, _sl.Ae);
                            break;
                        case "PlanungskoordinatorPerson":
                            ContactLoader.ReadPerson(cEl, _data.Kenndaten.PlanungskoordinatorPerson, _sl.FilePath, _sl.Ae);
                            break;
                        case "BaustellenkoordinatorCompany":
                            ContactLoader.ReadFirma(cEl, _data.Kenndaten.BaustellenkoordinatorFirma, _sl.FilePath, _sl.Ae);
                            break;
                        case "BaustellenkoordinatorPerson":
                            ContactLoader.ReadPerson(cEl, _data.Kenndaten.BaustellenkoordinatorPerson, _sl.FilePath, _sl.Ae);
                            break;
                        case "ArbeitsinspektoratCompany":
                            ContactLoader.ReadFirma(cEl, _data.Kenndaten.Arbeitsinspektorat, _sl.FilePath, _sl.Ae);
                            break;
                        case "ArbeitsinspektoratPerson":
                            ContactLoader.ReadPerson(cEl, _data.Kenndaten.ArbeitsinspektoratPerson, _sl.FilePath, _sl.Ae);
                            break;
                        case "Baubeginn":
                            _data.Kenndaten.StartDate = ReadAvaDateTime(cEl, _sl.FilePath, _sl.Ae);
                            break;
                        case "Bauende":
                            _data.Kenndaten.EndDate = ReadAvaDateTime(cEl, _sl.FilePath, _sl.Ae);
                            break;
                        case "Bearbeitungsstand":
                            _data.Kenndaten.BearbeitungsstandDate = ReadAvaDateTime(cEl, _sl.FilePath, _sl.Ae);
                            break;
                    }
                }
            }

            public void OnTemplate(XElement el, bool future)
            {
                if (future)
                {
                    _data.TemplatePathSiGeLoadZukunft = el.Value;
                }
                else
                {
                    _data.TemplatePathSiGeLoad = el.Value;
                }
            }

            /// <summary>
            /// Same flow as TemplateReader.OnItem, but builds a main project item, which can also
            /// carry a component, a schedule and companies.
            /// </summary>
            public void OnItem(XElement el)
            {
                var s = _sl.ReadSiGeProjektItemMain(el);
                if (s.IsValid())
                {
                    if (s.CTyp == SiGeItem.ContentType.Leistung)
                    {
                        _sl.CurrentLei = new SiGeGroupId(s.Leistung);
                    }
                    if (s.CTyp == SiGeItem.ContentType.Gefaehrdung)
                    {
                        _sl.CurrentGef = new SiGeGroupId(s.Gefaehrdung);
                    }

                    s.Id = _idM++;
                    _data.ProjectItems.Add(s);
                }
                else
                {
                    _sl.SendWarning(Resources.TemplateReader_InvalidPositionX, el.Value);
                }
                
            }

            /// <summary>
            /// Future items update the same CurrentLei and CurrentGef as main items, so groups can
            /// carry over between the two lists when their elements are interleaved.
            /// </summary>
            public void OnItemFuture(XElement el)
            {
                var s = _sl.ReadSiGeProjektItemFuture(el);
                if (s.IsValid())
                {
                    if (s.CTyp == SiGeItem.ContentType.Leistung)
                    {
                        _sl.CurrentLei = new SiGeGroupId(s.Leistung);
                    }
                    if (s.CTyp == SiGeItem.ContentType.Gefaehrdung)
                    {
                        _sl.CurrentGef = new SiGeGroupId(s.Gefaehrdung);
                    }

                    s.Id = _idF++;
                    _data.ProjectItemsFuture.Add(s);
                }
                else
                {
                    _sl.SendWarning(Resources.TemplateReader_InvalidPositionX, el.Value);
                }
            }

            /// <summary>
            /// Adds the component only if it is not empty and its index is not yet present. On a
            /// duplicate index the first one wins, and each rejected component produces a warning
            /// with its index.
            /// </summary>
            public void OnBauteil(XElement el)
            {
                var bt = _sl.ReadSiGeBauteil(el);
                if (!bt.IsEmpty() && !_data.Bauteile.Contains(bt.Index))
                {
                    _data.Bauteile.Add(bt);
                }
                else
                {
                    _sl.SendWarning("Ungültiges Bauteil {0}", bt.Index);
                }
            }

            /// <summary>
            /// Selection is by index and only works for a component already read. An unknown index
            /// leaves the selection unchanged, without a warning.
            /// </summary>
            public void OnSelectedBauteil(XElement el)
            {
                var idx = el.Value;
                if (_data.Bauteile.Contains(idx))
                    _data.SelectedBauteil = _data.Bauteile[idx];
            }

            public void OnBauteileUnited(XElement el)
            {
                _data.BauteileUnited = _sl.ReadBool(el);
            }

            public void OnBauzeitActivated(XElement el)
            {
                _data.BauzeitActivated = _sl.ReadBool(el);
            }

            public void OnTemplateActivated(XElement el)
            {
                _data.TemplateActivated = _sl.ReadBool(el);
            }

            /// <summary>
            /// Runs after all items are added, so renumbering and the hierarchical numbers see the
            /// complete lists. It does not run when the load aborted with an exception.
            /// </summary>
            public void OnFinish()
            {
                _data.ProjectItems.ReNumberList();
                _data.ProjectItems.UpdateHierachicalNumbers();
                _data.ProjectItemsFuture.ReNumberList();
                _data.ProjectItemsFuture.UpdateHierachicalNumbers();
            }
        }

        /// <summary>
        /// Callbacks made by LoadFile. OnBegin is called once before any element, one method is
        /// called per recognized root element in document order, and OnFinish is called once after
        /// the last element if no exception occurred.
        /// </summary>
        private interface ISiGeFileLoad
        {
            void OnBegin();
            void OnProjectName(XElement el);
            void OnLvName(XElement el);
            void OnKenndaten(XElement el);
            void OnTemplate(XElement el, bool future);
            void OnItem(XElement el);
            void OnItemFuture(XElement el);
            void OnBauteil(XElement el);
            void OnSelectedBauteil(XElement el);
            void OnBauteileUnited(XElement el);
            void OnBauzeitActivated(XElement el);
            void OnTemplateActivated(XElement el);
            void OnFinish();
        }
    }
}
