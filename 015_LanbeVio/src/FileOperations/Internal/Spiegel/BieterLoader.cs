/*
 * Reads one bidder's data from XML into the in-memory project model. A standalone bidder mirror
 * file goes through ReadBieterSpiegel, which loads and version-checks the file itself. An element
 * the caller has already loaded goes through ReadBieterProject. Each child element name is
 * dispatched to a section reader that writes into the shared fields _b and _bs, resolving position
 * codes and award criteria against the project data in _p. Unexpected element names are reported
 * to the AvaError collector and reading goes on. The static helpers take the file path and error
 * collector as arguments, so they work without a loader instance.
 */
using System.Xml.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using LanbeVio.Logics;
using LanbeVio.Config;

namespace LanbeVio.FileOperations.Internal.Spiegel;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.FileOperations.Internal.Parameter;
using LanbeVio.FileOperations.Internal.Contact;

public class BieterLoader : XmlLoader
{
    /// <summary>
    /// Used for a bidder mirror. _b and _bs are set to the same BieterSpiegel object, so general
    /// bidder fields and mirror-only fields land on one object. Only this constructor sets _pvm.
    /// </summary>
    public BieterLoader(ref BieterSpiegel bs, LvProjectData p, ProjectConfig prjConfig, ParameterVariableManager pvm, string filePath, AvaError ae) : base(filePath, ae)
    {
        _b = bs;
        _bs = bs;
        _p = p;
        _prjConfig = prjConfig;
        // The position collection is captured once here. _posCol and _p.Positions are therefore
        // the same collection, and the readers below use the two interchangeably.
        _posCol = _p.Positions;
        _pvm = pvm;
        Ae = ae;
    }

    /// <summary>
    /// Used for a plain bidder. _bs and _pvm stay null, so ReadKenndaten skips every mirror-only
    /// field for this object. ReadBieterProject touches no section that needs _bs, which makes it
    /// the natural partner of this constructor.
    /// </summary>
    public BieterLoader(BieterClass b, LvProjectData p, ProjectConfig prjConfig, string filePath, AvaError ae) : base(filePath, ae)
    {
        _b = b;
        _p = p;
        _prjConfig = prjConfig;
        _posCol = _p.Positions;
        Ae = ae;
    }

    /// <summary>
    /// Loads FilePath into the base Doc property, then dispatches each top-level child by name.
    /// Sections that assign a property (price table, discounts, calc prices, position discounts)
    /// replace it, so if a section appears twice the later one wins. Check sums are appended to the
    /// existing collection instead of replacing it.
    /// </summary>
    public void ReadBieterSpiegel()
    {
        Doc = XDocument.Load(FilePath);

        // A document without a root element ends the read quietly, before the version check and
        // with nothing changed.
        if (Doc.Root == null)
            return;
            
        // The version check runs before any section is read, so nothing has been written to the
        // bidder when it is reached.
        VersionOkOrException();
        foreach (var el in Doc.Root.Elements())
        {
            // ReSharper disable once StringLiteralTypo
            switch (el.Name.ToString())
            {
                case "Characteristics":
                    ReadKenndaten(el);
                    break;
                case "PreisTable":
                    _b.ProjectPreise = PreisLoader.ReadPositionspreise(el, _posCol, _prjConfig.Preisanteile, FilePath, Ae);
                    break;
                case "Discounts":
                    _b.Discounts = ReadDiscountDictionary(el, _p.Positions, FilePath, Ae);
                    break;
                case "Positionsluecken":
                    LueckenLoader.ReadPositionsLueckeBieter(el, _bs, _p, FilePath, Ae);
                    break;
                // Both element names are handled by the same variable loader.
                case "Kennwerte":
                case "Variablen":
                    ParameterVariableLoader.ReadVariablenBieter(el, _bs, _p, FilePath, Ae);
                    break;
                case "CalcPreise":
                    _b.CalculationPreise = PreisLoader.ReadCalcPreise(el, _p.Positions, FilePath, Ae);
                    break;
                case "PosDiscounts":
                    _b.PosDiscounts = ReadPosDiscounts(el, _p.Positions, FilePath, Ae);
                    break;
                case "ScoreSheet":
                    ReadPunktebewertung(el);
                    break;
                case "CheckSums":
                    ReadKontrollsummen(el);
                    break;
                case "Snapshots":
                    ReadSnapshots(el);
                    break;
                case "ErrorProtocol":
                    ReadErrorProtocol(el, _bs);
                    break;
                default:
                    // An unknown section is recorded in the error collector. It does not stop the
                    // loop, so the sections after it are still read.
                    AddUnknownNodeError(el);
                    break;
            }
        }
    }
    
