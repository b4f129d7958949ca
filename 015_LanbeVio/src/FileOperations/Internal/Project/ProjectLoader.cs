/*
 * Reads a project XML document into an LvProjectData by walking the root's children once and
 * handing each to a reader chosen by its element name, which fills the project held in _p. Some
 * parts of a section can point to data that appears later in the document: the inserted elements,
 * the element references of positions, the variant and price group names of quantities, and the
 * selected variant group. These are stored in the pending lists or kept as plain names, and
 * Complete resolves them after the loop. The caller constructs the loader with the XmlDocument and
 * then calls Run, which checks the root and version before any section is read. The pending lists
 * are never cleared. Unknown nodes are reported and skipped, so one stray element does not stop
 * the load. The static readers take the file path and AvaError as parameters, so they need no
 * loader instance.
 */
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.FileOperations.Internal.Elements;
using LanbeVio.FileOperations.Internal.Parameter;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.FileOperations.Internal.Spiegel;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.DataTypes.Localization;

namespace LanbeVio.FileOperations.Internal.Project;

/// <summary>
/// Reads a project document written by <see cref="ProjectSaver"/> (the decrypted .ATX) back into
/// an <see cref="LvProjectData"/>. Sections may come in any order; references between them (the
/// groups of positions, the variant groups of quantities, the base elements of inserted elements)
/// are resolved once the whole document is read. The static readers are shared with the readers
/// of the billing file (ABX).
/// </summary>
public class ProjectLoader : XmlLoader
{
    /// <summary>Root element names: the current one and the one of older files.</summary>
    public static readonly string[] RootNames = ["SYDANIX-AVA-Projekt", "ABIS-AVA-Projekt"];

    /// <summary>
    /// Used only to pass along to ElementeLoader when the Elemente section is read.
    /// </summary>
    private readonly DataControl _dc;
    /// <summary>
    /// The project being filled; every instance reader writes into it, either in place or by
    /// replacing one of its collections.
    /// </summary>
    private readonly LvProjectData _p;
    /// <summary>
    /// Used only by BieterLoader when the LocalBieter section is read.
    /// </summary>
    private readonly ProjectConfig _prjConfig;
    /// <summary>
    /// Optional list owned by the caller; Complete appends an action that clears IsDirty. When this
    /// is null, no such action is queued.
    /// </summary>
    private readonly List<Action> _deferredActions;
    /// <summary>
    /// One entry per position that has at least one ReferencedElement child. The strings are
    /// indexes of inserted elements, looked up in Complete once InsertedElementCol has been built.
    /// </summary>
    private readonly List<(LeistungsPosition Position, List<string> Elements)> _pendingElementReferences = new();
    /// <summary>
    /// Each InsertedElement node, kept unparsed with its Key attribute (empty when the attribute is
    /// missing). The base element and groups it names may come from sections later in the document.
    /// </summary>
    private readonly List<(XElement Element, string Key)> _pendingInsertedElements = new();
    /// <summary>
    /// The group number from SelectedVariantengruppe, held until Complete because Variantengruppen
    /// may come after it in the document.
    /// </summary>
    private string _selectedVariantengruppe;

    public ProjectLoader(DataControl dc, LvProjectData project, ProjectConfig prjConfig, XmlDocument xmlDoc, string filePath, AvaError ae,
        List<Action> deferredActions = null) : base(filePath, ae)
    {
        // The constructor only stores its arguments and builds Doc; nothing is read before Run.
        _dc = dc;
        _p = project;
        _prjConfig = prjConfig;
        _deferredActions = deferredActions;
        // A file that could not be read or decrypted leaves an empty document: Run reports it.
        if (xmlDoc?.DocumentElement == null) return;
        // XDocument.Load copies the DOM document into a LINQ to XML tree, and all later reading
        // goes through Doc.
        using var reader = new XmlNodeReader(xmlDoc);
        Doc = XDocument.Load(reader);
    }

    /// <summary>The newest format version this reader knows (see ProjectSaver).</summary>
    protected override decimal GetVersion() => 2.7m;

    public void Run()
    {
        // The checks run in this order: no root, a root still named EncryptedData, an unknown root
        // name, then the version. Each one throws an XmlException before anything is written into
        // the project.
        if (Doc?.Root == null) throw new XmlException("Datei hat keinen Inhalt!");
        if (Doc.Root.Name.LocalName == "EncryptedData")
            throw new XmlException("Die Projektdatei konnte nicht entschlüsselt werden.");
        if (!RootNames.Contains(Doc.Root.Name.LocalName))
            throw new XmlException($"Unbekanntes Projektformat: {Doc.Root.Name.LocalName}");
        VersionOkOrException();

        foreach (var el in Doc.Root.Elements())
        {
            // Cancellation is checked once per top-level section, so one large section runs to its
            // end before the next check.
            Ae.Ct.ThrowIfCancellationRequested();
            ReadRootElement(el);
        }
        // Complete runs only after every root child has been read, because references may point
        // forward to later sections.
        Complete();
    }

    /// <summary>
    /// Forwards to the static overload with this loader's Ae and FilePath, so instance readers can
    /// report errors without passing them.
    /// </summary>
    protected override void SendError(string s, params object[] args) => SendError(Ae, FilePath, s, args);

