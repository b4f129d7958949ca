/*
 * Builds an AbreProjectData object from an already parsed XML document in two phases. ReadAbreData
 * walks the root's children in document order and hands each known element to a reader, either a
 * private method here or a static loader such as ProjectLoader, PreisLoader or MbLoader. Many
 * readers look things up in the partly built _abreData, so sections such as PositionsCol, AzCol
 * and Leistungsteile must come before the sections that refer to them. Quantity entries whose Lz
 * and Akz references may not be known yet are queued in _pendingMengenEntries, and
 * CompleteAbreData then resolves group, price, quantity and invoice references across the finished
 * sections and patches data from older file versions. Most unknown elements are reported through
 * AddUnknownNodeError and reading goes on, while any exception ends the read early.
 */
namespace LanbeVio.FileOperations.Internal.Abre
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;
    using LanbeVio.Config;
    using LanbeVio.Config.Settings;
    using LanbeVio.DataTypes;
    using LanbeVio.DataTypes.Abre;
    using LanbeVio.DataTypes.Abre.Mb;
    using LanbeVio.DataTypes.Error;
    using LanbeVio.DataTypes.Lb;
    using LanbeVio.DataTypes.Mb;
    using LanbeVio.DataTypes.Pos;
    using LanbeVio.DataTypes.Pos.Attributes;
    using LanbeVio.DataTypes.Pos.Enums;
    using LanbeVio.DataTypes.Pos.Menge;
    using LanbeVio.DataTypes.Pos.Structure;
    using LanbeVio.DataTypes.Pos.Text;
    using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
    using LanbeVio.DataTypes.Preis;
    using LanbeVio.DataTypes.Project;
    using LanbeVio.DataTypes.Project.Enums;
    using LanbeVio.FileOperations.Internal.Contact;
    using LanbeVio.FileOperations.Internal.Parameter;
    using LanbeVio.FileOperations.Internal.Prices;
    using LanbeVio.FileOperations.Internal.Project;
    using LanbeVio.FileOperations.Internal.Spiegel;
    using LanbeVio.FileOperations.Internal.Texts;
    using LanbeVio.Logics;
    using static LanbeVio.Logics.Calculations.CalcEnums;

    /// <summary>
    /// Reads one Abre document per ReadAbreData call and keeps per-call state in its two fields, so
    /// one instance must not read two documents at the same time. The private readers only make
    /// sense while a read is running, because they look up sections already stored in _abreData.
    /// </summary>
    public class AbreLoader : XmlLoader
    {
        /// <summary>
        /// Target of the current read. It is replaced at the start of every ReadAbreData call, and
        /// later sections look up earlier ones in it, for example Positions for prices and AzCol
        /// for quantity entries.
        /// </summary>
        private AbreProjectData _abreData;
        /// <summary>
        /// Quantity entries paired with the collection they belong to. ReadMengenEntryCol fills
        /// this list while reading. CompleteAbreData adds each entry to its collection only after
        /// its Lz and Akz references resolve, and then empties the list.
        /// </summary>
        private readonly List<(AzMengenEntryCol, AzMengenEntry)> _pendingMengenEntries = new List<(AzMengenEntryCol, AzMengenEntry)>();

        /// <summary>
        /// The base receives an empty path here; ReadAbreData sets FilePath again for each document
        /// it reads.
        /// </summary>
        public AbreLoader(AvaError ae)
            : base(string.Empty, ae)
        {
        }

        protected override decimal GetVersion()
        {
            return 19.1m;
        }

        /// <summary>
        /// Returns the filled AbreProjectData and never null, because the object is created before
        /// the try block. After an exception the caller gets whatever was read up to that point,
        /// and the message goes to SendError instead of being thrown.
        /// </summary>
        public AbreProjectData ReadAbreData(ParameterVariableManager pvm, XDocument doc, string filePath)
        {
            this._abreData = new AbreProjectData();
            // Clearing here drops entries left over from an earlier call whose completion step was
            // cut short by an exception, since the list is otherwise emptied only at the end of
            // CompleteAbreData.
            this._pendingMengenEntries.Clear();
            this.FilePath = filePath;
            try
            {
                this.Doc = doc;
                // An empty document raises XmlException. The catch below turns it into an error
                // report, so the caller gets an empty AbreProjectData and CompleteAbreData is not
                // run.
                if (this.Doc.Root == null)
                {
                    throw new XmlException("Datei hat keinen Inhalt!");
                }

                // Any exception from the version check lands in the same catch, so no element of a
                // rejected file is read.
                this.VersionOkOrException();
                // Children are handled strictly in document order. A case that looks up data read
                // by another case only finds it if that element came first: SelectedOg needs
                // SelectedHg, Discounts and both price lists need Positions, and AmBlCol and
                // AbrechnungsMengen need AzCol.
                foreach (var el in this.Doc.Root.Elements())
                {
                    switch (el.Name.ToString())
                    {
                        case "ProjectName":
                            this._abreData.Id.Name = el.Value;
                            break;
                        case "LVName":
                            this._abreData.Id.LeistungsverzeichnisName = el.Value;
                            break;
                        case "Hauptgruppen":
                            this._abreData.Hauptgruppen = ProjectLoader.ReadHauptgruppen(el, this.FilePath, this.Ae);
                            break;
                        case "Obergruppen":
                            this._abreData.Obergruppen = ProjectLoader.ReadObergruppen(el, this._abreData, this.FilePath, this.Ae);
                            break;
                        case "LocalLBs":
                            LeistungsbuchLoader.ReadLocalLBs(this._abreData, el, this.FilePath, this.Ae);
                            break;
                        case "Auswertungskennzeichen":
                            this._abreData.AkzCol = ProjectLoader.ReadAkzList(el, filePath, this.Ae);
                            break;
                        // Both element names are read the same way. If a file held both, the later
                        // one replaces the collection built from the earlier one.
                        case "AuftragsnummerCol":
                        case "ZusatzauftragCol":
                            this._abreData.ZusatzauftragCol = this.ReadZusatzauftragCol(el);
                            break;
                        case "Leistungsteile":
                            this._abreData.Leistungsteile = ProjectLoader.ReadLeistungsteilList(el, filePath, this.Ae);
                            break;
                        case "PositionsCol":
                            this._abreData.Positions = this.ReadAbrePosCol(el);
                            break;
                        case "AbrePreise":
                            // The flag picks the indexed price reader for the current prices and
                            // the plain reader for the original prices. Both use two price shares
                            // and look positions up in the Positions read so far.
                            this._abreData.AbrePreise = this.ReadAbrePreisCol(el, true);
                            break;
                        case "OriginalAbrePreise":
                            this._abreData.OriginalAbrePreise = this.ReadAbrePreisCol(el, false);
                            break;
                        case "Discounts":
                            this._abreData.Discounts = BieterLoader.ReadDiscountDictionary(el, this._abreData.Positions, this.FilePath, this.Ae);
                            break;
                        case "AzCol":
                            this._abreData.AzCol = ReadAzCol(el);
                            break;
                        case "LzCol":
                            this._abreData.LzCol = ReadLzCol(el);
                            break;
                        // These two names are accepted and skipped without an error report; only
                        // AmBlCol, with a capital B, is read.
                        case "AmblColEz":
                        case "AmblCol":
                            break;
                        case "AmBlCol":
                            // AzCol is passed so each AbreMb can link to its Az by index. An Az
                            // that is not yet in AzCol at this point is reported as not found.
                            this._abreData.AmBlCol = ReadAbreMbCol(el, this._abreData.AzCol);
                            break;
                        case "AbrechnungsMengen":
                            // Entries read here are not attached yet; they are queued and finished
                            // in CompleteAbreData once every collection they refer to exists.
                            this._abreData.AbrechnungsMengen = ReadAbrechnungsMengen(el);
                            break;
                        case "Zusatzpositionen":
                            // Both position text dictionaries use the same reader. Only the live
                            // Zusatzpositionen, not the trash bin, are later inserted into
                            // Leistungsbuch groups by CompleteAbreData.
                            this._abreData.Zusatzpositionen = ProjectLoader.ReadPositionstextDictionary(el, this._abreData, this.FilePath, this.Ae);
                            break;
                        case "ZusatzpositionenTrashBin":
                            this._abreData.ZusatzpositionenTrashBin = ProjectLoader.ReadPositionstextDictionary(el, this._abreData, this.FilePath, this.Ae);
                            break;
                        case "Kenndaten":
                            this._abreData.Kenndaten = this.ReadKenndaten(el);
                            break;
                        case "Umrechnungsprozente":
                            this._abreData.Umrechnungsprozente = this.ReadUmrechnungsprozente(el);
                            break;
                        case "KostentraegerList":
                            this._abreData.KostentraegerCol = this.ReadKostentraegerList(el);
                            break;
                        case "LocalParameterLists":
                            // A list whose Index is already present is skipped. On duplicates the
                            // first list wins, including any list that was already in
                            // LocalParameterLists before this element.
                            var pl = ParameterVariableLoader.ReadLocalParameterLists(el, this.FilePath, this.Ae);
                            foreach (var parameterList in pl)
                            {
                                if (!this._abreData.LocalParameterLists.Contains(parameterList.Index))
                                {
                                    this._abreData.LocalParameterLists.Add(parameterList);
                                }
                            }

                            break;

                        case "SelectedHg":
                            // Looks the number up in the Hauptgruppen read so far. The SelectedOg
                            // case below in turn depends on the result stored here.
                            this._abreData.SelectedHg = this._abreData.Hauptgruppen.GetHauptgruppeByNumber(el.Value);
                            break;
                        case "SelectedOg":
                            this._abreData.SelectedOg = this._abreData.Obergruppen.GetObergruppeByNumber(el.Value, this._abreData.SelectedHg);
                            break;
                        case "SelectedLb":
                            // The selected Obergruppe's Leistungsbuch takes precedence. The
                            // element's own value is used for a lookup only when no Og is selected
                            // or the Og yields no Leistungsbuch.
                            this._abreData.SelectedLb = this._abreData.SelectedOg?.Leistungsbuch
                                ?? LogicItemLoad.GetLeistungsbuch(el.Value, this._abreData, false);
                            break;
                        case "SelectedZa":
                            this._abreData.SelectedZa = el.Value;
                            break;
                        case "LastSelectedLz":
                            this._abreData.LastSelectedLz = el.Value;
                            break;
                        default:
                            // Unknown root elements are reported and skipped, and reading
                            // continues with the next sibling.
                            this.AddUnknownNodeError(el);
                            break;
                    }
                }

                // Cross-references are resolved only after every section is in place. This call is
                // skipped when the loop throws.
                this.CompleteAbreData();
            }
            catch (Exception ex)
            {
                // Only the message is kept; the exception is not rethrown, and the partly filled
                // data is returned below.
                this.SendError(ex.Message);
            }

            return this._abreData;
        }

        /// <summary>
        /// Runs after all sections are read and ties them together in a fixed order. Quantities are
        /// linked to their groups and prices to Lz, and queued quantity entries are linked to Lz
        /// and Akz. Zusatzpositionen go into Leistungsbuch groups, and Kostentraeger invoice data
        /// is linked to invoices. Original prices for old files are filled last. It relies on the
        /// collections it uses being present, since ToDictionary and foreach need a non-null
        /// source.
        /// </summary>
        private void CompleteAbreData()
        {
            foreach (var pos in this._abreData.Positions)
            {
                // Only AbrePosition instances carry Menge and IstMenge; any other position type in
                // the collection is left as it is.
                if (pos is not AbrePosition abrePos)
                {
                    continue;
                }

                // Planned quantities resolve their groups against the Zusatzauftraege by index and
                // get an empty price-group dictionary. The dictionaries are rebuilt for every
                // position. A repeated Index in a source collection would make ToDictionary throw,
                // which ends the read in ReadAbreData's catch. Menge may be null for positions
                // without an Einheit, so the call is null-conditional.
                abrePos.Menge?.ResolveGroupReferences(this._abreData.ZusatzauftragCol.ToDictionary(x => x.Index, y => (ICalcGroup)y), new Dictionary<string, IPriceGroup>(), this.Ae);
                // Actual quantities resolve their calculation groups against the Az collection and
                // their price groups against the Lz collection.
                abrePos.IstMenge?.ResolveGroupReferences(this._abreData.AzCol.ToDictionary(x => x.Index, y => (ICalcGroup)y), this._abreData.LzCol.ToDictionary(x => x.Index, y => (IPriceGroup)y), this.Ae);
            }

            // Price references to Lz are resolved through each Lz's GetIndex. OriginalAbrePreise
            // do not go through this step.
            this._abreData.AbrePreise.UpdateReferences(this._abreData.LzCol.ToDictionary(x => x.GetIndex(), y => (IPriceGroup)y), this.FilePath, this.Ae);
            // Each queued entry is checked in turn. An unknown Lz or Akz reference drops the entry
            // with a warning naming the position. Otherwise the resolved objects are stored beside
            // the imported keys before the entry is added to its collection.
            foreach (var capturedTuple in this._pendingMengenEntries)
            {
                var azEntryCol = capturedTuple.Item1;
                var entry = capturedTuple.Item2;
                // An empty LzImport means the entry has no Lz; it is kept and only the Akz check
                // applies.
                if (!string.IsNullOrEmpty(entry.LzImport))
                {
                    if (!this._abreData.LzCol.Contains(entry.LzImport))
                    {
                        this.SendWarning("LZ-Referenz '{0}' wurde nicht gefunden! Abrechnungsmenge aus Position {1} wurde entfernt!", entry.LzImport, entry.PosRef.PrintPosNumber(false, "Z", false));
                        // continue skips the Akz check and the add, so the entry is simply left
                        // out of its collection.
                        continue;
                    }

                    entry.Lz = this._abreData.LzCol[entry.LzImport];
                }

                if (!string.IsNullOrEmpty(entry.AkzImport))
                {
                    if (!this._abreData.AkzCol.Contains(entry.AkzImport))
                    {
                        this.SendWarning("AKZ-Referenz '{0}' wurde nicht gefunden! Abrechnungsmenge aus Position {1} wurde entfernt!", entry.AkzImport, entry.PosRef.PrintPosNumber(false, "Z", false));
                        continue;
                    }

                    entry.Akz = this._abreData.AkzCol[entry.AkzImport];
                }

                // Entries are matched by Index. On a duplicate the first one added stays, and
                // later ones only produce a warning.
                if (azEntryCol.Contains(entry.Index))
                {
                    this.SendWarning("Doppelte Abrechnungsmenge aus Position {0} wurde ignoriert!", entry.PosRef.PrintPosNumber(false, "Z", false));
                }
                else
                {
                    azEntryCol.Add(entry);
                }
            }

            // Emptied so the queue holds nothing once this read is complete.
            this._pendingMengenEntries.Clear();
            // Runs after the queued entries are added, so the resolved entries are already inside
            // their collections when references are updated and the quantities are handed to
            // AddToAmBlCol.
            this._abreData.AbrechnungsMengen.UpdateReferences(this._abreData.AkzCol, this._abreData.LzCol, this.FilePath, this.Ae);
            this._abreData.AbrechnungsMengen.AddToAmBlCol(this._abreData, this._abreData.AmBlCol, this.Ae);

            // With no local Leistungsbuecher, the Zusatzpositionen are not inserted into any
            // Leistungsbuch group.
            if (this._abreData.LocalLBs.Count > 0)
            {
                foreach (var posText in this._abreData.Zusatzpositionen)
                {
                    // Key 0 is always handled first, then each content alternative key. For
                    // alternative keys 1 and 2 the position is inserted for 0, 1 and 2 in that
                    // order.
                    foreach (var mlChar in new List<int> { 0 }.Concat(posText.GetContentAlternatives().GetKeys()))
                    {
                        Leistungsbuch.InsertPosInLgGroupCollection(posText.Leistungsbuch.MemberLgUlg, posText, mlChar);
                    }
                }
            }

            // Only the Abschlagsrechnung slot of each Az is collected. ReadAzData also stores a
            // Schlussrechnung in that slot, while invoices in AdditionalRechnungen are not added
            // to this collection.
            var collectedExistingInvoicesCol = new RechnungCollection();

            // Collect existing invoices from AzCol
            foreach (var azData in this._abreData.AzCol)
            {
                if (azData.Abschlagsrechnung != null)
                {
                    collectedExistingInvoicesCol.Add(azData.Abschlagsrechnung);
                }
            }

            // Resolve the invoice references of the KostentraegerCol
            foreach (var kt in this._abreData.KostentraegerCol)
            {
                // ToList takes a snapshot, so removing unresolved entries from kt.UserData inside
                // the loop does not change the sequence being enumerated.
                foreach (KostentraegerRechnungUserData userData in kt.UserData.ToList())
                {
                    var importId = userData.IndexImport;
                    // A found invoice becomes the Parent and IndexImport is cleared. Otherwise a
                    // warning names the KT and the index, and the entry is removed from the KT.
                    if (collectedExistingInvoicesCol.Contains(importId))
                    {
                        userData.Parent = collectedExistingInvoicesCol[importId];
                        userData.IndexImport = null;
                    }
                    else
                    {
                        this.Ae.OnError($"KT {kt.ShortName}", ErrorType.Warning, "Referenzierte Rechnung '{0}' nicht gefunden!", userData.IndexImport);
                        kt.UserData.Remove(userData.IndexImport);
                    }
                }
            }

            // Older versions: copy the prices into the original prices
            if (this.Version <= 12.1m)
            {
                foreach (var ap in this._abreData.AbrePreise)
                {
                    this._abreData.OriginalAbrePreise.Add(new PositionPreis(ap));
                }
            }
        }

        /// <summary>
        /// Collects PreisGleitungEntry children. An entry that cannot be built because its
        /// ReferenceLt is unknown, or one the collection already contains, is dropped with a
        /// warning that shows the element.
        /// </summary>
        private UmrechnungsprozenteCollection ReadUmrechnungsprozente(XElement el)
        {
            var col = new UmrechnungsprozenteCollection();
            foreach (var umrEl in el.Elements())
            {
                if (umrEl.Name == "PreisGleitungEntry")
                {
                    var entry = this.ReadUmrechnungsprozenteEntry(umrEl);
                    if (entry != null && !col.Contains(entry))
                    {
                        col.Add(entry);
                    }
                    else
                    {
                        this.SendWarning("Ungültiger Eintrag Umrechnungsprozente: {0}", umrEl);
                    }
                }
                else
                {
                    this.AddUnknownNodeError(umrEl);
                }
            }

            return col;
        }

        private UmrechnungsprozenteEntry ReadUmrechnungsprozenteEntry(XElement el)
        {
            var entry = new UmrechnungsprozenteEntry();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "StartDate":
                        entry.StartDate = this.ReadAvaDateTime(childEl);
                        break;
                    case "ReferenceLt":
                        // Needs Leistungsteile read earlier in the root. An unknown Lt index
                        // returns null at once, so the remaining children of the entry are not
                        // read.
                        var ltIndex = childEl.Value;
                        if (!this._abreData.Leistungsteile.Contains(ltIndex))
                        {
                            return null;
                        }

                        entry.ReferenceLt = this._abreData.Leistungsteile[ltIndex];
                        break;

                    case "PA1":
                    case "PA2":
                        // The digit after the PA prefix becomes the slot: PA1 gives Substring(2) =
                        // "1", parsed as 1, and PA2 gives 2.
                        int paIndex = int.Parse(childEl.Name.ToString().Substring(2));
                        entry.SetUrProzent(paIndex, this.ReadDecimal(childEl));
                        break;

                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return entry;
        }

        /// <summary>
        /// Children other than Preis are reported. Prices that come back null or empty are left out
        /// without a message, in both modes.
        /// </summary>
        private PositionPreisCollection ReadAbrePreisCol(XElement el, bool indexed)
        {
            var col = new PositionPreisCollection();
            foreach (var preisEl in el.Elements())
            {
                if (preisEl.Name.ToString() == "Preis")
                {
                    if (indexed)
                    {
                        var preis = PreisLoader.ReadPositionspreisIndexed(preisEl, this._abreData.Positions, PreisanteileMode.ZweiPreisanteile, this.FilePath, this.Ae);
                        if (preis != null && !preis.IsEmpty())
                        {
                            col.Add(preis);
                        }
                    }
                    else
                    {
                        var preis = PreisLoader.ReadPositionspreis(preisEl, this._abreData.Positions, PreisanteileMode.ZweiPreisanteile, this.FilePath, this.Ae);
                        if (preis != null && !preis.IsEmpty())
                        {
                            col.Add(preis);
                        }
                    }
                }
                else
                {
                    this.AddUnknownNodeError(preisEl);
                }
            }

            return col;
        }

        /// <summary>
        /// Reads the three fields a nested Kenndaten block keeps. The names in the long case list
        /// below are accepted and ignored without an error, and any other name is reported.
        /// </summary>
        private AuftragsKenndaten ReadAuftragskenndaten(XElement el)
        {
            var kd = new AuftragsKenndaten(string.Empty, null, null);
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "LvBezeichnung":
                        kd.LvBezeichnung = childEl.Value;
                        break;
                    case "Notiz":
                        kd.Notiz = childEl.Value;
                        break;
                    case "BearbeitungsstandDate":
                        kd.BearbeitungsstandDate = this.ReadAvaDateTime(childEl);
                        break;
                    case "Angebotsbezug":
                    case "VergebendeStelleFirma":
                    case "LvCode":
                    case "Vorhaben":
                    case "Currency":
                    case "AuftragCode":
                    case "AuftraggeberFirma":
                    case "LvErstellerPerson":
                    case "AngebotsfristDate":
                    case "AuftraggeberPerson":
                    case "VergebendeStellePerson":
                    case "LvErstellerFirma":
                    case "AuftragnehmerCompany":
                    case "AuftragnehmerPerson":
                    case "PreisbasisDate":
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return kd;
        }

        /// <summary>
        /// The outer Kenndaten block fills the top-level fields and contacts itself, and delegates
        /// only the nested AuftragsKenndaten element to ReadAuftragskenndaten.
        /// </summary>
        private AbreKenndaten ReadKenndaten(XElement el)
        {
            var kd = new AbreKenndaten();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "LvCode":
                        kd.LvCode = childEl.Value;
                        break;
                    case "Vorhaben":
                        kd.Vorhaben = childEl.Value;
                        break;
                    case "LvBezeichnung":
                        // LvBezeichnung, Notiz and BearbeitungsstandDate are written into the
                        // current AuftragsKenndaten. An AuftragsKenndaten element later in the
                        // same block replaces that object, so values written before it are lost.
                        kd.AuftragsKenndaten.LvBezeichnung = childEl.Value;
                        break;
                    case "AuftragCode":
                        kd.AuftragCode = childEl.Value;
                        break;
                    case "AuftragsKenndaten":
                        kd.AuftragsKenndaten = this.ReadAuftragskenndaten(childEl);
                        break;
                    case "Notiz":
                        kd.AuftragsKenndaten.Notiz = childEl.Value;
                        break;
                    case "AuftraggeberFirma":
                        // The contact loaders get kd's existing Firma and Person objects; nothing
                        // is assigned back from these calls.
                        ContactLoader.ReadFirma(childEl, kd.AuftraggeberFirma, this.FilePath, this.Ae);
                        break;
                    case "AuftraggeberPerson":
                        ContactLoader.ReadPerson(childEl, kd.AuftraggeberPerson, this.FilePath, this.Ae);
                        break;
                    case "VergebendeStelleFirma":
                        ContactLoader.ReadFirma(childEl, kd.VergebendeStelleFirma, this.FilePath, this.Ae);
                        break;
                    case "VergebendeStellePerson":
                        ContactLoader.ReadPerson(childEl, kd.VergebendeStellePerson, this.FilePath, this.Ae);
                        break;
                    case "LvErstellerFirma":
                        ContactLoader.ReadFirma(childEl, kd.LvErstellerFirma, this.FilePath, this.Ae);
                        break;
                    case "LvErstellerPerson":
                        ContactLoader.ReadPerson(childEl, kd.LvErstellerPerson, this.FilePath, this.Ae);
                        break;
                    case "AuftragnehmerCompany":
                        ContactLoader.ReadFirma(childEl, kd.AuftragnehmerFirma, this.FilePath, this.Ae);
                        break;
                    case "AuftragnehmerPerson":
                        ContactLoader.ReadPerson(childEl, kd.AuftragnehmerPerson, this.FilePath, this.Ae);
                        break;
                    case "Currency":
                        kd.Currency = childEl.Value;
                        break;
                    case "Angebotsbezug":
                        // ReadEnum writes through an out argument, so Angebotsbezug is a field,
                        // not a property.
                        this.ReadEnum(childEl, out kd.Angebotsbezug);
                        break;
                    case "AngebotsfristDate":
                        kd.AngebotsfristDate = this.ReadAvaDateTime(childEl);
                        break;
                    case "PreisbasisDate":
                        kd.PreisbasisDate = this.ReadAvaDateTime(childEl);
                        break;
                    case "BearbeitungsstandDate":
                        kd.AuftragsKenndaten.BearbeitungsstandDate = this.ReadAvaDateTime(childEl);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return kd;
        }

        private KostentraegerCollection ReadKostentraegerList(XElement el)
        {
            var kc = new KostentraegerCollection();
            foreach (var ktEl in el.Elements())
            {
                // Each Kostentraeger child yields one entry, and all entries are added without a
                // duplicate check.
                if (ktEl.Name.ToString() == "Kostentraeger")
                {
                    var kt = new Kostentraeger();
                    foreach (var childEl in ktEl.Elements())
                    {
                        switch (childEl.Name.ToString())
                        {
                            case "Name":
                                kt.Name = childEl.Value;
                                break;
                            case "ShortName":
                                kt.ShortName = childEl.Value;
                                break;
                            // The value is set on the existing Percentage object, next to the
                            // per-Akz values read below.
                            case "Percentage":
                                kt.Percentage.Value = this.ReadDecimal(childEl);
                                break;
                            case "PercentageAkzSpecificValue":
                                // Key and Value start as empty and zero. A missing Value stores 0,
                                // a missing or empty Key discards the pair, and a repeated Key
                                // overwrites the earlier value through the indexer.
                                var key = string.Empty;
                                var value = 0.0m;
                                foreach (var childchildEl in childEl.Elements())
                                {
                                    switch (childchildEl.Name.ToString())
                                    {
                                        case "Key":
                                            key = childchildEl.Value;
                                            break;
                                        case "Value":
                                            value = this.ReadDecimal(childchildEl);
                                            break;
                                        default:
                                            this.AddUnknownNodeError(childchildEl);
                                            break;
                                    }
                                }

                                if (string.IsNullOrEmpty(key))
                                {
                                    // continue moves on to the Kostentraeger's next child, which
                                    // here has the same effect as break.
                                    continue;
                                }

                                kt.Percentage.AkzSpecificValue[key] = value;
                                break;
                            case "UserData":
                                // Each UserData element adds one entry even when fields are
                                // missing. The invoice index is kept as text in IndexImport and
                                // swapped for the invoice object in CompleteAbreData.
                                var rechUser = new KostentraegerRechnungUserData();
                                foreach (var childchildEl in childEl.Elements())
                                {
                                    switch (childchildEl.Name.ToString())
                                    {
                                        case "Rechnung":
                                            rechUser.IndexImport = childchildEl.Value;
                                            break;
                                        case "RechnungsnummerExtern":
                                            rechUser.RechnungsnummerExtern = childchildEl.Value;
                                            break;
                                        case "RechnungsDatum":
                                            rechUser.RechnungsDatum = this.ReadAvaDateTime(childchildEl);
                                            break;
                                        case "RechnungsSum":
                                            rechUser.RechnungsSum = this.ReadDecimal(childchildEl);
                                            break;
                                        case "AngewiesenSum":
                                            rechUser.AngewiesenSum = this.ReadDecimal(childchildEl);
                                            break;
                                        case "Sicherstellung":
                                            rechUser.Sicherstellung = this.ReadDecimal(childchildEl);
                                            break;
                                        case "Ruecklass":
                                            rechUser.Ruecklass = this.ReadDecimal(childchildEl);
                                            break;
                                        default:
                                            this.AddUnknownNodeError(childchildEl);
                                            break;
                                    }
                                }

                                kt.UserData.Add(rechUser);
                                break;
                            default:
                                this.AddUnknownNodeError(childEl);
                                break;
                        }
                    }

                    kc.Add(kt);
                }
                else
                {
                    this.AddUnknownNodeError(ktEl);
                }
            }

            return kc;
        }

        /// <summary>
        /// Auftragsnummer and Zusatzauftrag elements are read the same way. Each one yields one
        /// Zusatzauftrag, added without a duplicate check.
        /// </summary>
        private ZusatzAuftragCol ReadZusatzauftragCol(XElement el)
        {
            var col = new ZusatzAuftragCol();
            foreach (var auftragEl in el.Elements())
            {
                switch (auftragEl.Name.ToString())
                {
                    case "Auftragsnummer":
                    case "Zusatzauftrag":
                        var at = new Zusatzauftrag();
                        foreach (var childEl in auftragEl.Elements())
                        {
                            switch (childEl.Name.ToString())
                            {
                                // Id and Number both set Number, so whichever element comes last
                                // wins.
                                case "Id":
                                    at.Number = this.ReadInt(childEl);
                                    break;
                                case "Number":
                                    at.Number = this.ReadInt(childEl);
                                    break;
                                case "Comment":
                                case "Title":
                                    at.Title = childEl.Value;
                                    break;
                                case "Applied":
                                    at.Applied = this.ReadBool(childEl);
                                    break;
                                case "LockZusatzauftragMengen":
                                    at.LockZusatzauftragMengen = this.ReadBool(childEl);
                                    break;
                                case "AuftragsKenndaten":
                                case "Kenndaten":
                                    // Auftragsnummer copies Number as read so far. A Number
                                    // element that comes after Kenndaten in the same Zusatzauftrag
                                    // does not reach it.
                                    at.Kenndaten = this.ReadAuftragskenndaten(childEl);
                                    at.Kenndaten.Auftragsnummer = at.Number;
                                    break;
                                case "ZaTyp":
                                    this.ReadEnum(childEl, out at.ZaTyp);
                                    break;
                                default:
                                    this.AddUnknownNodeError(childEl);
                                    break;
                            }
                        }

                        col.Add(at);
                        break;
                    default:
                        this.AddUnknownNodeError(auftragEl);
                        break;
                }
            }

            return col;
        }

        /// <summary>
        /// Only Position children are read; the null check keeps null entries out of the
        /// collection.
        /// </summary>
        private PositionCollection ReadAbrePosCol(XElement el)
        {
            var col = new PositionCollection();
            foreach (var posEl in el.Elements())
            {
                if (posEl.Name.ToString() == "Position")
                {
                    var pos = this.ReadPosition(posEl);
                    if (pos != null)
                    {
                        col.Add(pos);
                    }
                }
                else
                {
                    this.AddUnknownNodeError(posEl);
                }
            }

            return col;
        }

        private AbrePosition ReadPosition(XElement el)
        {
            var pos = new AbrePosition();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Id":
                        // older files number their positions; a position is identified by its index
                        this.ReadInt(childEl);
                        break;
                    // Each child of PositionsIndex is handed to ProjectLoader together with the
                    // project data and the position being built.
                    case "PositionsIndex":
                        foreach (var posIndexEl in childEl.Elements())
                        {
                            ProjectLoader.ReadPositionsIndex(posIndexEl, this._abreData, pos, this.FilePath, this.Ae);
                        }

                        break;
                    case "Stichwort":
                        pos.Stichwort = childEl.Value;
                        break;
                    case "Stichwortluecke":
                        pos.Stichwortluecke = childEl.Value;
                        break;
                    case "Einheit":
                        pos.Einheit = new EinheitClass(childEl.Value);
                        break;
                    case "Art":
                        // An unknown name leaves checkArt false. The error is reported, and the
                        // position is still read and kept.
                        pos.Art = (PosArt)AvaEnumType.InitFromName(PosArt.Normalposition, childEl.Value, out var checkArt);
                        if (!checkArt)
                        {
                            this.SendError("Ungültige Positionsart: {0}", childEl.Value);
                        }

                        break;
                    case "Menge":
                        // The quantity reader receives the position it belongs to.
                        pos.Menge = ProjectLoader.ReadMenge(childEl, pos, this.FilePath, this.Ae);
                        break;
                    case "TaxId":
                        pos.TaxId = this.ReadInt(childEl);
                        break;
                    case "SollMengeEstimated":
                        pos.SollMengeEstimated = this.ReadDecimal(childEl);
                        break;
                    case "Leistungsteil":
                        pos.Leistungsteil = childEl.Value;
                        break;
                    case "Positionsluecken":
                        LueckenLoader.ReadPositionslueckenPosition(childEl, pos.Positionsluecken, this.FilePath, this.Ae);
                        break;
                    case "AuftragTags":
                        pos.AuftragTags = this.ReadIntList(childEl);
                        break;
                    case "IsCustomInsert":
                        pos.IsCustomInsert = this.ReadBool(childEl);
                        break;
                    case "IsWesentlichePosition":
                        pos.IsWesentlichePosition = this.ReadBool(childEl);
                        break;
                    case "IsGarantiePosition":
                        pos.IsGarantiePosition = this.ReadBool(childEl);
                        break;
                    case "IsRegieposition":
                        pos.IsRegiePosition = this.ReadBool(childEl);
                        break;

                    // These two names are accepted and not stored.
                    case "HasFixedPrice":
                    case "IsCompleted":
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            // A position with an Einheit always ends up with non-null Menge and IstMenge, created
            // empty where the file had none. Positions without one may keep null quantities, which
            // CompleteAbreData allows for with its null-conditional calls.
            if (EinheitClass.IsSet(pos.Einheit))
            {
                pos.Menge ??= new MengeClass();

                {
                    pos.IstMenge ??= new MengeClass();
                }
            }

            return pos;
        }

        /// <summary>
        /// azCollection is null when this is called for an invoice's AmBl list. ReadAbreMb then
        /// skips AzIndex, and ReadAzData sets the Az afterwards.
        /// </summary>
        private AbreAmBlCollection ReadAbreMbCol(XElement el, AuswertungsZeitraumCollection azCollection)
        {
            var metzCol = new AbreAmBlCollection();
            foreach (var azEl in el.Elements())
            {
                AbreAmBl metzAm = null;
                if (azEl.Name.ToString() == "AbreMb")
                {
                    metzAm = this.ReadAbreMb(azEl, azCollection);
                }
                else
                {
                    this.AddUnknownNodeError(azEl);
                }

                if (metzAm != null)
                {
                    metzCol.Add(metzAm);
                }
            }

            return metzCol;
        }

        /// <summary>
        /// Warnings from both calculations are collected and sent once the whole element is read,
        /// each prefixed with md's string form.
        /// </summary>
        private AbreAmBl ReadAbreMb(XElement el, AuswertungsZeitraumCollection azCollection)
        {
            var md = new AbreAmBl(string.Empty, null);
            var warnings = new List<string>();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Hilfsberechnung":
                        md.Hilfsberechnung = this.ReadMengenberechnung(childEl, MbType.AbrechnungHilfsberechnung, md, warnings);
                        break;
                    case "AmBl":
                        md.AmBr = this.ReadMengenberechnung(childEl, MbType.Abrechnung, md, warnings);
                        break;
                    case "AzIndex":
                        // With no Az collection, AzIndex is ignored without a message.
                        if (azCollection == null)
                        {
                            break;
                        }

                        var index = childEl.Value;
                        if (azCollection.Contains(index))
                        {
                            md.Az = azCollection[index];
                        }
                        else
                        {
                            // An unknown Az index is reported, and md is still returned and kept
                            // without an Az.
                            this.SendError("AZ {0} nicht gefunden!", index);
                        }

                        break;
                    case "AmBlNumber":
                        md.AmBlNumber = childEl.Value;
                        break;
                    case "AmBlName":
                        md.AmBlName = childEl.Value;
                        break;
                    case "EditMode":
                        md.EditMode = (AmBlEditMode)(AvaEnumType)this.ReadAvaEnumType(childEl, AmBlEditMode.Input);
                        break;
                    case "ValidationComplete":
                        md.ValidationComplete = this.ReadBool(childEl);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            foreach (var warning in warnings)
            {
                this.SendWarning($"{md}:{warning}");
            }

            return md;
        }

        /// <summary>
        /// An Az with an empty Index, or one whose Index is already present, is dropped with an
        /// error showing the element's text. The first Az with a given index wins.
        /// </summary>
        private AuswertungsZeitraumCollection ReadAzCol(XElement el)
        {
            var azCol = new AuswertungsZeitraumCollection();
            foreach (var azEl in el.Elements())
            {
                if (azEl.Name.ToString() == "Az")
                {
                    var azd = this.ReadAzData(azEl);
                    if (!string.IsNullOrEmpty(azd.Index) && !azCol.Contains(azd.Index))
                    {
                        azCol.Add(azd);
                    }
                    else
                    {
                        this.SendError("AZ ist ungültig! {0}", azEl.Value);
                    }
                }
                else
                {
                    this.AddUnknownNodeError(azEl);
                }
            }

            return azCol;
        }

        /// <summary>
        /// Reads one Az. Warnings from its global helper calculation are collected and sent after
        /// all children are read.
        /// </summary>
        private AuswertungsZeitraum ReadAzData(XElement el)
        {
            var azd = new AuswertungsZeitraum();
            var warnings = new List<string>();
            foreach (var childEl in el.Elements())
            {
                var name = childEl.Name.ToString();
                switch (name)
                {
                    case "AzIndex":
                        azd.Id = this.ReadInt(childEl);
                        break;
                    case "StartDate":
                        azd.StartDate = this.ReadAvaDateTime(childEl);
                        break;
                    case "EndDate":
                        azd.EndDate = this.ReadAvaDateTime(childEl);
                        break;
                    case "Hilfsberechnung":
                        azd.GlobalHilfsberechnung = this.ReadMengenberechnung(childEl, MbType.AbrechnungGlobaleHilfsberechnung, azd, warnings);
                        break;
                    case "Comment":
                        azd.Comment = childEl.Value;
                        break;
                    // An Abschlagsrechnung and a Schlussrechnung share the same slot, so an Az
                    // holds one of the two and the later element wins. Either way, its Parent
                    // points back to this Az.
                    case "Abschlagsrechnung":
                        azd.Abschlagsrechnung = this.ReadAbschlagsrechnung(childEl);
                        azd.Abschlagsrechnung.Parent = azd;
                        break;
                    case "Schlussrechnung":
                        azd.Abschlagsrechnung = this.ReadSchlussrechnung(childEl);
                        azd.Abschlagsrechnung.Parent = azd;
                        break;
                    case "EinzelrechnungList":
                        // Each additional invoice gets this Az as Parent. The AmBl lists of
                        // Einzelrechnung items, which were read without an Az collection, get
                        // their Az set here.
                        azd.AdditionalRechnungen = this.ReadRechnungCollection(childEl);
                        foreach (var rechEl in azd.AdditionalRechnungen)
                        {
                            rechEl.Parent = azd;
                            if (rechEl is Einzelrechnung rechnung)
                            {
                                foreach (var amBl in rechnung.AmBlEzCollection)
                                {
                                    amBl.Az = azd;
                                }
                            }
                        }

                        // Called only after all items are added and linked.
                        azd.AdditionalRechnungen.UpdateIndex();
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            // Warnings are prefixed with the Az title, which is formatted only after all children
            // are read.
            foreach (var warning in warnings)
            {
                this.SendWarning(azd.ToTitleString() + ":" + warning);
            }

            return azd;
        }

        /// <summary>
        /// Three invoice kinds are accepted. Each is read by its own method and added in document
        /// order.
        /// </summary>
        private RechnungCollection ReadRechnungCollection(XElement el)
        {
            var rechnungCol = new RechnungCollection();
            foreach (var rechEl in el.Elements())
            {
                if (rechEl.Name == "Einzelrechnung")
                {
                    var rechnung = this.ReadEinzelrechnung(rechEl);
                    if (rechnung != null)
                    {
                        rechnungCol.Add(rechnung);
                    }
                }
                else if (rechEl.Name == "Regierechnung")
                {
                    var rechnung = this.ReadRegierechnung(rechEl);
                    if (rechnung != null)
                    {
                        rechnungCol.Add(rechnung);
                    }
                }
                else if (rechEl.Name == "Teilschlussrechnung")
                {
                    var rechnung = this.ReadTeilschlussrechnung(rechEl);
                    if (rechnung != null)
                    {
                        rechnungCol.Add(rechnung);
                    }
                }
                else
                {
                    this.AddUnknownNodeError(rechEl);
                }
            }

            return rechnungCol;
        }

        private Einzelrechnung ReadEinzelrechnung(XElement el)
        {
            var result = new Einzelrechnung(0, null, new SettingsRechnungStandard());
            foreach (var childEl in el.Elements())
            {
                // Fields shared by all invoice kinds go through ReadRechnung first; only elements
                // it does not consume reach the switch below.
                if (this.ReadRechnung(result, childEl))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "ErNumber":
                        result.ErNumber = this.ReadInt(childEl);
                        break;
                    case "AmBlEzCol":
                        // With a null Az collection, AzIndex children are skipped, and ReadAzData
                        // later links these entries to their Az.
                        result.AmBlEzCollection = this.ReadAbreMbCol(childEl, null);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Same layout as ReadEinzelrechnung, with RrNumber in place of ErNumber and its AmBl list
        /// also read without an Az collection.
        /// </summary>
        private Regierechnung ReadRegierechnung(XElement el)
        {
            var result = new Regierechnung(0, null, new SettingsRechnungStandard());
            foreach (var childEl in el.Elements())
            {
                if (this.ReadRechnung(result, childEl))
                {
                    continue;
                }

                switch (childEl.Name.ToString())
                {
                    case "RrNumber":
                        result.RrNumber = this.ReadInt(childEl);
                        break;
                    case "AmBlEzCol":
                        result.AmBlEzCollection = this.ReadAbreMbCol(childEl, null);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return result;
        }

        private Abschlagsrechnung ReadAbschlagsrechnung(XElement el)
        {
#pragma warning disable CA1062
            var result = new Abschlagsrechnung(null, new SettingsRechnungStandard(), null);
#pragma warning restore CA1062
            foreach (var childEl in el.Elements())
            {
                if (this.ReadRechnung(result, childEl))
                {
                    continue;
                }

                // ArNumber is the only field beyond the shared ones; everything else is reported.
                if (childEl.Name.ToString() == "ArNumber")
                {
                    result.ArNumber = this.ReadInt(childEl);
                }
                else
                {
                    this.AddUnknownNodeError(childEl);
                }
            }

            return result;
        }

        private Schlussrechnung ReadSchlussrechnung(XElement el)
        {
            var result = new Schlussrechnung(null, new SettingsRechnungStandard(), null);
            foreach (var childEl in el.Elements())
            {
                if (this.ReadRechnung(result, childEl))
                {
                    continue;
                }

                var childName = childEl.Name.ToString();
                switch (childName)
                {
                    // A Schlussrechnung has no fields beyond the shared ones, so every remaining
                    // child is reported.
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return result;
        }

        private Teilschlussrechnung ReadTeilschlussrechnung(XElement el)
        {
            var result = new Teilschlussrechnung(0, null, new SettingsRechnungStandard());
            foreach (var childEl in el.Elements())
            {
                if (this.ReadRechnung(result, childEl))
                {
                    continue;
                }

                var name = childEl.Name.ToString();
                switch (name)
                {
                    // Both totals are accepted and not stored.
                    case "GesamtanspruchNetto":
                    case "GesamtanspruchBrutto":
                        break;
                    case "TsrNumber":
                        result.TsrNumber = this.ReadInt(childEl);
                        break;
                    case "ArNumber":
                        result.ArNumber = this.ReadInt(childEl);
                        break;
                    case "AllesModus":
                        result.AllesModus = this.ReadBool(childEl);
                        break;
                    // Each pair element adds one tuple, so repeated AkzPairs elements build a list
                    // in document order; the same holds for the two pair kinds below.
                    case "AkzPairs":
                        var tupel = ReadTuple(childEl);
                        result.AkzPairs.Add(tupel);
                        break;
                    case "PosIndexPairs":
                        tupel = ReadTuple(childEl);
                        result.PosIndexPairs.Add(tupel);
                        break;
                    case "LzPairs":
                        tupel = ReadTuple(childEl);
                        result.LzPairs.Add(tupel);
                        break;
                    case "ZugeordneteBetraege":
                        // A new dictionary replaces any earlier ZugeordneteBetraege. Inside it,
                        // each Key opens a fresh Rechnungsbetrag, and the Netto, Brutto and Skonto
                        // that follow fill it. Key A, Netto 10, Key B, Brutto 5 gives A with Netto
                        // 10 and B with Brutto 5. Amounts before the first Key are dropped, and a
                        // repeated Key starts that entry over.
                        result.ZugeordneteBetraege = new Dictionary<string, Rechnungsbetrag>();
                        var key = (string)null;
                        foreach (var childChildEl in childEl.Elements())
                        {
                            switch (childChildEl.Name.ToString())
                            {
                                case "Key":
                                    key = childChildEl.Value;
                                    result.ZugeordneteBetraege[key] = new Rechnungsbetrag();
                                    break;
                                case "Netto":
                                    if (key == null)
                                    {
                                        break;
                                    }

                                    result.ZugeordneteBetraege[key].Netto = this.ReadDecimal(childChildEl);
                                    break;
                                case "Brutto":
                                    if (key == null)
                                    {
                                        break;
                                    }

                                    result.ZugeordneteBetraege[key].Brutto = this.ReadDecimal(childChildEl);
                                    break;
                                case "Skonto":
                                    if (key == null)
                                    {
                                        break;
                                    }

                                    result.ZugeordneteBetraege[key].Skonto = this.ReadDecimal(childChildEl);
                                    break;
                                default:
                                    this.AddUnknownNodeError(childChildEl);
                                    break;
                            }
                        }

                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the fields every invoice kind shares. It returns true when it consumed the element
        /// and false for anything the caller must handle itself. Status, settings and amounts are
        /// written directly into result or its Settings.
        /// </summary>
        private bool ReadRechnung(Rechnung result, XElement childEl)
        {
            switch (childEl.Name.ToString())
            {
                case "RechnungsStatus":
                    this.ReadEnum(childEl, out result.RechnungsStatus);
                    return true;
                case "Id":
                    result.Id = this.ReadInt(childEl);
                    return true;
                case "Currency":
                    result.Currency = childEl.Value;
                    return true;
                case "Rechnungsdatum":
                    result.Rechnungsdatum = this.ReadAvaDateTime(childEl);
                    return true;
                case "RechnungsNumber":
                    result.RechnungsNumberInternal = childEl.Value;
                    return true;
                case "RechnungsNumberExternal":
                    result.RechnungsNumberExternal = childEl.Value;
                    return true;
                case "Kommentar":
                    result.Kommentar = XmlLoader.ReadMultilineString(childEl);
                    return true;

                case "RuecklassCalc":
                    // Rücklass and Sicherstellung values go into the invoice's Settings object,
                    // not into the invoice itself.
                    this.ReadEnum(childEl, out result.Settings.Ruecklass);
                    return true;
                case "RuecklassPercentage":
                    result.Settings.RuecklassValue = this.ReadDecimal(childEl);
                    return true;

                case "UseSicherstellung":
                    result.Settings.UseSicherstellung = this.ReadBool(childEl);
                    return true;
                case "SicherstellungSum":
                    result.Settings.SicherstellungValue = this.ReadDecimal(childEl);
                    return true;
                case "SicherstellungText":
                    result.Settings.SicherstellungText = childEl.Value;
                    return true;
                case "SkontoData":
                    // SkontoData replaces the whole object. UseSkonto, Skonto and SkontoText write
                    // into the current SkontoData, so values read before a later SkontoData
                    // element are lost.
                    result.Settings.SkontoData = BieterLoader.ReadSkontoAbre(childEl, this.FilePath, this.Ae);
                    return true;
                case "UseSkonto":
                    result.Settings.SkontoData.SkontoActive = this.ReadBool(childEl);
                    return true;
                case "Skonto":
                    result.Settings.SkontoData.Value = this.ReadDecimal(childEl);
                    return true;
                case "SkontoText":
                    result.Settings.SkontoData.Text = childEl.Value;
                    return true;
                case "AufschlaegeAbschlaegeCol":
                    result.AufschlaegeAbschlaegeCol = this.ReadAufschlaegeAbschlaegeCol(childEl);
                    return true;
                case "UmrechnungCalcMode":
                    this.ReadEnum(childEl, out result.UmrechnungCalcMode);
                    return true;
                case "Zahlungsziel":
                    result.Settings.Zahlungsziel = this.ReadInt(childEl);
                    return true;
                case "Ruecklass":
                    result.Ruecklass = this.ReadDecimal(childEl);
                    return true;
                case "KumulierterRechnungsbetrag":
                    result.KumulierterRechnungsbetrag = this.ReadDecimal(childEl);
                    return true;
                case "KumulierteSteuer":
                    result.KumulierteSteuer = this.ReadDecimal(childEl);
                    return true;
                case "KumuliertesEntgelt":
                    result.KumuliertesEntgelt = this.ReadDecimal(childEl);
                    return true;
                case "Entgelt":
                    result.Entgelt = this.ReadDecimal(childEl);
                    return true;
                case "Steuerbetrag":
                    result.Steuerbetrag = this.ReadDecimal(childEl);
                    return true;
                case "Rechnungsbetrag":
                    result.Rechnungsbetrag = this.ReadDecimal(childEl);
                    // For files of version 15.1 or lower, Zahlungsbetrag is set equal to
                    // Rechnungsbetrag, and a Zahlungsbetrag element later in the same invoice
                    // still overrides it. For example, version 15.1 with Rechnungsbetrag 100 and
                    // no Zahlungsbetrag yields 100 for both.
                    if (this.Version <= 15.1m)
                    {
                        result.Zahlungsbetrag = result.Rechnungsbetrag;
                    }

                    return true;
                case "Angewiesen":
                // A single amount is wrapped in a new AngewiesenerBetrag. The AngewiesenBetr
                // element below holds a breakdown per key instead, and whichever of these elements
                // comes last sets the value.
                case "RechnungsbetragUebertrag":
                    result.AngewiesenBetr = new AngewiesenerBetrag();
                    result.AngewiesenBetr.UpdateValue(this.ReadDecimal(childEl));
                    return true;
                case "AngewiesenBetr":
                    result.AngewiesenBetr = this.ReadAngewiesenCol(childEl);
                    return true;
                case "Zahlungsbetrag":
                    result.Zahlungsbetrag = this.ReadDecimal(childEl);
                    return true;
                case "Skontobetrag":
                    result.Skontobetrag = this.ReadDecimal(childEl);
                    return true;
                case "HeaderTextblock":
                    result.HeaderTextblock = this.ReadHeaderTextblock(childEl);
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Each Angewiesen child holds one Key and one Value. A pair without a Key is skipped, a
        /// missing Value gives 0, and pairs go into BetragPerAkz in document order.
        /// </summary>
        private AngewiesenerBetrag ReadAngewiesenCol(XElement angEl)
        {
            var result = new AngewiesenerBetrag();
            foreach (var childEl in angEl.Elements())
            {
                if (childEl.Name != "Angewiesen")
                {
                    this.AddUnknownNodeError(childEl);
                    continue;
                }

                {
                    string? key = null;
                    var value = 0m;
                    foreach (var childChildEl in childEl.Elements())
                    {
                        switch (childChildEl.Name.ToString())
                        {
                            case "Key":
                                key = childChildEl.Value;
                                break;
                            case "Value":
                                value = this.ReadDecimal(childChildEl);
                                break;
                            default:
                                this.AddUnknownNodeError(childChildEl);
                                break;
                        }
                    }

                    if (key == null)
                    {
                        continue;
                    }

                    result.BetragPerAkz.Add(key, value);
                }
            }

            return result;
        }

        private HeaderTextblockInfo ReadHeaderTextblock(XElement el)
        {
            var result = new HeaderTextblockInfo();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "PrintOnSumSheet":
                        result.PrintOnSumSheet = this.ReadBool(childEl);
                        break;
                    case "PrintOnNormalPage":
                        result.PrintOnNormalPage = this.ReadBool(childEl);
                        break;
                    case "PrintTextblockLeft":
                        result.PrintTextblockLeft = this.ReadBool(childEl);
                        break;
                    case "PrintTextblockRight":
                        result.PrintTextblockRight = this.ReadBool(childEl);
                        break;
                    case "HeaderTextblockLeft":
                        // Both text blocks are read as lists of Line elements.
                        result.HeaderTextblockLeft = this.ReadStringList(childEl, "Line");
                        break;
                    case "HeaderTextblockRight":
                        result.HeaderTextblockRight = this.ReadStringList(childEl, "Line");
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return result;
        }

        private AufschlaegeAbschlaegeCollection ReadAufschlaegeAbschlaegeCol(XElement el)
        {
            var col = new AufschlaegeAbschlaegeCollection();
            foreach (var childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "AufschlaegeAbschlaege")
                {
                    col.Add(this.ReadAufschlaegeAbschlaege(childEl));
                }
                else
                {
                    this.AddUnknownNodeError(childEl);
                }
            }

            return col;
        }

        /// <summary>
        /// Same rule as ReadAzCol: an Lz with an empty Index, or one already present, is dropped
        /// with an error, so the first Lz with a given index wins.
        /// </summary>
        private LeistungsZeitraumCollection ReadLzCol(XElement el)
        {
            var col = new LeistungsZeitraumCollection();
            foreach (var azEl in el.Elements())
            {
                if (azEl.Name.ToString() == "Lz")
                {
                    var azd = this.ReadLzData(azEl);
                    if (!string.IsNullOrEmpty(azd.Index) && !col.Contains(azd.Index))
                    {
                        col.Add(azd);
                    }
                    else
                    {
                        this.SendError("LZ ist ungültig! {0}", azEl.Value);
                    }
                }
                else
                {
                    this.AddUnknownNodeError(azEl);
                }
            }

            return col;
        }

        /// <summary>
        /// Only Year and Month are read. Any other child is ignored without a report, unlike most
        /// readers in this class.
        /// </summary>
        private LeistungsZeitraum ReadLzData(XElement el)
        {
            var azd = new LeistungsZeitraum();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Year":
                        azd.Year = this.ReadInt(childEl);
                        break;
                    case "Month":
                        azd.Month = this.ReadInt(childEl);
                        break;
                }
            }

            return azd;
        }

        /// <summary>
        /// Older and newer element names are both accepted. Comment and Title, Value and Amount,
        /// and IsPercentage and IsRelative each set the same member, and the later element wins.
        /// </summary>
        private AufschlaegeAbschlaege ReadAufschlaegeAbschlaege(XElement el)
        {
            var res = new AufschlaegeAbschlaege();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Id":
                        res.Id = this.ReadInt(childEl);
                        break;
                    case "Comment":
                    case "Title":
                        res.Title = childEl.Value;
                        break;
                    case "Value":
                    case "Amount":
                        res.Value = this.ReadDecimal(childEl);
                        break;
                    case "IsPercentage":
                    case "IsRelative":
                        res.IsRelative = this.ReadBool(childEl);
                        break;
                    case "Type":
                        this.ReadEnum(childEl, out res.Type);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return res;
        }

        /// <summary>
        /// Builds one calculation sheet from its line elements in document order, with parent as
        /// the sheet's owner. Line problems are appended to warnings for the caller to prefix and
        /// send, while empty lines are reported only as debug warnings.
        /// </summary>
        private AusmassBerechnung ReadMengenberechnung(XElement el, MbType type, object parent, List<string> warnings)
        {
            var result = new AusmassBerechnung(type, parent);
            MblAbrePosition lastPosition = null;
            // An Az's global calculation uses the plain MbLoader readers for comment and helper
            // lines. AmBl calculations use the Abre variants, which also read AbrechnungsId,
            // updated content and CreatedByCorrection.
            var isParentAz = parent is AuswertungsZeitraum;
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "Position":
                        // Cleared before the new position is read, so an empty position also
                        // breaks the link to any subtotal that follows it.
                        lastPosition = null;
                        var pos = ReadAmBlPosition(childEl);
                        if (!pos.IsEmpty())
                        {
                            result.Add(pos);
                            // A position whose reference cannot be resolved is still kept. It
                            // causes a warning with its line number padded to four digits, for
                            // example 7 becomes 0007.
                            if (pos.GetPosRef(false) == null)
                            {
                                warnings.Add(string.Format(LanbeVio.Properties.Resources.AbreLoader_ReadMengenberechnungPositionOfLineUnknown, $"{pos.LineNumber:0000}"));
                            }

                            lastPosition = pos;
                        }

                        break;
                    case "Kommentar":
                        MblKommentar kom = isParentAz ? MbLoader.ReadKommentar(childEl, this.FilePath, this.Ae) : this.ReadAmBlKommentar(childEl);
                        if (!kom.IsEmpty())
                        {
                            result.Add(kom);
                        }
                        else
                        {
                            // Empty lines are left out and reported only as debug warnings.
                            this.Ae.OnError(kom.Prefix, ErrorType.DebugWarning, "Zeile ignoriert da leer!");
                        }

                        break;
                    case "Formel":
                        MblAbreFormel formel = this.ReadAmBlFormel(childEl);
                        if (!formel.IsEmpty())
                        {
                            result.Add(formel);
                        }
                        else
                        {
                            this.Ae.OnError(formel.Prefix, ErrorType.DebugWarning, "Zeile ignoriert da leer!");
                        }

                        break;
                    case "Hilfsberechnung":
                        MblHilfsberechnung hib = isParentAz ? MbLoader.ReadHilfsberechnung(childEl, this.FilePath, this.Ae) : this.ReadAmBlHilfsberechnung(childEl);
                        if (!hib.IsEmpty())
                        {
                            result.Add(hib);
                        }
                        else
                        {
                            this.Ae.OnError(hib.Prefix, ErrorType.DebugWarning, "Zeile ignoriert da leer!");
                        }

                        break;
                    case "Zwischensumme":
                        MblAbreZwischensumme zw = this.ReadAmBlZwischensumme(childEl);
                        if (!zw.IsEmpty())
                        {
                            // A subtotal is kept only while lastPosition is set, that is after a
                            // kept position. Comment, formula and helper lines in between do not
                            // reset it. Position, Kommentar, Zwischensumme keeps the subtotal,
                            // while an empty Position followed by a Zwischensumme drops it with a
                            // debug warning. An empty subtotal is dropped without any message.
                            if (lastPosition == null)
                            {
                                this.Ae.OnError(zw.Prefix, ErrorType.DebugWarning, "Zeile ignoriert da zu keiner Position zugehörig!");
                            }
                            else
                            {
                                result.Add(zw);
                            }
                        }

                        break;
                    // Both names are accepted and not stored.
                    case "StartZeile":
                    case "LineJump":
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return result;
        }

        private MblAbrePosition ReadAmBlPosition(XElement el)
        {
            var pos = new MblAbrePosition();
            foreach (var childEl in el.Elements())
            {
                // Shared position content is read by MbLoader first against the project's
                // Positions. Only children it does not consume reach the Abre-specific cases.
                if (MbLoader.ReadPositionContent(childEl, this._abreData.Positions, pos, this.FilePath, this.Ae))
                {
                    continue;
                }

                var childName = childEl.Name.ToString();
                switch (childName)
                {
                    case "AbrechnungsId":
                        // new Guid throws FormatException for a malformed value. That exception
                        // reaches ReadAbreData's catch and ends the whole read, which applies to
                        // every AbrechnungsId case in this class.
                        pos.AbrechnungsId = new Guid(childEl.Value);
                        break;
                    case "UpdatedPosition":
                        // The updated position is read only with the shared reader, and every
                        // child it does not consume is reported.
                        pos.UpdatedPosition = new MblPosition();
                        foreach (var upel in childEl.Elements())
                        {
                            if (MbLoader.ReadPositionContent(upel, this._abreData.Positions, pos.UpdatedPosition, this.FilePath, this.Ae) == false)
                            {
                                this.AddUnknownNodeError(upel);
                            }
                        }

                        break;
                    case "CreatedByCorrection":
                        pos.CreatedByCorrection = this.ReadBool(childEl);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return pos;
        }

        /// <summary>
        /// Same pattern as ReadAmBlPosition for comment lines, with UpdatedKommentar read child by
        /// child through the shared comment reader.
        /// </summary>
        private MblAbreKommentar ReadAmBlKommentar(XElement el)
        {
            var com = new MblAbreKommentar();
            foreach (var childEl in el.Elements())
            {
                if (MbLoader.ReadKommentarContent(childEl, com, this.FilePath, this.Ae))
                {
                    continue;
                }

                var childName = childEl.Name.ToString();
                switch (childName)
                {
                    case "AbrechnungsId":
                        com.AbrechnungsId = new Guid(childEl.Value);
                        break;
                    case "UpdatedKommentar":
                        com.UpdatedKommentar = new MblKommentar();
                        foreach (var upel in childEl.Elements())
                        {
                            if (MbLoader.ReadKommentarContent(upel, com.UpdatedKommentar, this.FilePath, this.Ae) == false)
                            {
                                this.AddUnknownNodeError(upel);
                            }
                        }

                        break;
                    case "CreatedByCorrection":
                        com.CreatedByCorrection = this.ReadBool(childEl);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return com;
        }

        /// <summary>
        /// Same pattern for formula lines; both the line and its updated version are built with the
        /// same constructor argument.
        /// </summary>
        private MblAbreFormel ReadAmBlFormel(XElement el)
        {
            var formel = new MblAbreFormel(true);
            foreach (var childEl in el.Elements())
            {
                if (MbLoader.ReadFormelContent(childEl, formel, this.FilePath, this.Ae))
                {
                    continue;
                }

                var childName = childEl.Name.ToString();
                switch (childName)
                {
                    case "AbrechnungsId":
                        formel.AbrechnungsId = new Guid(childEl.Value);
                        break;
                    case "UpdatedFormel":
                        formel.UpdatedFormel = new MblFormel(true);
                        foreach (var upel in childEl.Elements())
                        {
                            if (MbLoader.ReadFormelContent(upel, formel.UpdatedFormel, this.FilePath, this.Ae) == false)
                            {
                                this.AddUnknownNodeError(upel);
                            }
                        }

                        break;
                    case "CreatedByCorrection":
                        formel.CreatedByCorrection = this.ReadBool(childEl);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return formel;
        }

        private MblAbreHilfsberechnung ReadAmBlHilfsberechnung(XElement el)
        {
            var hib = new MblAbreHilfsberechnung();
            foreach (var childEl in el.Elements())
            {
                if (MbLoader.ReadHilfsberechnungContent(childEl, hib, this.FilePath, this.Ae))
                {
                    continue;
                }

                var childName = childEl.Name.ToString();
                switch (childName)
                {
                    case "AbrechnungsId":
                        hib.AbrechnungsId = new Guid(childEl.Value);
                        break;
                    case "UpdatedHilfsberechnung":
                        // Unlike the other update cases, the updated helper calculation is read as
                        // a whole by MbLoader, not child by child here.
                        hib.UpdatedHilfsberechnung = MbLoader.ReadHilfsberechnung(childEl, this.FilePath, this.Ae);
                        break;
                    case "CreatedByCorrection":
                        hib.CreatedByCorrection = this.ReadBool(childEl);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return hib;
        }

        /// <summary>
        /// Same pattern for subtotal lines, with UpdatedZwischensumme read as a whole by MbLoader.
        /// </summary>
        private MblAbreZwischensumme ReadAmBlZwischensumme(XElement el)
        {
            var zw = new MblAbreZwischensumme();
            foreach (var childEl in el.Elements())
            {
                if (MbLoader.ReadZwischensummeContent(childEl, zw, this.FilePath, this.Ae))
                {
                    continue;
                }

                var childName = childEl.Name.ToString();
                switch (childName)
                {
                    case "AbrechnungsId":
                        zw.AbrechnungsId = new Guid(childEl.Value);
                        break;
                    case "UpdatedZwischensumme":
                        zw.UpdatedZwischensumme = MbLoader.ReadZwischensumme(childEl, this.FilePath, this.Ae);
                        break;
                    case "CreatedByCorrection":
                        zw.CreatedByCorrection = this.ReadBool(childEl);
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return zw;
        }

        /// <summary>
        /// Each MengenEntryCol becomes one AzMengenEntryCol. Its entries are added only later, in
        /// CompleteAbreData.
        /// </summary>
        private AbrechnungsMengen ReadAbrechnungsMengen(XElement el)
        {
            var mengen = new AbrechnungsMengen();
            foreach (var childEl in el.Elements())
            {
                if (childEl.Name.ToString() == "MengenEntryCol")
                {
                    mengen.Add(this.ReadMengenEntryCol(childEl));
                }
                else
                {
                    this.AddUnknownNodeError(childEl);
                }
            }

            return mengen;
        }

        private AzMengenEntryCol ReadMengenEntryCol(XElement el)
        {
            var res = new AzMengenEntryCol();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "AzIndex":
                        // Looks the Az up in AzCol as already read, so AzCol must come before
                        // AbrechnungsMengen in the file.
                        res.Az = this._abreData.AzCol[childEl.Value];
                        break;
                    case "AmBlNumber":
                        res.AmBlNumber = childEl.Value;
                        break;
                    case "AmBlName":
                        res.AmBlName = childEl.Value;
                        break;
                    case "MengenEntry":
                        // Entries are queued with their target collection instead of being added
                        // now, because the Lz and Akz collections may be read after this element.
                        // Null entries from unknown positions are dropped here.
                        AzMengenEntry entry = this.ReadMengenEntry(childEl);
                        if (entry == null)
                        {
                            break;
                        }

                        this._pendingMengenEntries.Add((res, entry));
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return res;
        }

        /// <summary>
        /// Lz and Akz are stored as their raw index strings and resolved in CompleteAbreData;
        /// SourceAzIndex stays a plain string.
        /// </summary>
        private AzMengenEntry ReadMengenEntry(XElement el)
        {
            var res = new AzMengenEntry();
            foreach (var childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    case "PosIndex":
                        // An unknown position index ends this entry at once with a warning, so its
                        // other children are not read and nothing is queued. A known index whose
                        // position is not an AbrePosition leaves PosRef null through the as cast.
                        if (this._abreData.Positions.Contains(childEl.Value))
                        {
                            res.PosRef = this._abreData.Positions[childEl.Value] as AbrePosition;
                        }
                        else
                        {
                            this.SendWarning("Ungültige IST-Menge für Positionsindex {0}", childEl.Value);
                            return null;
                        }

                        break;
                    case "SourceAzIndex":
                        res.AzIndex = childEl.Value;
                        break;
                    case "IstMenge":
                        res.IstMenge = this.ReadDecimal(childEl);
                        break;
                    case "Lz":
                        res.LzImport = childEl.Value;
                        break;
                    case "Akz":
                        res.AkzImport = childEl.Value;
                        break;
                    default:
                        this.AddUnknownNodeError(childEl);
                        break;
                }
            }

            return res;
        }
    }
}