    /// <summary>
    /// Reads a bidder element that the caller has already located in a larger document. It loads no
    /// file and does no version check. It handles only the sections that write to _b. Mirror-only
    /// sections such as gaps, variables, score sheet and error protocol fall into the default
    /// branch and are reported as unknown nodes.
    /// </summary>
    public void ReadBieterProject(XElement rootEl)
    {
        foreach (var el in rootEl.Elements())
        {
            switch (el.Name.ToString())
            {
                case "Characteristics":
                    ReadKenndaten(el);
                    break;
                case "PreisTable":
                    _b.ProjectPreise = PreisLoader.ReadPositionspreise(el, _posCol, _prjConfig.Preisanteile, FilePath, Ae);
                    break;
                case "Discounts":
                    _b.Discounts = ReadDiscountDictionary(el, _posCol, FilePath, Ae);
                    break;
                case "CalcPreise":
                    _b.CalculationPreise = PreisLoader.ReadCalcPreise(el, _p.Positions, FilePath, Ae);
                    break;
                case "PosDiscounts":
                    _b.PosDiscounts = ReadPosDiscounts(el, _p.Positions, FilePath, Ae);
                    break;
                case "CheckSums":
                    ReadKontrollsummen(el);
                    break;
                case "Snapshots":
                    ReadSnapshots(el);
                    break;
                default:
                    AddUnknownNodeError(el);
                    break;
            }
        }
    }

    /// <summary>
    /// Format version this loader reports to the XmlLoader base class. The double 1.1 is converted
    /// to the decimal 1.1.
    /// </summary>
    protected override decimal GetVersion()
    {
        return new decimal(1.1);
    }

    /// <summary>
    /// Fills the bidder characteristics from the children of a Characteristics element. Entries
    /// that belong only to a BieterSpiegel use continue to move to the next child when _bs is null,
    /// so they are neither stored nor reported. Currency, discount terms, name, source flag and
    /// contacts always go to _b.
    /// </summary>
    private void ReadKenndaten(XElement el)
    {
        foreach (var xEl in el.Elements())
        {
            switch (xEl.Name.ToString())
            {
                case "BieterNumber":
                    if (_bs == null)
                        continue;
                    _bs.BieterNumber = ReadInt(xEl);
                    break;
                case "IsActive":
                    if (_bs == null)
                        continue;
                    _bs.IsActive = ReadBool(xEl);
                    break;
                case "SourceFileName":
                    if (_bs == null)
                        continue;
                    _bs.SourceFileName = xEl.Value;
                    break;
                case "SourcePriceTableName":
                    if (_bs == null)
                        continue;
                    _bs.SourcePriceTableName = xEl.Value;
                    break;
                case "Color":
                    if (_bs == null)
                        continue;
                    _bs.Color = ReadColor(xEl);
                    break;
                case "Notiz":
                    if (_bs == null)
                        continue;
                    _bs.Notiz= (LargeString)xEl.Value;
                    break;
                case "Currency":
                    // Skonto and SkontoDays change the current SkontoData object in place, while
                    // SkontoData replaces it with a new object. Order therefore matters. If
                    // SkontoData comes after Skonto, the earlier value is lost. If it comes
                    // before, the single tags then override its fields.
                    _b.Currency = xEl.Value;
                    break;
                case "Skonto":
                    _b.SkontoData.Value = ReadDecimal(xEl);
                    break;
                case "SkontoDays":
                    _b.SkontoData.Zahlungsziel = ReadInt(xEl);
                    break;
                case "SkontoData":
                    _b.SkontoData = ReadSkonto(xEl, FilePath, Ae);
                    break;
                case "FromKostenschaetzung":
                    _b.FromKostenschaetzung = ReadBool(xEl);
                    break;
                case "DisplayName":
                    _b.DisplayName = xEl.Value;
                    break;
                case "BieterFirma":
                    // ContactLoader fills the existing Company and Person objects of _b in place,
                    // instead of assigning new ones.
                    ContactLoader.ReadFirma(xEl, _b.Company, FilePath, Ae);
                    break;
                case "BieterPerson":
                    ContactLoader.ReadPerson(xEl, _b.Person, FilePath, Ae);
                    break;
                // A Conversion element is accepted and skipped, so it is not reported as unknown.
                case "Conversion":
                    break;
                default:
                    AddUnknownNodeError(xEl);
                    break;
            }
        }
    }