    private void ReadRootElement(XElement el)
    {
        // XName.ToString puts a namespace in braces before the local name, so namespaced elements
        // never match a case and fall to the default branch.
        switch (el.Name.ToString())
        {
            // Plain values are assigned as text. If an element is repeated, the later one
            // overwrites the earlier.
            case "ProjectName": _p.Id.Name = el.Value; break;
            case "LVName": _p.Id.LeistungsverzeichnisName = el.Value; break;
            case "lastSelectedLB": _p.LastSelectedLb = el.Value; break;
            case "lastSelectedHG": _p.LastSelectedHg = el.Value; break;
            case "lastSelectedOG": _p.LastSelectedOg = el.Value; break;
            case "lastSelectedLG": _p.LastSelectedLg = el.Value; break;
            case "lastSelectedKG": _p.LastSelectedKg = el.Value; break;
            case "lastSelectedLT": _p.LastSelectedLt = el.Value; break;
            case "AssignedKostenkontrolle": _p.AssignedKostenkontrolle = el.Value; break;
            case "ogUnited": _p.IsOgUnitedProject = ReadBool(el); break;
            case "TextBlock": _p.TextBlock.Text = el.Value; break;
            case "SelectedVariantengruppe": _selectedVariantengruppe = el.Value; break;
            // Kenndaten and Vergabe are filled into the existing objects, while sections such as
            // Hauptgruppen replace the project's collection entirely.
            case "Kenndaten": ReadKenndaten(el, _p.Kenndaten); break;
            case "Vergabebestimmungen": ReadVergabebestimmungen(el, _p.Vergabe); break;
            case "LocalLBs": LeistungsbuchLoader.ReadLocalLBs(_p, el, FilePath, Ae); break;
            case "Hauptgruppen": _p.Hauptgruppen = ReadHauptgruppen(el, FilePath, Ae); break;
            // Parents are looked up in _p.Hauptgruppen as each group is read, so Hauptgruppen must
            // come before Obergruppen for the parents to resolve; otherwise one error is sent per
            // unresolved group.
            case "Obergruppen": _p.Obergruppen = ReadObergruppen(el, _p, FilePath, Ae); break;
            // Position indexes look up groups at once through ReadPositionsIndex, so the group
            // sections must come before the positions.
            case "Projektpositionen": ReadProjektpositionen(el); break;
            case "Leistungsteile": _p.Leistungsteile = ReadLeistungsteilList(el, FilePath, Ae); break;
            case "Zusatzpositionen": _p.Zusatzpositionen = ReadPositionstextDictionary(el, _p, FilePath, Ae); break;
            case "ZusatzpositionenTrashBin": _p.ZusatzpositionenTrashBin = ReadPositionstextDictionary(el, _p, FilePath, Ae); break;
            // Prices find their positions in _p.Positions when they are read, so only positions
            // from an earlier section can be attached.
            case "ProjektSchaetzpreise": ReadProjektSchaetzpreise(el); break;
            case "Kostenkontrolle": ReadKostenkontrolle(el); break;
            case "LocalBieter": new BieterLoader(_p.LocalBieter, _p, _prjConfig, FilePath, Ae).ReadBieterProject(el); break;
            case "Auswertungskennzeichen": _p.AkzCol = ReadAkzList(el, FilePath, Ae); break;
            case "Variantengruppen": _p.Varianten = ReadVariantengruppen(el); break;
            case "Zuordnungskennzeichen": _p.Zuordnungszeichen = ReadZuordnungszeichen(el); break;
            case "Elemente": ElementeLoader.ReadElementeDictionary(el, _dc, _p, FilePath, Ae); break;
            case "InsertedElemente":
                // Only InsertedElement children are taken; any other child of this section is
                // skipped without a report.
                foreach (var ie in el.Elements("InsertedElement"))
                    _pendingInsertedElements.Add((ie, ie.Attribute("Key")?.Value ?? ""));
                break;
            case "ExportMap": ReadExportMap(el); break;
            case "Translations": ReadTranslations(el); break;
            case "LocalParameterLists":
                // A list whose Index is already present is skipped. The first list with a given
                // index is kept, including one that was in the project before loading.
                foreach (var list in ParameterVariableLoader.ReadLocalParameterLists(el, FilePath, Ae))
                    if (!_p.LocalParameterLists.Contains(list.Index))
                        _p.LocalParameterLists.Add(list);
                break;
            // Passes null in place of a position, because this reads the project-level variables.
            case "Variablen": _p.Variables = ParameterVariableLoader.ReadVariablenProjekt(el, _p, null, FilePath, Ae); break;
            // Unknown root elements are reported and the loop goes on with the next section.
            default: AddUnknownNodeError(el); break;
        }
    }