    /// <summary>
    /// Builds a fresh Skonto from Value and Zahlungsziel children. Any child that is missing leaves
    /// that field at the Skonto's default. Other children are reported through ae.
    /// </summary>
    public static Skonto ReadSkonto(XElement el, string filePath, AvaError ae)
    {
        var s = new Skonto();
        foreach (var xEl1 in el.Elements())
        {
            switch (xEl1.Name.ToString())
            {
                case "Value":
                    s.Value = ReadDecimal(xEl1, filePath, ae);
                    break;
                case "Zahlungsziel":
                    s.Zahlungsziel = ReadInt(xEl1, filePath, ae);
                    break;
                default:
                    ae.AddUnknownNodeError(xEl1, filePath);
                    break;
            }
        }
        return s;
    }
    
    /// <summary>
    /// Same pattern as ReadSkonto, extended with the active flag, a text and an enum reference.
    /// SkontoRef is written directly through the out parameter of ReadEnum.
    /// </summary>
    public static SkontoAbre ReadSkontoAbre(XElement el, string filePath, AvaError ae)
    {
        var s = new SkontoAbre();
        foreach (var xEl1 in el.Elements())
        {
            switch (xEl1.Name.ToString())
            {
                case "Value":
                    s.Value = ReadDecimal(xEl1, filePath, ae);
                    break;
                case "Zahlungsziel":
                    s.Zahlungsziel = ReadInt(xEl1, filePath, ae);
                    break;
                case "SkontoActive":
                    s.SkontoActive = ReadBool(xEl1, filePath, ae);
                    break;
                case "Text":
                    s.Text = xEl1.Value;
                    break;
                case "SkontoRef":
                    ReadEnum(xEl1, out s.SkontoRef, filePath, ae);
                    break;
                default:
                    ae.AddUnknownNodeError(xEl1, filePath);
                    break;
            }
        }
        return s;
    }

    /// <summary>
    /// Builds a NachlassCollection from Discount elements. Each Discount becomes one Nachlass: its
    /// Position child sets the parent position, and each value child becomes one NachlassEntry.
    /// Entries that read as empty are dropped. Each kept entry gets the next free number of that
    /// Nachlass's entry list before it is added, so ids stay distinct within one Nachlass.
    /// </summary>
    public static NachlassCollection ReadDiscountDictionary(XElement el, PositionCollection positions, string filePath, AvaError ae)
    {
        var returnValue = new NachlassCollection();
        foreach (var xEl in el.Elements())
        {
            if (xEl.Name == "Discount")
            {
                var nl = new Nachlass();
                foreach (var xEl2 in xEl.Elements())
                {
                    switch (xEl2.Name.ToString())
                    {
                        case "Position":
                            // An empty Position leaves the Nachlass without a parent and moves on
                            // to the next child.
                            if (xEl2.Value == "")
                                continue;
                            if (positions.Contains(xEl2.Value))
                            {
                                var pos = positions[xEl2.Value];
                                nl.Parent = pos;
                            }
                            else
                            {
                                // An unresolvable position code is reported as an error, and the
                                // Nachlass keeps no parent from this element.
                                SendError(ae, filePath, "Nachlass konnte None Position zugeordnet werden {0}", xEl2.Value);
                                continue;
                            }
                            break;
                        case "Entry":
                            // Per-part discount entry, created as a non-absolute entry with value
                            // zero. The P1 to P6 children and the IsAbsolut and Value children
                            // then overwrite its parts.
                            var ne = new NachlassEntry(false, decimal.Zero);
                            foreach (var xEl4 in xEl2.Elements())
                            {
                                switch (xEl4.Name.ToString())
                                {
                                    case "P1":
                                    case "P2":
                                    case "P3":
                                    case "P4":
                                    case "P5":
                                    case "P6":
                                        // The number in the tag name, less one, is the slot index.
                                        // For example, P4 writes PpValue[3], so P1 to P6 fill
                                        // indexes 0 to 5.
                                        var zahl = ConvertUtils.GetNumberFromMixedString(xEl4.Name.ToString());
                                        ne.PpValue[zahl - 1] = ReadDecimal(xEl4, filePath, ae);
                                        break;
                                    case "IsAbsolut":
                                        ne.IsAbsolut = ReadBool(xEl4, filePath, ae);
                                        break;
                                    case "Value":
                                        ne.Value = ReadDecimal(xEl4, filePath, ae);
                                        break;
                                    default:
                                        ae.AddUnknownNodeError(xEl4, filePath);
                                        break;
                                }
                            }
                            if(ne.IsEmpty())
                                continue;
                                
                            ne.Id = nl.Entries.GetNextFreeNumber();
                            nl.Entries.Add(ne);
                            break;
                        case "ValueRelative":
                            // Relative discount given per price part. The parts are gathered into
                            // a Preisanteile first, and the entry is built from it afterwards.
                            var pp = new Preisanteile();
                            foreach (var el4 in xEl2.Elements())
                            {
                                // The number is taken for every child, but it is used only in the
                                // P1 to P6 branch.
                                var zahl = ConvertUtils.GetNumberFromMixedString(el4.Name.ToString());
                                switch (el4.Name.ToString())
                                {
                                    case "P1":
                                    case "P2":
                                    case "P3":
                                    case "P4":
                                    case "P5":
                                    case "P6":
                                        pp[zahl - 1] = ReadDecimal(el4, filePath, ae);
                                        break;
                                    default:
                                        ae.AddUnknownNodeError(el4, filePath);
                                        break;
                                }
                            }

                            var ner = new NachlassEntry(false, pp);
                            if (ner.IsEmpty()) 
                                continue;
                            
                            ner.Id = nl.Entries.GetNextFreeNumber();
                            nl.Entries.Add(ner);
                            break;
                        case "ValueRelativeTotal":
                            // Single relative total, built non-absolute.
                            var nt = new NachlassEntry(false, ReadDecimal(xEl2, filePath, ae));
                            if(nt.IsEmpty())
                                continue;
                                
                            nt.Id = nl.Entries.GetNextFreeNumber();
                            nl.Entries.Add(nt);
                            break;
                        case "ValueAbsoluteTotal":
                            // Single absolute total. The true flag is the only difference from
                            // ValueRelativeTotal.
                            var na = new NachlassEntry(true, ReadDecimal(xEl2, filePath, ae));
                            if(na.IsEmpty())
                                continue;
                                
                            na.Id = nl.Entries.GetNextFreeNumber();
                            nl.Entries.Add(na);
                            break;
                        default:
                            ae.AddUnknownNodeError(xEl2, filePath);
                            break;
                    }
                }
                // A Nachlass is kept only if it is not empty and its Index is not already in the
                // collection. A second non-empty Nachlass with the same Index is reported as a
                // duplicate and dropped. Empty ones are dropped without a message.
                if (!returnValue.Contains(nl.Index) && !nl.IsEmpty())
                    returnValue.Add(nl);
                else
                {
                    if(!nl.IsEmpty())
                        SendError(ae, filePath, "Mehrfach vorhandener Nachlasseintrag {0}", nl.Index);
                }
            }
            else
            {
                ae.AddUnknownNodeError(xEl, filePath);
            }
        }
        return returnValue;
    }