    /// <summary>
    /// Resolves what refers to sections read later: variant groups of quantities, the selected
    /// variant group, element references and inserted elements.
    /// </summary>
    private void Complete()
    {
        // calcGroups is built from the variant groups already read. priceGroups is passed empty
        // because this document has no price group section.
        var calcGroups = _p.Varianten.ToDictionary();
        var priceGroups = new Dictionary<string, IPriceGroup>();
        // Group entries carry no quantity (Menge null).
        foreach (var lp in _p.Positions.OfType<LeistungsPosition>())
            lp.Menge?.ResolveGroupReferences(calcGroups, priceGroups, Ae);

        // An empty or missing selection leaves CurrentVariantengruppe unchanged. A number that
        // matches no group sets it to null through FirstOrDefault.
        if (!string.IsNullOrEmpty(_selectedVariantengruppe))
            _p.CurrentVariantengruppe = _p.Varianten.FirstOrDefault(vg => vg.Nummer == _selectedVariantengruppe);

        // Inserted elements are built in document order, each from the base element whose Index
        // equals its Key. A Key with no matching base element only sends a warning and skips that
        // node.
        foreach (var (el, key) in _pendingInsertedElements)
        {
            var baseElement = _p.ElementCol.FirstOrDefault(e => e.Index == key);
            if (baseElement == null)
            {
                SendWarning("Eingefügtes Element {0} nicht gefunden", key);
                continue;
            }
            // hg is used only to find og and is not stored. Because the Obergruppe lookup uses the
            // current hg, a Hauptgruppe child must come before it. menge stays 0 when no Menge
            // child is present.
            Hauptgruppe hg = null;
            Obergruppe og = null;
            decimal menge = 0;
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Hauptgruppe": hg = _p.Hauptgruppen.GetHauptgruppeByNumber(childEl.Value); break;
                    case "Obergruppe": og = _p.Obergruppen.GetObergruppeByNumber(childEl.Value, hg); break;
                    case "Menge": menge = ReadDecimal(childEl); break;
                    default: AddUnknownNodeError(childEl); break;
                }
            }
            // og is null when no group was given or the lookup failed.
            _p.InsertedElementCol.Add(new InsertedElement(baseElement, og, menge));
        }
        // This loop needs InsertedElementCol, which is built just above, so it must stay after
        // that loop. An index repeated within one position adds the element twice.
        foreach (var (position, elements) in _pendingElementReferences)
        {
            foreach (var index in elements)
            {
                var element = _p.InsertedElementCol.FirstOrDefault(e => e.Index == index);
                if (element == null) SendWarning("Element {0} der Position {1} nicht gefunden", index, position.PosIndex);
                else position.ReferencedElements.Add(element);
            }
        }

        // IsDirty is cleared later, when the caller runs its deferred actions. Without a list, the
        // flag keeps whatever value the load left it with.
        _deferredActions?.Add(() => _p.IsDirty = false);
    }

    #region Kenndaten

    private void ReadKenndaten(XElement el, LvKenndaten kd)
    {
        // Contact data is written into the Firma and Person objects that kd already holds, not
        // into new ones.
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "LVCode": kd.LvCode = childEl.Value; break;
                case "Vorhaben": kd.Vorhaben = childEl.Value; break;
                case "LVBezeichnung": kd.LvBezeichnung = childEl.Value; break;
                case "Notiz": kd.Notiz = new LargeString(childEl.Value); break;
                case "AuftraggeberCompany": ContactLoader.ReadFirma(childEl, kd.AuftraggeberFirma, FilePath, Ae); break;
                case "VergebendeStelleCompany": ContactLoader.ReadFirma(childEl, kd.VergebendeStelleFirma, FilePath, Ae); break;
                case "LVErstellerCompany": ContactLoader.ReadFirma(childEl, kd.LvErstellerFirma, FilePath, Ae); break;
                case "AuftrageberPerson": ContactLoader.ReadPerson(childEl, kd.AuftraggeberPerson, FilePath, Ae); break;
                case "VergebendeStellePerson": ContactLoader.ReadPerson(childEl, kd.VergebendeStellePerson, FilePath, Ae); break;
                case "LVErstellerPerson": ContactLoader.ReadPerson(childEl, kd.LvErstellerPerson, FilePath, Ae); break;
                case "B2063Data": ReadB2063Data(childEl, kd.B2063Data); break;
                case "GaebData": ReadGaebData(childEl, kd.GaebData); break;
                case "BearbeitungsstandDate": kd.BearbeitungsstandDate = ReadAvaDateTime(childEl); break;
                // The enum is read through an out variable and assigned whatever ReadEnum returns
                // for it.
                case "Angebotsbezug":
                    ReadEnum(childEl, out LvAngebotsbezug bezug);
                    kd.Angebotsbezug = bezug;
                    break;
                case "PreisbasisDate": kd.PreisbasisDate = ReadAvaDateTime(childEl); break;
                case "AngebotsfristDate": kd.AngebotsfristDate = ReadAvaDateTime(childEl); break;
                case "BieterNr": kd.Bieternummer = ReadInt(childEl); break;
                case "Zusatzangebotsnummer": kd.ZusatzangebotsNumber = ReadInt(childEl); break;
                case "Auftragcode": kd.AuftragCode = childEl.Value; break;
                // One flag per level, with children named LV, HG, OG, LG and ULG. Other children
                // are reported, and any flag not present keeps its current value.
                case "AllowedDiscounts":
                    foreach (var d in childEl.Elements())
                    {
                        switch (d.Name.ToString())
                        {
                            case "LV": kd.AllowedDiscounts.OnLv = ReadBool(d); break;
                            case "HG": kd.AllowedDiscounts.OnHg = ReadBool(d); break;
                            case "OG": kd.AllowedDiscounts.OnOg = ReadBool(d); break;
                            case "LG": kd.AllowedDiscounts.OnLg = ReadBool(d); break;
                            case "ULG": kd.AllowedDiscounts.OnUlg = ReadBool(d); break;
                            default: AddUnknownNodeError(d); break;
                        }
                    }
                    break;
                default: AddUnknownNodeError(childEl); break;
            }
        }
    }

    private void ReadB2063Data(XElement el, ProjektInfoB2063 data)
    {
        // Person and address fields go through ReadMultilineString. BieterNr is kept as text here,
        // whereas the Kenndaten element of the same name is read with ReadInt.
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Ausschreiber": data.Ausschreiber = ReadMultilineString(childEl); break;
                case "AusschreiberDate": data.AusschreiberDate = ReadAvaDateTime(childEl); break;
                case "Auftragsbezeichnung": data.Auftragsbezeichnung = childEl.Value; break;
                case "Bauvorhaben": data.Bauvorhaben = ReadMultilineString(childEl); break;
                case "Planer": data.Planer = ReadMultilineString(childEl); break;
                case "PlanerDate": data.PlanerDate = ReadAvaDateTime(childEl); break;
                case "Bieter": data.Bieter = ReadMultilineString(childEl); break;
                case "BieterDate": data.BieterDate = ReadAvaDateTime(childEl); break;
                case "BieterNr": data.BieterNummer = childEl.Value; break;
                case "Alternativangebot": data.Alternativangebot = childEl.Value; break;
                case "WritePreisbasis": data.WritePreisbasis = ReadBool(childEl); break;
                default: AddUnknownNodeError(childEl); break;
            }
        }
    }

    private void ReadGaebData(XElement el, ProjektInfoGaeb data)
    {
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "ProjectName": data.ProjektName = childEl.Value; break;
                case "CpvList":
                    // The list is cleared first, so the document's list replaces any existing
                    // entries rather than adding to them.
                    data.CpvList.Clear();
                    foreach (var cpvEl in childEl.Elements("Cpv"))
                    {
                        // A Cpv with only Number or only Text leaves the other field unset and is
                        // still added.
                        var cpv = new CommonProcurementVocabulary();
                        foreach (var c in cpvEl.Elements())
                        {
                            if (c.Name == "Number") cpv.Number = c.Value;
                            else if (c.Name == "Text") cpv.Text = c.Value;
                            else AddUnknownNodeError(c);
                        }
                        data.CpvList.Add(cpv);
                    }
                    break;
                case "ProjectDescription": data.ProjektBeschreibung = new LargeString(childEl.Value); break;
                case "Vergabeinfo": ReadGaebVergabeinfo(childEl, data.VergabeInfo); break;
                case "Auftraggeber": data.Auftraggeber = ContactLoader.ReadGaebAuftraggeber(childEl, FilePath, Ae); break;
                case "BedarfstraegerList": data.Bedarfstraeger = ContactLoader.ReadGaebBedarfstraeger(childEl, FilePath, Ae); break;
                case "Bieter": data.Bieter = ContactLoader.ReadGaebBieter(childEl, FilePath, Ae); break;
                // Each Ausfuehrungsort element appends to a list, whereas Benachrichtungsort holds
                // a single value, so a repeat overwrites it.
                case "Ausfuehrungsort": data.Ausfuehrungsorte.Add(ContactLoader.ReadSiteGaeb(childEl, FilePath, Ae)); break;
                case "Benachrichtungsort": data.Benachrichtungsort = ContactLoader.ReadSiteGaeb(childEl, FilePath, Ae); break;
                case "Currency": data.Currency = childEl.Value; break;
                case "EnableBieterKommentar": data.EnableBieterKommentar = ReadBool(childEl); break;
                case "EnableNebenangebot": data.EnableNebenangebot = ReadBool(childEl); break;
                case "Zusatztext": data.ZusatzText = new LargeString(childEl.Value); break;
                default: AddUnknownNodeError(childEl); break;
            }
        }
    }

    private void ReadGaebVergabeinfo(XElement el, VergabeinformationGaeb vi)
    {
        // Dates go through ReadAvaDateTime, amounts and percentages through ReadDecimal, and the
        // warranty duration through ReadInt, with its unit read as an enum.
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "LvGuid": vi.LvGuid = childEl.Value; break;
                case "VergabeArt":
                    ReadEnum(childEl, out ProjektInfoGaeb.Vergabeart art);
                    vi.VergabeArt = art;
                    break;
                case "VergabeArtSpezial":
                    ReadEnum(childEl, out ProjektInfoGaeb.VergabeArtSpezial spezial);
                    vi.VergabeArtSpezial = spezial;
                    break;
                case "Currency": vi.Currency = childEl.Value; break;
                case "AngebotsDate": vi.Angebotsdatum = ReadAvaDateTime(childEl); break;
                case "EroeffnungsterminDate": vi.Eroeffnungstermin = ReadAvaDateTime(childEl); break;
                case "ZuschlagsfristDate": vi.Zuschlagsfrist = ReadAvaDateTime(childEl); break;
                case "Abgabeort": vi.Abgabeort = childEl.Value; break;
                case "AusfuehrungsBeginnDate": vi.AusfuehrungBeginn = ReadAvaDateTime(childEl); break;
                case "AusfuehrungsEndeDate": vi.AusfuehrungEnde = ReadAvaDateTime(childEl); break;
                case "Auftragsnummer": vi.Auftragsnummer = childEl.Value; break;
                case "AuftragsDate": vi.Auftragsdatum = ReadAvaDateTime(childEl); break;
                case "Abnahmeart": vi.Abnahmeart = childEl.Value; break;
                case "AbnahmeDate": vi.Abnahmedatum = ReadAvaDateTime(childEl); break;
                case "GewaehrleistungDauer": vi.GewaehrleistungDauer = ReadInt(childEl); break;
                case "GewaehrleistungZeitEinheit":
                    ReadEnum(childEl, out ProjektInfoGaeb.ZeitEinheitGewaehrleistung einheit);
                    vi.GewaehrleistungZeitEinheit = einheit;
                    break;
                case "GewaehrleistungEnde": vi.GewaehrleistungEnde = ReadAvaDateTime(childEl); break;
                case "Ausfuehrungsbuergschaft": vi.Ausfuehrungsbuergschaft = ReadDecimal(childEl); break;
                case "Abrechnungsbuergschaft": vi.Abrechnungsbuergschaft = ReadDecimal(childEl); break;
                case "Skonto": vi.Skonto = ReadDecimal(childEl); break;
                default: AddUnknownNodeError(childEl); break;
            }
        }
    }

    private void ReadVergabebestimmungen(XElement el, Vergabebestimmungen vb)
    {
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Art":
                    // The current vb.Art is passed as the fallback, so an unknown name keeps the
                    // previous value and sends an error.
                    vb.Art = (Vergabebestimmungen.VergabeArt)AvaEnumType.InitFromName(vb.Art, childEl.Value, out var found);
                    if (!found) SendError("Ungültige Vergabeart: {0}", childEl.Value);
                    break;
                case "Bekanntmachtung": vb.Bekanntmachtung = ReadAvaDateTime(childEl); break;
                case "Eroeffnungstermin": vb.Eroeffnungstermin = ReadAvaDateTime(childEl); break;
                case "Zuschlagsfrist": vb.Zuschlagsfrist = ReadAvaDateTime(childEl); break;
                default: AddUnknownNodeError(childEl); break;
            }
        }
    }

    #endregion

    #region positions

    private void ReadProjektpositionen(XElement el)
    {
        // Only Projektposition children become positions. Each position is added to _p.Positions
        // only after all of its children are read.
        foreach (var posEl in el.Elements())
        {
            if (posEl.Name != "Projektposition")
            {
                AddUnknownNodeError(posEl);
                continue;
            }
            var lp = new LeistungsPosition();
            foreach (var childEl in posEl.Elements())
                ReadLeistungspositionElement(childEl, lp);
            _p.Positions.Add(lp);
        }
    }

    private void ReadLeistungspositionElement(XElement childEl, LeistungsPosition lp)
    {
        switch (childEl.Name.ToString())
        {
            case "PositionsIndex":
                // The position itself is passed as the index object. Its children are read in
                // document order, so Hauptgruppe must come before Obergruppe for the group lookup
                // to succeed.
                foreach (var posIndexEl in childEl.Elements())
                    ReadPositionsIndex(posIndexEl, _p, lp, FilePath, Ae);
                break;
            // The AlternativeText element is read as an integer into ContentId.
            case "AlternativeText": lp.ContentId = ReadInt(childEl); break;
            case "Stichwort": lp.Stichwort = childEl.Value; break;
            case "Stichwortluecke": lp.Stichwortluecke = childEl.Value; break;
            case "Einheit": lp.Einheit = new EinheitClass(childEl.Value); break;
            // Group names in the quantities stay as text until Complete resolves them against the
            // variant groups.
            case "Menge": lp.Menge = ReadMenge(childEl, lp, FilePath, Ae); break;
            case "PosArt":
                // An unknown name falls back to Normalposition and sends an error, so the position
                // is still added.
                lp.Art = (PosArt)AvaEnumType.InitFromName(PosArt.Normalposition, childEl.Value, out var artFound);
                if (!artFound) SendError("Ungültige Positionsart: {0}", childEl.Value);
                break;
            case "Zuordnungszeichen": lp.Zuordnungszeichen = childEl.Value; break;
            case "Variante": lp.Variante = childEl.Value; break;
            case "isWesentlicheposition": lp.IsWesentlichePosition = ReadBool(childEl); break;
            case "isGarantieposition": lp.IsGarantiePosition = ReadBool(childEl); break;
            case "isRegieposition": lp.IsRegiePosition = ReadBool(childEl); break;
            case "Leistungsteil": lp.Leistungsteil = childEl.Value; break;
            case "Kostengruppe": lp.Kostengruppe = childEl.Value; break;
            case "Steuerkennzahl": lp.TaxId = ReadInt(childEl); break;
            case "Seitenvorschub": lp.Seitenvorschub = ReadBool(childEl); break;
            case "Notiz": lp.Notiz = new LargeString(childEl.Value); break;
            case "AltPosInfoCollection": ReadAltPosInfo(childEl, lp.AltPosInfo); break;
            case "Positionsluecken": LueckenLoader.ReadPositionslueckenPosition(childEl, lp.Positionsluecken, FilePath, Ae); break;
            case "Variablen": ParameterVariableLoader.ReadVariablenPosition(childEl, _p, lp, FilePath, Ae); break;
            case "StartDatum": lp.BzpStartDate = ReadAvaDateTime(childEl); break;
            case "EndDatum": lp.BzpEndDate = ReadAvaDateTime(childEl); break;
            case "ReferencedElement":
                // FirstOrDefault on a list of tuples returns the default tuple, whose Position is
                // null, when the position has no entry yet. The tuple is copied, but its Elements
                // list is shared, so adding to pending.Elements updates the stored entry.
                var pending = _pendingElementReferences.FirstOrDefault(r => r.Position == lp);
                if (pending.Position == null)
                {
                    pending = (lp, new List<string>());
                    _pendingElementReferences.Add(pending);
                }
                pending.Elements.Add(childEl.Value);
                break;
            default: AddUnknownNodeError(childEl); break;
        }
    }

    private void ReadAltPosInfo(XElement el, PositionAlternativeCollection col)
    {
        // Each AltPosInfo becomes a new PositionAlternative. Its Index is looked up only after all
        // its children are set.
        foreach (var altEl in el.Elements("AltPosInfo"))
        {
            var pa = new PositionAlternative();
            foreach (var childEl in altEl.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Variante": pa.CalcGroupString = childEl.Value; break;
                    case "HasSetAlternativeMenge": pa.HasSetAlternativeMenge = ReadBool(childEl); break;
                    case "IsTurnedOn": pa.IsTurnedOn = ReadBool(childEl); break;
                    default: AddUnknownNodeError(childEl); break;
                }
            }
            // the saver writes only entries that differ from the default; the read entry replaces it
            if (col.Contains(pa.Index)) col.Remove(col[pa.Index]);
            col.Add(pa);
        }
    }

    /// <summary>
    /// Reads one child of a "PositionsIndex" element: a part of the text index or a group number.
    /// </summary>
    public static void ReadPositionsIndex(XElement el, ILvManagement lvm, PositionsIndexClass pi, string filePath, AvaError ae)
    {
        // ReadTextIndex returns true when it consumed the element as part of the text index. Only
        // the remaining elements are tried as group numbers.
        if (PositionstextLoader.ReadTextIndex(el, pi, lvm, true, filePath, ae)) return;
        switch (el.Name.ToString())
        {
            case "Hauptgruppe":
                pi.Hauptgruppe = lvm.Hauptgruppen.GetHauptgruppeByNumber(el.Value);
                if (pi.Hauptgruppe == null) SendError(ae, filePath, "Hauptgruppe {0} nicht gefunden", el.Value);
                break;
            case "Obergruppe":
                // The group is looked up within pi.Hauptgruppe. If no Hauptgruppe has been read
                // yet, null is passed as the main group.
                pi.Obergruppe = lvm.Obergruppen.GetObergruppeByNumber(el.Value, pi.Hauptgruppe);
                if (pi.Obergruppe == null) SendError(ae, filePath, "Obergruppe {0} nicht gefunden", el.Value);
                break;
            case "Mehrfachkennzahl":
                pi.Mehrfachkennzahl = el.Value;
                break;
            default:
                // Unknown children only send a warning here, whereas the instance readers report
                // them through AddUnknownNodeError.
                SendWarning(ae, filePath, "Unbekannter Knoten {0} in {1}", el.Name, el.Parent?.Name);
                break;
        }
    }

    /// <summary>
    /// Reads the quantities of a position. Variant and price groups are kept by name and resolved
    /// once the groups are read (<see cref="MengeClass.ResolveGroupReferences"/>).
    /// </summary>
    public static MengeClass ReadMenge(XElement el, Position pos, string filePath, AvaError ae)
    {
        var menge = new MengeClass();
        // id counts only MengenEntry elements, so ids run 0, 1, 2 in document order. With
        // MengenEntry, Foo, MengenEntry, the two entries get ids 0 and 1.
        var id = 0;
        foreach (var entryEl in el.Elements())
        {
            if (entryEl.Name != "MengenEntry")
            {
                SendWarning(ae, filePath, "Unbekannter Knoten {0} in {1}", entryEl.Name, el.Name);
                continue;
            }
            var entry = new MengenEntry { Id = id++ };
            foreach (var childEl in entryEl.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Value": entry.Value = ReadDecimal(childEl, filePath, ae); break;
                    case "Type":
                        ReadEnum(childEl, out MType type, filePath, ae);
                        entry.Type = type;
                        break;
                    // Empty text becomes null, so an empty CalcGroup or PriceGroup element means
                    // the entry has no group.
                    case "CalcGroup": entry.CalcGroupImport = string.IsNullOrEmpty(childEl.Value) ? null : childEl.Value; break;
                    case "PriceGroup": entry.PriceGroupImport = string.IsNullOrEmpty(childEl.Value) ? null : childEl.Value; break;
                    default: SendWarning(ae, filePath, "Unbekannter Knoten {0} in {1}", childEl.Name, entryEl.Name); break;
                }
            }
            menge.Entries.Add(entry);
        }
        return menge;
    }

    #endregion

    #region groups and lists shared with the billing file

    public static HauptgruppeCollection ReadHauptgruppen(XElement el, string filePath, AvaError ae)
    {
        var col = new HauptgruppeCollection();
        // Only Hauptgruppe children are read. A group missing a field keeps that field's default.
        foreach (var hgEl in el.Elements("Hauptgruppe"))
        {
            var hg = new Hauptgruppe();
            foreach (var childEl in hgEl.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Bezeichnung": hg.Bezeichnung = childEl.Value; break;
                    case "isOGunited": hg.IsOgUnited = ReadBool(childEl, filePath, ae); break;
                    case "Nummer": hg.Nummer = childEl.Value; break;
                    default: SendWarning(ae, filePath, "Unbekannter Knoten {0} in {1}", childEl.Name, hgEl.Name); break;
                }
            }
            col.Add(hg);
        }
        return col;
    }

    public static ObergruppeCollection ReadObergruppen(XElement el, ILvManagement lvm, string filePath, AvaError ae)
    {
        var col = new ObergruppeCollection();
        foreach (var ogEl in el.Elements("Obergruppe"))
        {
            var og = new Obergruppe();
            foreach (var childEl in ogEl.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Bezeichnung": og.Bezeichnung = childEl.Value; break;
                    case "hauptgruppeParent":
                        // The parent is looked up in lvm.Hauptgruppen, so the caller must have set
                        // the main groups before calling this.
                        og.HauptgruppeParent = lvm.Hauptgruppen.GetHauptgruppeByNumber(childEl.Value);
                        if (og.HauptgruppeParent == null) SendError(ae, filePath, "Hauptgruppe {0} nicht gefunden", childEl.Value);
                        break;
                    case "Leistungsbuch": og.Leistungsbuch = LogicItemLoad.GetLeistungsbuch(childEl.Value, lvm, true); break;
                    case "Nummer": og.Nummer = childEl.Value; break;
                    default: SendWarning(ae, filePath, "Unbekannter Knoten {0} in {1}", childEl.Name, ogEl.Name); break;
                }
            }
            col.Add(og);
        }
        return col;
    }

    public static AuswertungsKennZeichenCollection ReadAkzList(XElement el, string filePath, AvaError ae)
    {
        var col = new AuswertungsKennZeichenCollection();
        // The Name element is stored as Bezeichnung, and Number is kept as text.
        foreach (var akzEl in el.Elements("Akz"))
        {
            var akz = new AuswertungsKennZeichen();
            foreach (var childEl in akzEl.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Name": akz.Bezeichnung = childEl.Value; break;
                    case "Number": akz.Number = childEl.Value; break;
                    default: SendWarning(ae, filePath, "Unbekannter Knoten {0} in {1}", childEl.Name, akzEl.Name); break;
                }
            }
            col.Add(akz);
        }
        return col;
    }

    public static LeistungsteilCollection ReadLeistungsteilList(XElement el, string filePath, AvaError ae)
    {
        var col = new LeistungsteilCollection();
        foreach (var ltEl in el.Elements("Leistungsteil"))
        {
            // The values are collected first because Leistungsteil takes its number and name in
            // the constructor. number stays 0 when no Number element is present.
            var number = 0;
            var bezeichnung = "";
            var mappings = new List<WarenkorbZuordnung>();
            foreach (var childEl in ltEl.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Number": number = ReadInt(childEl, filePath, ae); break;
                    case "Bezeichnung": bezeichnung = childEl.Value; break;
                    case "WarenkorbMapping":
                        var wz = new WarenkorbZuordnung();
                        foreach (var w in childEl.Elements())
                        {
                            switch (w.Name.ToString())
                            {
                                case "Type":
                                    ReadEnum(w, out WarenkorbTyp typ, filePath, ae);
                                    wz.Type = typ;
                                    break;
                                case "Bezeichnung": wz.Bezeichnung = w.Value; break;
                                case "Abminderung": wz.Abminderung = ReadDecimal(w, filePath, ae); break;
                                case "Kategorie": wz.Kategorie = w.Value; break;
                                default: SendWarning(ae, filePath, "Unbekannter Knoten {0} in {1}", w.Name, childEl.Name); break;
                            }
                        }
                        mappings.Add(wz);
                        break;
                    default: SendWarning(ae, filePath, "Unbekannter Knoten {0} in {1}", childEl.Name, ltEl.Name); break;
                }
            }
            var lt = new Leistungsteil(number, bezeichnung);
            // Mappings are copied by position into the fixed-length WarenkorbZ array. With three
            // mappings and a length of 2, only the first two are kept; with fewer mappings, the
            // later slots keep what the constructor put there.
            for (var i = 0; i < mappings.Count && i < lt.WarenkorbZ.Length; i++) lt.WarenkorbZ[i] = mappings[i];
            // A later Leistungsteil with the same Index replaces the earlier one, so the last one
            // in the document wins.
            if (col.Contains(lt.Index)) col.Remove(col[lt.Index]);
            col.Add(lt);
        }
        return col;
    }

    public static PositionstextCollection ReadPositionstextDictionary(XElement el, ILvManagement lvm, string filePath, AvaError ae)
    {
        var col = new PositionstextCollection();
        // Each Positionstext is read with the languages from LocalizationManager.Languages and the
        // given lvm.
        foreach (var ptEl in el.Elements("Positionstext"))
            col.Add(PositionstextLoader.ReadPositionstext(ptEl, LocalizationManager.Languages, lvm, filePath, ae));
        return col;
    }

    /// <summary>
    /// A formula of a quantity line: the element holds the formula serialised with the type its
    /// "formulaNummer" attribute names.
    /// </summary>
    public static Formel ConvertToRightFormula(XElement el)
    {
        // The attribute must be an integer: a missing attribute throws an XmlException, and a
        // non-numeric value makes int.Parse throw a FormatException.
        var nummer = int.Parse(el.Attribute("formulaNummer")?.Value ?? throw new XmlException("formulaNummer fehlt"));
        // An instance is created only to get its runtime type for the XmlSerializer.
        var serializer = new XmlSerializer(Formel.CreateFormel(nummer).GetType());
        // The first child element holds the serialised formula; any further children are ignored.
        var content = el.Elements().FirstOrDefault() ?? throw new XmlException("Formel ohne Inhalt");
        using var reader = content.CreateReader();
        return (Formel)serializer.Deserialize(reader);
    }

    #endregion

    #region other sections

    private void ReadProjektSchaetzpreise(XElement el)
    {
        foreach (var preisEl in el.Elements("Preis"))
        {
            // A price with no PosIndex, or one that matches no position read so far, is still
            // passed to PreisLoader, with a null position.
            var index = preisEl.Attribute("PosIndex")?.Value;
            var pos = index == null ? null : _p.Positions.FirstOrDefault(p => p.PosIndex == index);
            _p.ProjektSchaetzpreise.Add(PreisLoader.ReadSchaetzpreisProjekt(preisEl, pos, FilePath, Ae));
        }
    }

    private void ReadKostenkontrolle(XElement el)
    {
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "Schaetzpreise": ReadKostenkontrollePreise(childEl, _p.Kostenkontrolle.Schaetzpreise); break;
                case "LV":
                    var lv = new KostenkontrolleLvDaten();
                    // The LV's path starts as the project's own path, and a ProjectPath child
                    // overrides it.
                    lv.Id.AvaProjectPath = _p.Id.AvaProjectPath;
                    foreach (var lvEl in childEl.Elements())
                    {
                        switch (lvEl.Name.ToString())
                        {
                            case "ProjectPath": lv.Id.AvaProjectPath = lvEl.Value; break;
                            case "ProjectName": lv.Id.Name = lvEl.Value; break;
                            case "LVName": lv.Id.LeistungsverzeichnisName = lvEl.Value; break;
                            case "Schaetzpreise": ReadKostenkontrollePreise(lvEl, lv.Schaetzpreise); break;
                            default: AddUnknownNodeError(lvEl); break;
                        }
                    }
                    // Each LV element adds one more entry to WeitereLvs.
                    _p.Kostenkontrolle.WeitereLvs.Add(lv);
                    break;
                default: AddUnknownNodeError(childEl); break;
            }
        }
    }

    private void ReadKostenkontrollePreise(XElement el, Dictionary<string, decimal> preise)
    {
        foreach (var preisEl in el.Elements("Preis"))
        {
            // A price without PosIndex is stored under the empty key. A missing Wert is stored as
            // 0. A repeated key overwrites, so the last value wins.
            var key = preisEl.Attribute("PosIndex")?.Value ?? "";
            var wert = preisEl.Element("Wert");
            preise[key] = wert == null ? 0 : ReadDecimal(wert);
        }
    }

    private VariantengruppeCollection ReadVariantengruppen(XElement el)
    {
        var col = new VariantengruppeCollection();
        foreach (var vgEl in el.Elements("Variantengruppe"))
        {
            var vg = new Variantengruppe();
            foreach (var childEl in vgEl.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    // The case labels come from the property names through nameof, so renaming a
                    // property changes which element name is accepted.
                    case nameof(Variantengruppe.Bezeichnung): vg.Bezeichnung = childEl.Value; break;
                    case nameof(Variantengruppe.Nummer): vg.Nummer = childEl.Value; break;
                    case nameof(Variantengruppe.VarType):
                        ReadEnum(childEl, out VarType varType);
                        vg.VarType = varType;
                        break;
                    case nameof(Variantengruppe.Active): vg.Active = ReadBool(childEl); break;
                    case "ZZVarDictionary":
                        // The dictionary is created only if it is null. Entries without a Key are
                        // skipped, a missing Value becomes empty, and a repeated Key overwrites
                        // the earlier value.
                        vg.ZzVarDictionary ??= new SortedDictionary<string, string>();
                        foreach (var zEl in childEl.Elements("Zuordnung"))
                        {
                            var key = zEl.Element("Key")?.Value;
                            if (key != null) vg.ZzVarDictionary[key] = zEl.Element("Value")?.Value ?? "";
                        }
                        break;
                    case nameof(Variantengruppe.Notiz): vg.Notiz = new LargeString(childEl.Value); break;
                    default: AddUnknownNodeError(childEl); break;
                }
            }
            col.Add(vg);
        }
        return col;
    }

    private ZuordnungsZeichenCollection ReadZuordnungszeichen(XElement el)
    {
        var col = new ZuordnungsZeichenCollection();
        foreach (var zzEl in el.Elements("ZuordnungsZeichen"))
        {
            var zz = new ZuordnungsZeichen();
            foreach (var childEl in zzEl.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Bezeichnung": zz.Bezeichnung = childEl.Value; break;
                    case "Zeichen": zz.Zeichen = childEl.Value; break;
                    case "Varianten":
                        foreach (var vEl in childEl.Elements("Variante"))
                            zz.Varianten.Add(new ZzVariante { Number = vEl.Element("Number")?.Value, Bezeichnung = vEl.Element("Bezeichnung")?.Value });
                        break;
                    default: AddUnknownNodeError(childEl); break;
                }
            }
            col.Add(zz);
        }
        return col;
    }

    private void ReadExportMap(XElement el)
    {
        foreach (var infoEl in el.Elements("ExportInfo"))
        {
            // Both indexes start empty and are filled through ReadPositionsIndex from the New and
            // Original children.
            var piNew = new PositionsIndexClass(_p, "", Ae, false);
            var piOriginal = new PositionsIndexClass(_p, "", Ae, false);
            Norm norm = null;
            foreach (var childEl in infoEl.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Norm":
                        // An unknown name falls back to Norm.None and sends an error. norm stays
                        // null when there is no Norm child.
                        norm = (Norm)AvaEnumType.InitFromName(Norm.None, childEl.Value, out var found);
                        if (!found) SendError("Ungültige Norm: {0}", childEl.Value);
                        break;
                    case "New":
                        foreach (var p in childEl.Elements()) ReadPositionsIndex(p, _p, piNew, FilePath, Ae);
                        break;
                    case "Original":
                        foreach (var p in childEl.Elements()) ReadPositionsIndex(p, _p, piOriginal, FilePath, Ae);
                        break;
                    default: AddUnknownNodeError(childEl); break;
                }
            }
            // The constructor takes the original index first and the new index second.
            _p.ExportMap.Add(new ExportInfoItem(piOriginal, piNew) { UsedNorm = norm });
        }
    }

    private void ReadTranslations(XElement el)
    {
        // An existing Translations object is kept, and this section's entries are appended to it.
        _p.Translations ??= new ProjectPositionTranslation();
        foreach (var childEl in el.Elements())
        {
            switch (childEl.Name.ToString())
            {
                case "TranslationHg":
                case "TranslationOg":
                    var sprache = childEl.Element("Sprache")?.Value ?? "";
                    // The position index is built directly from the PosIndex text, and a missing
                    // PosIndex gives an empty one.
                    var posIndex = new PositionsIndexClass(_p, childEl.Element("PosIndex")?.Value ?? "", Ae, false);
                    var group = new TranslationGroup(sprache, posIndex, childEl.Element("BezeichnungTranslation")?.Value ?? "");
                    if (childEl.Name == "TranslationHg") _p.Translations.HgTranslation.Add(group);
                    else _p.Translations.OgTranslation.Add(group);
                    break;
                case "TranslationLuecke":
                case "TranslationKurztextLuecke":
                    // Index: language|position index|gap (see TranslationWithPosIndex.Index)
                    var parts = (childEl.Element("Index")?.Value ?? "").Split('|');
                    // An index with fewer than two parts sends an error and skips only this entry.
                    if (parts.Length < 2)
                    {
                        SendError("Ungültiger Übersetzungsindex: {0}", childEl.Element("Index")?.Value);
                        break;
                    }
                    var pi = new PositionsIndexClass(_p, parts[1], Ae);
                    var text = childEl.Element("Text")?.Value ?? "";
                    if (childEl.Name == "TranslationKurztextLuecke")
                    {
                        // A Kurztext gap translation uses only the language and the position
                        // index; any third part is ignored.
                        _p.Translations.KtLuTranslation.Add(new TranslationKurztextLuecke(parts[0], pi, text));
                    }
                    else
                    {
                        // The third part is split into its leading letters and the rest. X3 gives
                        // the type from X and the number 3. X3Y leaves 3Y, which TryParse rejects,
                        // so the number is 0. A missing third part gives empty text, with
                        // LueckenType.None passed as the fallback.
                        var typeNum = parts.Length > 2 ? parts[2] : "";
                        var type = (LueckenType)LueckenType.InitFromShortDisplay(LueckenType.None, new string(typeNum.TakeWhile(char.IsLetter).ToArray()), out _);
                        int.TryParse(new string(typeNum.SkipWhile(char.IsLetter).ToArray()), out var number);
                        var luecke = new Positionsluecke(type, number) { Text = text };
                        // The gap is built from its type, number and text, and added through
                        // Translations.Add.
                        _p.Translations.Add(new TranslationLuecke(parts[0], pi, luecke));
                    }
                    break;
                // Any other translation element is reported and skipped.
                default: AddUnknownNodeError(childEl); break;
            }
        }
    }

    #endregion
}