    /// <summary>
    /// Builds position discounts from PosDiscount elements. The position code comes from the
    /// element's first attribute, whatever that attribute is named. A code not found in positions
    /// gives a warning rather than an error, and the whole element is skipped. A discount whose
    /// Value leaves it empty is not added.
    /// </summary>
    private static PosDiscountCollection ReadPosDiscounts(XElement el, PositionCollection positions, string filePath, AvaError ae)
    {
        var returnValue = new PosDiscountCollection();
        foreach (var xEl in el.Elements())
        {
            if (xEl.Name.ToString() == "PosDiscount")
            {
                var posCode = xEl.FirstAttribute.Value;

                if (!positions.Contains(posCode))
                {
                    SendWarning(ae, filePath, "Positionsnachlass '{0}' konnte nicht zugeordnet werden", posCode);
                    continue;
                }
                var pd = new PosDiscount(positions[posCode]);
                foreach (var xEl2 in xEl.Elements())
                {
                    switch (xEl2.Name.ToString())
                    {
                        case "Value":
                            pd.Value = ReadDecimal(xEl2, filePath, ae);
                            break;
                        default:
                            ae.AddUnknownNodeError(xEl2, filePath);
                            break;
                    }
                }
                if (pd.IsEmpty())
                    continue;
                returnValue.Add(pd);
            }
            else
            {
                ae.AddUnknownNodeError(xEl, filePath);
            }
        }
        return returnValue;
    }

    
    
    /// <summary>
    /// Dispatches the score sheet. Zulassungskriterien and Eignungskriterien go to the same reader,
    /// and each call replaces _bs.Eignungskriterien. If both tags are present, only the entries of
    /// the last one remain.
    /// </summary>
    private void ReadPunktebewertung(XElement el)
    {
        foreach (var xEl1 in el.Elements())
        {
            switch (xEl1.Name.ToString())
            {
                case "Zulassungskriterien":
                case "Eignungskriterien":
                    ReadEignungskriterien(xEl1);
                    break;
                case "Zuschlagskriterien":
                    ReadZuschlagskriterien(xEl1);
                    break;
                default:
                    AddUnknownNodeError(xEl1);
                    break;
            }
        }
    }

    /// <summary>
    /// Appends check prices to the existing Kontrollsummen without clearing it first. A null result
    /// from PreisLoader, or a price the collection already contains, is skipped silently.
    /// </summary>
    private void ReadKontrollsummen(XElement el)
    {
        foreach (var xEl in el.Elements())
        {
            if (xEl.Name == "CheckPreis")
            {
                var kp = PreisLoader.ReadKontrollPreis(xEl, _p, FilePath, Ae);
                if (kp == null || _b.Kontrollsummen.Contains(kp))
                    continue;

                _b.Kontrollsummen.Add(kp);
            }
            else
            {
                AddUnknownNodeError(xEl);
            }
        }
    }

    /// <summary>
    /// Replaces PreisSnapshots with a new collection before reading, so earlier snapshots on the
    /// bidder are discarded. A snapshot that is null, empty or already present is left out and only
    /// logged as a debug warning.
    /// </summary>
    private void ReadSnapshots(XElement el)
    {
        _b.PreisSnapshots = new PreisSnapshotCollection();
        foreach (var xEl in el.Elements())
        {
            if (xEl.Name == "Snapshot")
            {
                var snap = ReadSnapshot(xEl);
                if (snap != null && !snap.IsEmpty() && !_b.PreisSnapshots.Contains(snap))
                    _b.PreisSnapshots.Add(snap);
                else
                    SendDebugWarning("Ungültiger Snapshot {0}", snap?.Index);
            }
            else
            {
                AddUnknownNodeError(xEl);
            }
        }
    }
    
    /// <summary>
    /// Reads one snapshot's header fields and its Data block. Each Preis inside Data is parsed the
    /// same way as a price table row, against the project positions and the configured price parts.
    /// A price that cannot be read is logged at debug level and left out, and the rest of the
    /// snapshot is kept.
    /// </summary>
    private PreisSnapshot ReadSnapshot(XElement el)
    {
        var snapshot = new PreisSnapshot();
        foreach (var xGenEl in el.Elements())
        {
            switch (xGenEl.Name.ToString())
            {
                case "Date":
                    snapshot.Date = ReadAvaDateTime(xGenEl);
                    break;
                case "Pa1Change":
                    snapshot.Pa1Change = ReadDecimal(xGenEl);
                    break;
                case "Pa2Change":
                    snapshot.Pa2Change = ReadDecimal(xGenEl);
                    break;
                case "PosCount":
                    snapshot.PosCount = ReadInt(xGenEl);
                    break;
                case "OriginalDate":
                    snapshot.OriginalDate = ReadAvaDateTime(xGenEl);
                    break;
                case "Data":
                    foreach (var xEl in xGenEl.Elements())
                    {
                        if (xEl.Name == "Preis")
                        {
                            var pp = PreisLoader.ReadPositionspreis(xEl, _p.Positions, _prjConfig.Preisanteile, FilePath, Ae);
                            if(pp != null)
                                snapshot.DataBieter.Add(pp);
                            else
                                SendDebugWarning("Preis-Snapshot - Preis ungültig {0}", xEl.Value);
                        }
                        else
                        {
                            AddUnknownNodeError(xEl);
                        }
                    }
                    break;
                default:
                    AddUnknownNodeError(xGenEl);
                    break;
            }
        }
        return snapshot;
    }
    
    
    
    /// <summary>
    /// Writes into the bs argument rather than the _bs field. A price check error that PreisLoader
    /// cannot resolve (null) is skipped. Every DtrImportError element is added, even one with no
    /// known children.
    /// </summary>
    private void ReadErrorProtocol(XElement el, BieterSpiegel bs)
    {
        foreach (var xEl in el.Elements())
        {
            switch (xEl.Name.ToString())
            {
                case "PriceCheckError":
                    var pe = PreisLoader.ReadPreisCheckError(xEl, _p, _b, FilePath, Ae);
                    if (pe == null) continue;

                    bs.PreisInputErrors.AppendError(pe);
                    break;
                case "DtrImportError":
                    var ed = ReadDtrImportError(xEl);
                    bs.DtrImportErrors.Add(ed);
                    break;
                default:
                    AddUnknownNodeError(xEl);
                    break;
            }
        }
    }

    /// <summary>
    /// Starts from an ErrorData with empty texts and ErrorType.Error, so any child that is missing
    /// keeps that default. The tag names are matched exactly as they stand: PreFix fills Prefix,
    /// Prefix2 fills Prefix2, and IsHtml is stored into IsXml.
    /// </summary>
    private ErrorData ReadDtrImportError(XElement el)
    {
        var errD = new ErrorData("", ErrorType.Error, "", false, null);
        foreach (var xGenEl in el.Elements())
        {
            switch (xGenEl.Name.ToString())
            {
                case "PreFix":
                    errD.Prefix = xGenEl.Value;
                    break;
                case "Prefix2":
                    errD.Prefix2 = xGenEl.Value;
                    break;
                case "Message":
                    errD.Message = xGenEl.Value;
                    break;
                case "Type":
                    ReadEnum<ErrorType>(xGenEl, out var type);
                    errD.Type = type;
                    break;
                case "IsHtml":
                    errD.IsXml = ReadBool(xGenEl);
                    break;
                default:
                    AddUnknownNodeError(xGenEl);
                    break;
            }
        }
        return errD;
    }

    /// <summary>
    /// Replaces _bs.Eignungskriterien and fills it from Eignungskriterium or Zulassungskriterium
    /// elements. Number is looked up as a key in the project's Vergabe criteria. An entry is kept
    /// only if that lookup succeeded and the entry is not empty, so an unknown or missing Number
    /// drops it after the error is reported.
    /// </summary>
    private void ReadEignungskriterien(XElement el)
    {
        _bs.Eignungskriterien = new KriteriumPunkteCollection();
        foreach (var xEl in el.Elements())
        {
            if (xEl.Name == "Eignungskriterium" || xEl.Name == "Zulassungskriterium")
            {
                // The null is cast to Eignungskriterium to pick the constructor overload. The
                // criterion is filled in later from the Number child.
                var kp = new KriteriumPunkteEignung((Eignungskriterium)null);
                foreach (var xEl2 in xEl.Elements())
                {
                    switch (xEl2.Name.ToString())
                    {
                        case "Number":
                            if (_p.Vergabe.Eignungskriterien.Contains(xEl2.Value))
                                kp.Kriterium = _p.Vergabe.Eignungskriterien[xEl2.Value];
                            else
                                SendError("Eignungskriterium {0} nicht gefunden", xEl2.Value);
                            break;
                        case "Value":
                            kp.Value = ReadBool(xEl2);
                            break;
                        case "Comment":
                            kp.Kommentar = xEl2.Value;
                            break;
                        default:
                            AddUnknownNodeError(xEl2);
                            break;
                    }
                }

                if (!kp.IsEmpty() && kp.Kriterium != null)
                    _bs.Eignungskriterien.Add(kp);
            }
            else
            {
                AddUnknownNodeError(xEl);
            }
        }
    }

    /// <summary>
    /// Same flow as ReadEignungskriterien for award criteria. The score can come from either a
    /// Value or a ScoreValue tag; both write ScoreValue, so the later tag wins.
    /// </summary>
    private void ReadZuschlagskriterien(XElement el)
    {
        _bs.Zuschlagskriterien = new KriteriumPunkteCollection();
        foreach (var xEl in el.Elements())
        {
            if (xEl.Name == "Zuschlagskriterium")
            {
                var kp = new KriteriumPunkteZuschlag();
                foreach (var xEl2 in xEl.Elements())
                {
                    switch (xEl2.Name.ToString())
                    {
                        case "Number":
                            if (_p.Vergabe.Zuschlagskriterien.Contains(xEl2.Value))
                                kp.Kriterium = _p.Vergabe.Zuschlagskriterien[xEl2.Value];
                            else
                                SendError("Zuschlagskriterium {0} nicht gefunden", xEl2.Value);
                            break;
                        case "Value":
                        case "ScoreValue":
                            kp.ScoreValue = ReadDecimal(xEl2);
                            break;
                        case "CategoryValue":
                            kp.CategoryValue = xEl2.Value;
                            break;
                        case "Comment":
                            kp.Kommentar = xEl2.Value;
                            break;
                        default:
                            AddUnknownNodeError(xEl2);
                            break;
                    }
                }

                if (!kp.IsEmpty() && kp.Kriterium != null)
                    _bs.Zuschlagskriterien.Add(kp);
            }
            else
            {
                AddUnknownNodeError(xEl);
            }
        }
    }

    /// <summary>
    /// Target for general bidder data. With the BieterSpiegel constructor it is the same object as
    /// _bs.
    /// </summary>
    private readonly BieterClass _b;
    /// <summary>
    /// Mirror-only target. It is null when the BieterClass constructor was used.
    /// </summary>
    private readonly BieterSpiegel _bs;
    private readonly LvProjectData _p;
    /// <summary>
    /// Same collection as _p.Positions, captured in the constructor.
    /// </summary>
    private readonly PositionCollection _posCol;
    private readonly ParameterVariableManager _pvm;
    private readonly ProjectConfig _prjConfig;
}
