/*
 * Reads price data from XML elements of a project or template file into the program's price
 * objects: template calculated prices, estimated prices in the current and old layout (with
 * history and price index), position prices (plain, calculation and indexed with group-dependent
 * sub-prices), price input errors and control prices. Each reader walks the element's children
 * with a switch on the element name and fills a new object. Unknown names are reported through
 * AvaError.AddUnknownNodeError, and recoverable problems become warnings, so loading goes on
 * instead of stopping. References to positions, variants or texts are resolved against the passed
 * PositionCollection, LvProjectData or DataControl. An unresolved reference mostly drops the item,
 * either by returning null or by skipping it. ReadPreisIndex, ReadMittelpreis and ReadHistoryItem
 * are shared helpers, and no state is kept between calls.
 */
using System.Linq;
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;

namespace LanbeVio.FileOperations.Internal.Prices
{
    /// <summary>
    /// Every member is static and the class holds no fields, so the readers can be called in any
    /// order. Each one takes the AvaError and the file path only to report problems against the
    /// file being read.
    /// </summary>
    public static class PreisLoader
    {
        /// <summary>
        /// Reads a template calculated price from a Preis element whose TextIndex attribute names
        /// the position text. It returns null in three cases: the element has another name
        /// (reported as an unknown node), the attribute is missing (nothing is reported), or no
        /// stem text exists for the index (a debug warning).
        /// </summary>
        public static KalkulierterPreis? ReadVorlagenPreis(XElement el, DataControl dc, string filePath, AvaError ae)
        {
            if (el.Name.ToString() == "Preis")
            {
                //Read TextIndex
                var tiAtt = el.Attribute("TextIndex");
                if (tiAtt != null)
                {
                    // The attribute string is resolved against the project held by dc before the
                    // stem lookup, so the text index is read in the context of the loaded project.
                    var ti = LogicItemLoad.GetTextIndexFromString(tiAtt.Value, dc.Project, ae, true);

                    // A missing stem text leaves the price with nothing to attach to, so it is
                    // dropped rather than created without a parent text.
                    var pt = dc.Ptm.GetPositionstextStamm(ti, ae, false);
                    if (pt == null)
                    {
                        XmlLoader.SendDebugWarning(ae, filePath, "Position {0} von kalkulierten Preis nicht gefunden, wird ignoriert", ti.TextIndex);
                        return null;
                    }

                    // Only the child elements are parsed from here on, because the TextIndex
                    // attribute has already been consumed.
                    return ReadVorlagenPreisContent(el, pt, filePath, ae);
                }
            }
            else
                ae.AddUnknownNodeError(el, filePath);

            return null;
        }

        /// <summary>
        /// Fills a KalkulierterPreis for an already resolved text from the children of preisEl, so
        /// a caller that already has the Positionstext can use it directly. Children may come in
        /// any order. A repeated PAn element calls SetPreisanteil again with the later value.
        /// </summary>
        public static KalkulierterPreis ReadVorlagenPreisContent(XElement preisEl, Positionstext pt, string filePath, AvaError ae)
        {
            var kp = new KalkulierterPreis(pt);

            foreach (var el in preisEl.Elements())
            {
                switch (el.Name.ToString())
                {
                    // The share mode is read straight into the public field kp.Mode, independent
                    // of how many PAn elements follow.
                    case "Preisanteile":
                        XmlLoader.ReadEnum(el, out kp.Mode, filePath, ae);
                        break;
                    case "PA1":
                    case "PA2":
                    case "PA3":
                    case "PA4":
                    case "PA5":
                    case "PA6":
                        // The six cases share one branch. The share number is taken from the
                        // element name itself, so each of PA1 to PA6 reaches SetPreisanteil with
                        // its own number, and any other PA name falls to the default case.
                        var number = ConvertUtils.GetNumberFromMixedString(el.Name.ToString());
                        kp.SetPreisanteil(number, XmlLoader.ReadDecimal(el, filePath, ae));
                        break;
                    default:
                        ae.AddUnknownNodeError(el, filePath);
                        break;
                }
            }

            return kp;
        }

        /// <summary>
        /// Reads the current-layout estimated price of a project position. Shares, index and mode
        /// are first gathered in locals and handed to sd only after all children are read, so the
        /// element order inside the XML does not matter. pos may be null and is passed to the
        /// constructor unchanged.
        /// </summary>
        public static SchaetzDatenPreisProjekt ReadSchaetzpreisProjekt(XElement el, Position? pos, string filePath, AvaError ae)
        {
            var sd = new SchaetzDatenPreisProjekt(pos);
            var pI = new PreisIndex();
            var pC = new PreisClass();
            var pAMode = PreisanteileMode.NichtGesetzt;

            foreach (var e in el.Elements())
            {
                switch (e.Name.ToString())
                {
                    case "Preisanteile":
                        XmlLoader.ReadEnum(e, out pAMode, filePath, ae);
                        break;
                    case "PA1":
                    case "PA2":
                    case "PA3":
                    case "PA4":
                    case "PA5":
                    case "PA6":
                        var number = ConvertUtils.GetNumberFromMixedString(e.Name.ToString());
                        pC.SetPreisanteil(number, XmlLoader.ReadDecimal(e, filePath, ae));
                        break;
                    // Each PreisIndex child fills one slot of pI. ReadPreisIndex accepts only the
                    // i values 0, 1 and 2.
                    case "PreisIndex":
                        ReadPreisIndex(e, pI, filePath, ae);
                        break;
                    default:
                        ae.AddUnknownNodeError(e, filePath);
                        break;
                }
            }

            // pC never receives the mode. The mode is written to sd.MittelPreis after SetPreis, on
            // the object sd exposes once price and index are handed over. Without a Preisanteile
            // element the mode stays NichtGesetzt.
            sd.SetPreis(pC, pI);
            sd.MittelPreis.Mode = pAMode;

            return sd;
        }

        /// <summary>
        /// Reads the estimated price of a template text: a History list of stored prices plus an
        /// optional old spread value. The declared return type is the base SchaetzDatenPreis, but
        /// the object created is always a SchaetzDatenPreisVorlage.
        /// </summary>
        public static SchaetzDatenPreis ReadSchaetzpreisVorlage(XElement el, Positionstext pt, string filePath, AvaError ae)
        {
            var sd = new SchaetzDatenPreisVorlage(pt);
            foreach (var e in el.Elements())
            {
                switch (e.Name.ToString())
                {
                    case "History":
                        foreach (var he in e.Elements())
                        {
                            var ph = new PreisHistory();
                            if (he.Name.ToString() == "Preis")
                            {
                                ph = ReadHistoryItem(he, filePath, ae);
                                // An entry whose content reads as empty is skipped with a warning
                                // and never stored, so it takes no place in the history.
                                if (ph.IsEmpty())
                                {
                                    XmlLoader.SendWarning(ae, filePath, "Preishistorie ohne Inhalt {0} gefunden!", he.Value);
                                    continue;
                                }

                                // The origin check runs against entries already added from this
                                // same History element. For example, two Preis entries with the
                                // same project, LV and bidder give one warning at the second, and
                                // both are still stored.
                                var hasSameOrigin = sd.History.Any(existing => existing.HasSameOrigin(ph));
                                if (hasSameOrigin)
                                {
                                    XmlLoader.SendWarning(ae, filePath,
                                        "Mehrere Preishistorie-Einträge für Projekt '{0}', LV '{1}', Bieter '{2}' gefunden. Alle Einträge bleiben erhalten; bitte die Herkunft der Dubletten einzeln bearbeiten.",
                                        ph.ProjektName, ph.LvName, ph.BieterName);
                                }

                                // The entry is added whether or not the duplicate warning fired,
                                // so the history keeps every non-empty entry in file order.
                                sd.History.AddStoredEntry(ph);
                            }
                            else
                                ae.AddUnknownNodeError(he, filePath);
                        }

                        break;
                    // The spread value goes to PreisStreuungOld, the same field
                    // ReadSchaetzpreisVorlageOld fills from StdAbweichung.
                    case "Preisstreuung":
                        sd.PreisStreuungOld = XmlLoader.ReadDecimal(e, filePath, ae);
                        break;
                    default:
                        ae.AddUnknownNodeError(e, filePath);
                        break;
                }
            }

            return sd;
        }

        /// <summary>
        /// Builds one history entry from a Preis child. Active starts as false and becomes true
        /// only if an Active element says so, so entries written without that element load as
        /// inactive. Text fields take the raw element value, while the PAn, Preisanteile and
        /// PreisIndex elements fill the entry's own Preis and PreisIndex objects in place.
        /// </summary>
        private static PreisHistory ReadHistoryItem(XElement el, string filePath, AvaError ae)
        {
            var ph = new PreisHistory {Active = false};

            foreach (var e in el.Elements())
            {
                switch (e.Name.ToString())
                {
                    case "Type":
                        XmlLoader.ReadEnum(e, out ph.DataType, filePath, ae);
                        break;
                    case "Projekt":
                        ph.ProjektName = e.Value;
                        break;
                    case "Lv":
                        ph.LvName = e.Value;
                        break;
                    case "Bieter":
                        ph.BieterName = e.Value;
                        break;
                    case "Mfv":
                        ph.Mfv = e.Value;
                        break;
                    case "PreisDate":
                        ph.PreisDate = XmlLoader.ReadAvaDateTime(e, filePath, ae);
                        break;
                    case "Preisanteile":
                        XmlLoader.ReadEnum(e, out ph.Preis.Mode, filePath, ae);
                        break;
                    case "PA1":
                    case "PA2":
                    case "PA3":
                    case "PA4":
                    case "PA5":
                    case "PA6":
                        var number = ConvertUtils.GetNumberFromMixedString(e.Name.ToString());
                        ph.Preis.SetPreisanteil(number, XmlLoader.ReadDecimal(e, filePath, ae));
                        break;
                    case "PreisIndex":
                        // The index is written into ph.PreisIndex itself, so this step relies on a
                        // new PreisHistory already holding a PreisIndex instance.
                        ReadPreisIndex(e, ph.PreisIndex, filePath, ae);
                        break;
                    case "MinPreisFactor":
                        ph.MinPreisFactor = XmlLoader.ReadDecimal(e, filePath, ae);
                        break;
                    case "Active":
                        ph.Active = XmlLoader.ReadBool(e, filePath, ae);
                        break;

                    default:
                        ae.AddUnknownNodeError(e, filePath);
                        break;
                }
            }
            
            return ph;
        }

        /// <summary>
        /// Reads an old-layout mean price, in which each MittelPreis element carries one share and
        /// a zero-based i attribute selects it. i from 0 to 5 maps to shares 1 to 6; for example,
        /// i="2" calls SetPreisanteil(3, value). A missing attribute or an i outside that range
        /// stores nothing and gives a warning.
        /// </summary>
        private static void ReadMittelpreis(XElement childEl, PreisClass mittelPreis, string filePath, AvaError ae)
        {
            if (childEl.Attribute("i") != null)
            {
                int i;
                var attrI = childEl.Attribute("i");
                if (attrI != null)
                    int.TryParse(attrI.Value, out i);
                else
                    i = -1;
                // The bounds check comes before the +1 shift, so the share number passed on always
                // lies between 1 and 6.
                if (i >= 0 && i < 6)
                {
                    mittelPreis.SetPreisanteil(i + 1, XmlLoader.ReadDecimal(childEl, filePath, ae));
                    return;
                }
            }

            XmlLoader.SendWarning(ae, filePath, "Preis ohne gültige Preisanteilzuordnung gefunden!");
        }

        /// <summary>
        /// Fills one of the three slots of a PreisIndex from an element with a zero-based i
        /// attribute of 0, 1 or 2. Any other value, or a missing attribute, leaves pi unchanged and
        /// gives a warning.
        /// </summary>
        private static void ReadPreisIndex(XElement childEl, PreisIndex pi, string filePath, AvaError ae)
        {
            if (childEl.Attribute("i") != null)
            {
                int i;
                var attrI = childEl.Attribute("i");
                if (attrI != null)
                    int.TryParse(attrI.Value, out i);
                else
                    i = -1;
                if (i >= 0 && i < 3)
                {
                    pi[i] = XmlLoader.ReadDecimal(childEl, filePath, ae);
                    // A zero value is still stored, and only a warning is issued, whose text says
                    // the conversion falls back to index 100.
                    if (pi[i] == decimal.Zero)
                        XmlLoader.SendWarning(ae, filePath, "Gespeicherter Preisindex ist null. Bitte den Preisindex der Preisquelle prüfen; bei der Umrechnung wird der bisherige Ersatzindex 100 verwendet.");
                    return;
                }
            }

            XmlLoader.SendWarning(ae, filePath, "PreisIndex ohne gültige Preisanteilzuordnung gefunden!");
        }

        /// <summary>
        /// Reads a list of Preis elements into a PositionPreisCollection keyed by the parent
        /// position's PosIndex. Entries that ReadPositionspreis rejects with null, or that are
        /// empty, are dropped without a message. A second price for the same position gives a
        /// warning, and the first one is kept.
        /// </summary>
        public static PositionPreisCollection ReadPositionspreise(XElement el, PositionCollection positions, PreisanteileMode paMode, string filePath, AvaError ae)
        {
            PositionPreisCollection ppc = new PositionPreisCollection();
            foreach (var preisEl in el.Elements())
            {
                // The string converts implicitly to an XName without a namespace, so only an
                // element named Preis with no namespace matches.
                if (preisEl.Name == "Preis")
                {
                    var pp = ReadPositionspreis(preisEl, positions, paMode, filePath, ae);
                    if (pp != null && !pp.IsEmpty())
                    {
                        if (ppc.Contains(pp.Parent.PosIndex))
                            XmlLoader.SendWarning(ae, filePath, "Mehrfacher Positionspreis {0}", pp.Parent.PosIndex);
                        else
                            ppc.Add(pp);
                    }
                }
                else
                    ae.AddUnknownNodeError(preisEl, filePath);
            }
            return ppc;
        }

        /// <summary>
        /// Reads one position price, taking its mode from the caller rather than from the file. It
        /// returns null as soon as a Position element names an index not in posCol, and the
        /// elements after it are not read. If no Position element appears at all, the price is
        /// returned without a Parent.
        /// </summary>
        public static PositionPreis? ReadPositionspreis(XElement el, PositionCollection posCol, PreisanteileMode paMode, string filePath, AvaError ae)
        {
            var isNonTimeDependent = false;
            PositionPreis resultPreis = new PositionPreis { Mode = paMode };

            foreach (XElement e in el.Elements())
            {
                switch (e.Name.ToString())
                {
                    case "Position":
                        if (posCol.Contains(e.Value))
                            resultPreis.Parent = posCol[e.Value];
                        else
                        {
                            // An empty posCol has no positions to match against, so the price is
                            // dropped without a warning.
                            if (posCol.Count > 0)
                                XmlLoader.SendWarning(ae, filePath, "Preis konnte keiner Position zugeordnet werden {0}", e.Value);
                            return null;
                        }
                        break;
                    case "LohnKalk":  // Legacy -> currently not used
                    case "SonstigesKalk": // Legacy -> currently not used
                    case "IgnoreKalkPreis": // Legacy -> currently not used
                        // isNonTimeDependent only makes sure the legacy-format warning is sent
                        // once per price element; for example, LohnKalk followed by SonstigesKalk
                        // gives one warning. The values of these elements are not read.
                        if (!isNonTimeDependent)
                            XmlLoader.SendWarning(ae, filePath, "Die Speicherung für die Kalkulationspreise wurde geändert - bitte starten Sie das Modul Kalkulation um die Preise ins richtige Format zu aktualisieren");
                        isNonTimeDependent = true;
                        break;
                    case "Herkunft":
                        // Herkunft is read through an out argument directly into the public field
                        // of the result.
                        XmlLoader.ReadEnum(e, out resultPreis.Herkunft, filePath, ae);
                        break;
                    case "PA1":
                    case "PA2":
                    case "PA3":
                    case "PA4":
                    case "PA5":
                    case "PA6":
                        {
                            var number = ConvertUtils.GetNumberFromMixedString(e.Name.ToString());
                            resultPreis.SetPreisanteil(number, XmlLoader.ReadDecimal(e, filePath, ae));
                        }
                        break;
                    default:
                        ae.AddUnknownNodeError(e, filePath);
                        break;
                }
            }

            return resultPreis;
        }

        /// <summary>
        /// Reads CalcPreis elements. The position key is the element's first attribute, whatever
        /// its name. A CalcPreis without attributes is skipped with no message, and an unknown key
        /// skips it with a warning.
        /// </summary>
        public static PositionPreisCollection ReadCalcPreise(XElement el, PositionCollection positions, string filePath, AvaError ae)
        {
            PositionPreisCollection ppc = new PositionPreisCollection();
            foreach (var preisEl in el.Elements())
            {
                if (preisEl.Name.ToString() != "CalcPreis")
                    ae.AddUnknownNodeError(preisEl, filePath);
                else if (preisEl.FirstAttribute != null)
                {
                    var pos = preisEl.FirstAttribute.Value;
                    if (!positions.Contains(pos))
                    {
                        XmlLoader.SendWarning(ae, filePath, "Kalkulationspreis '{0}' konnte nicht zugeordnet werden", pos);
                        continue;
                    }

                    var cp = new CalcPreis(positions[pos]);
                    foreach (var e in preisEl.Elements())
                    {
                        switch (e.Name.ToString())
                        {
                            case "PA1":
                            case "PA2":
                            case "PA3":
                            case "PA4":
                            case "PA5":
                            case "PA6":
                                {
                                    var number = ConvertUtils.GetNumberFromMixedString(e.Name.ToString());
                                    cp.SetPreisanteil(number, XmlLoader.ReadDecimal(e, filePath, ae));
                                }
                                break;

                            // IgnoreCalcPreis is kept on the CalcPreis itself, unlike the legacy
                            // IgnoreKalkPreis element, which ReadPositionspreis only warns about.
                            case "IgnoreCalcPreis":
                                cp.IgnoreCalcPreis = XmlLoader.ReadBool(e, filePath, ae);
                                break;
                            default:
                                ae.AddUnknownNodeError(e, filePath);
                                break;
                        }
                    }

                    // A CalcPreis whose shares all read as empty is not added to the collection.
                    if (!cp.IsEmpty())
                        ppc.Add(cp);
                }
            }
            return ppc;
        }

        /// <summary>
        /// Reads a position price together with group-dependent sub-prices. Every handled case ends
        /// with continue, which skips the AddUnknownNodeError call after the switch, so only the
        /// default case's break reaches that call. The method returns null when the position is
        /// missing or has no unit set.
        /// </summary>
        public static PositionPreisIndexed ReadPositionspreisIndexed(XElement el, PositionCollection posCol, PreisanteileMode paMode, string filePath, AvaError ae)
        {
            PositionPreisIndexed priceIndexed = new PositionPreisIndexed {Mode = paMode};
            foreach (XElement childEl in el.Elements())
            {
                switch (childEl.Name.ToString())
                {
                    // These legacy elements are skipped without the warning that
                    // ReadPositionspreis gives for them.
                    case "LohnKalk": // Legacy -> currently not used
                    case "SonstigesKalk": // Legacy -> currently not used
                    case "IgnoreKalkPreis": // Legacy -> currently not used
                        continue;
                    case "Position":
                        if (posCol.Contains(childEl.Value))
                        {
                            priceIndexed.Parent = posCol[childEl.Value];
                            // A unit is required here, unlike in ReadPositionspreis. The warning
                            // prints the position number so the user can find the position.
                            if (!EinheitClass.IsSet(priceIndexed.Parent.Einheit))
                            {
                                XmlLoader.SendWarning(ae, filePath, "Preis {0} ist Position  ohne Einheit zugeordnet [{1}]",
                                    childEl.Value,
                                    priceIndexed.Parent.PrintPosNumber(false, "Z", false));
                                return null;
                            }
                        }
                        else
                        {
                            if (posCol.Count > 0)
                                XmlLoader.SendWarning(ae, filePath, "Preis konnte keiner Position zugeordnet werden [{0}]", childEl.Value);
                            return null;
                        }
                        continue;
                    case "PA1":
                    case "PA2":
                    case "PA3":
                    case "PA4":
                    case "PA5":
                    case "PA6":
                        {
                            var number = ConvertUtils.GetNumberFromMixedString(childEl.Name.ToString());
                            priceIndexed.SetPreisanteil(number, XmlLoader.ReadDecimal(childEl, filePath, ae));
                        }
                        continue;
                    // Each Entry holds pairs in order: a Preis followed by the PriceGroup it
                    // applies to. pendingPreis carries the price from the first element of a pair
                    // to the second.
                    case "PositionPreisGroupDependent":
                        foreach (XElement item in childEl.Elements())
                        {
                            if (item.Name.ToString() == "Entry")
                            {
                                PositionPreis pendingPreis = null;
                                foreach (XElement entryChild in item.Elements())
                                {
                                    switch (entryChild.Name.ToString())
                                    {
                                        case "Preis":
                                            // Sub-prices are always read with two shares, whatever
                                            // paMode was passed in. They are resolved against the
                                            // same posCol, so an unknown Position leaves
                                            // pendingPreis null.
                                            pendingPreis = ReadPositionspreis(entryChild, posCol, PreisanteileMode.ZweiPreisanteile, filePath, ae);
                                            break;
                                        case "PriceGroup":
                                            {
                                                // A PriceGroup without a valid Preis before it is
                                                // warned about and skipped. This covers the wrong
                                                // order, a missing Preis, or a Preis that
                                                // ReadPositionspreis rejected, and continue moves on
                                                // to the next child of the entry.
                                                if (pendingPreis == null)
                                                {
                                                    ae.OnError(filePath, ErrorType.Warning, "Ungültige Angabe zeitabhängiger Preis");
                                                    continue;
                                                }

                                                var groupPrice = new PositionPreisGroupDependent(pendingPreis)
                                                {
                                                    PriceGroupImport = entryChild.Value
                                                };
                                                // For a duplicate group index, the first entry wins
                                                // and the later one only gives a warning.
                                                if (priceIndexed.TimeDependedPriceData.Contains(groupPrice.Index))
                                                {
                                                    ae.OnError(filePath, ErrorType.Warning, "Ungültige Angabe zeitabhängiger Preis");
                                                }
                                                else if (!groupPrice.IsEmpty())
                                                {
                                                    priceIndexed.TimeDependedPriceData.Add(groupPrice);
                                                }

                                                // The reset lets each Preis serve at most one
                                                // PriceGroup. For example, Preis, PriceGroup,
                                                // PriceGroup gives one entry and a warning for the
                                                // second group.
                                                pendingPreis = null;
                                                continue;
                                            }
                                        default:
                                            ae.AddUnknownNodeError(entryChild, filePath);
                                            break;
                                    }
                                }

                                // This skips the unknown-node report below, which only items other
                                // than Entry reach.
                                continue;
                            }

                            ae.AddUnknownNodeError(item, filePath);
                        }

                        continue;
                    default:
                        break;
                }

                ae.AddUnknownNodeError(childEl, filePath);
            }
            return priceIndexed;
        }

        /// <summary>
        /// Reads a stored price input error for one bidder: the position, the message, the entered
        /// shares and edit flags, and the unit and total price. The entry is kept only if it is
        /// non-empty and the bidder has a project price for its position, in which case
        /// CorrectedPrice is built from that stored price. Otherwise null is returned with a
        /// warning.
        /// </summary>
        public static PriceInputError ReadPreisCheckError(XElement preisEl, LvProjectData project, BieterClass bieter, string filePath, AvaError ae)
        {
            PriceInputError priceInputError = new PriceInputError();
            foreach (XElement item in preisEl.Elements())
            {
                switch (item.Name.ToString())
                {
                    case "PosIndex":
                        // An unknown PosIndex only gives a warning and leaves ReferencePos as it
                        // was. The check after the loop decides whether the entry is kept.
                        if (project.Positions.Contains(item.Value))
                            priceInputError.EnteredPrice.ReferencePos = project.Positions[item.Value];
                        else
                            XmlLoader.SendWarning(ae, filePath, "Zugeordnete Position {0} nicht im Projekt gefunden", item.Value);
                        break;
                    case "Message":
                        priceInputError.Message = item.Value;
                        break;
                    case "Preisanteile":
                        XmlLoader.ReadEnum(item, out priceInputError.Mode, filePath, ae);
                        break;
                    case "PA1":
                    case "PA2":
                    case "PA3":
                    case "PA4":
                    case "PA5":
                    case "PA6":
                    {
                        var number = ConvertUtils.GetNumberFromMixedString(item.Name.ToString());
                        priceInputError.EnteredPrice.SetPreisanteil(number, XmlLoader.ReadDecimal(item, filePath, ae));
                        break;
                    }
                    case "EditPreisanteile":
                        priceInputError.EnteredPrice.EditPreisanteile = XmlLoader.ReadBool(item, filePath, ae);
                        break;
                    case "EditEinheitspreis":
                        priceInputError.EnteredPrice.EditEinheitspreis = XmlLoader.ReadBool(item, filePath, ae);
                        break;
                    case "EditPositionspreis":
                        priceInputError.EnteredPrice.EditPositionspreis = XmlLoader.ReadBool(item, filePath, ae);
                        break;
                    case "Einheitspreis":
                        priceInputError.EnteredPrice.Einheitspreis = XmlLoader.ReadDecimal(item, filePath, ae);
                        break;
                    case "Positionspreis":
                        priceInputError.EnteredPrice.Positionspreis = XmlLoader.ReadDecimal(item, filePath, ae);
                        break;
                    default:
                        ae.AddUnknownNodeError(item, filePath);
                        break;
                }
            }

            // Matching looks up the PosIndex of the referenced position in bieter.ProjectPreise,
            // and the same key later selects the price that CorrectedPrice is built from.
            if (priceInputError.IsEmpty() || !bieter.ProjectPreise.Contains(priceInputError.EnteredPrice.ReferencePos.PosIndex))
            {
                priceInputError = null;
                XmlLoader.SendWarning(ae, filePath, "Eingabepreisfehler konnte nicht zugeordnet werden!");
            }
            else
                priceInputError.CorrectedPrice = new PreisClass(bieter.ProjectPreise[priceInputError.EnteredPrice.ReferencePos.PosIndex]);

            return priceInputError;
        }

        /// <summary>
        /// Reads a control value for a position and a variant. Position and Variante are resolved
        /// against the project. If either cannot be found, the whole control price is dropped at
        /// that element with a warning, and later elements are not read.
        /// </summary>
        public static Kontrollpreis? ReadKontrollPreis(XElement preisEl, LvProjectData project, string filePath, AvaError ae)
        {
            var kp = new Kontrollpreis();
            foreach (XElement item in preisEl.Elements())
            {
                switch (item.Name.ToString())
                {
                    case "PositionsIndex":
                        if (project.Positions.Contains(item.Value))
                        {
                            kp.ParentPos = project.Positions[item.Value];
                            break;
                        }

                        XmlLoader.SendWarning(ae, filePath, "Kontrollsumme keiner Position {0} zuordenbar", item.Value);
                        return null;
                    case "Type":
                        XmlLoader.ReadEnum(item, out kp.Type, filePath, ae);
                        break;
                    case "Variante":
                        if (project.Varianten.Contains(item.Value))
                        {
                            kp.Variante = project.Varianten[item.Value];
                            break;
                        }

                        XmlLoader.SendWarning(ae, filePath, "Angegebene Variante {0} der Kontrollsumme nicht gefunden", item.Value);
                        return null;
                    case "Value":
                        kp.Value = XmlLoader.ReadDecimal(item, filePath, ae);
                        break;
                    default:
                        ae.AddUnknownNodeError(item, filePath);
                        break;
                }
            }

            return kp;
        }

        /// <summary>
        /// Turns an old-layout estimated price, a Preis element with a TextIndex attribute, into a
        /// collection. In project mode one price is read, and a new SchaetzDatenPreisProjekt is
        /// built from it for each position whose TextIndex equals the attribute value, so a text
        /// used by three positions yields three entries, each with its own ParentPos. In template
        /// mode one template price is read and attached to the resolved text. The method returns
        /// null for another element name or a missing TextIndex attribute.
        /// </summary>
        public static SchaetzDatenPreisCollection ReadSchaetzpreisOld(XElement el, DataControl dc, LvProjectData project, bool fromProject, string filePath, AvaError ae)
        {
            var cpc = new SchaetzDatenPreisCollection();
            if (el.Name.ToString() == "Preis")
            {
                var tiAtt = el.Attribute("TextIndex");
                if (tiAtt != null)
#pragma warning disable CA1861
                {
                    SchaetzDatenPreis? sdp;
                    var ti = tiAtt.Value;
                    if (fromProject)
                    {
                        sdp = ReadSchaetzpreisProjektOld(el, filePath, ae);
                        if (sdp != null)
                        {
                            foreach (var pos in project.Positions.Where(pos => pos.TextIndex == ti))
                            {
                                // The cast holds because in project mode sdp is only ever assigned
                                // the result of ReadSchaetzpreisProjektOld.
                                SchaetzDatenPreisProjekt sdpNew = new SchaetzDatenPreisProjekt(((SchaetzDatenPreisProjekt)sdp)) {ParentPos = pos};
                                cpc.Add(sdpNew);
                            }
                        }

                    }
                    else
                    {
                        var tix = LogicItemLoad.GetTextIndexFromString(tiAtt.Value, project, ae, true);
                        // If the text is not found, a bare Positionstext for the resolved index is
                        // used, so the price still has a parent text.
                        var pt = dc.Ptm.GetPositionstext(project, tix, ae) ?? new Positionstext(tix);

                        sdp = ReadSchaetzpreisVorlageOld(el, filePath, ae);
                        if (sdp != null)
                        {
                            ((SchaetzDatenPreisVorlage)sdp).ParentPt = pt;
                            cpc.Add(sdp);
                        }
                    }

                    // The warning fires both when nothing was read and when no position carried
                    // the text index, and the collection is returned even when it is empty.
                    if (sdp == null || cpc.Count == 0)
                        XmlLoader.SendWarning(ae, filePath, "Ungültige Preiszuordnung!");

                    return cpc;
                }
#pragma warning restore CA1861
            }
            else
            {
                ae.AddUnknownNodeError(el, filePath);
            }

            return null;
        }

        /// <summary>
        /// Reads an old-layout project estimate. Only the MittelPreis shares and PreisIndex slots
        /// are taken, while Preisanteile, StdAbweichung and MinPreis are accepted but discarded, so
        /// the result gets no mode from the file. It is created without a position, which
        /// ReadSchaetzpreisOld assigns afterwards.
        /// </summary>
        public static SchaetzDatenPreisProjekt ReadSchaetzpreisProjektOld(XElement el, string filePath, AvaError ae)
        {
            var s = new SchaetzDatenPreisProjekt();
            var pI = new PreisIndex();
            var pC = new PreisClass();

            foreach (var e in el.Elements())
            {
                switch (e.Name.ToString())
                {
                    case "MittelPreis":
                        ReadMittelpreis(e, pC, filePath, ae);
                        break;
                    case "PreisIndex":
                        ReadPreisIndex(e, pI, filePath, ae);
                        break;
                    case "Preisanteile":
                        // Legacy code ignore
                        break;
                    case "StdAbweichung":
                        // Legacy code ignore
                        break;
                    case "MinPreis":
                        // Legacy code ignore
                        break;

                    default:
                        ae.AddUnknownNodeError(e, filePath);
                        break;
                }
            }

            s.SetPreis(pC, pI);
            return s;
        }

        /// <summary>
        /// Reads an old-layout template estimate. It collects the mode, mean price shares, price
        /// index, standard deviation and minimum price, then seeds the history from them in one
        /// InitFromOld call. A missing StdAbweichung or MinPreis counts as 0.
        /// </summary>
        public static SchaetzDatenPreisVorlage ReadSchaetzpreisVorlageOld(XElement el, string filePath, AvaError ae)
        {
            var s = new SchaetzDatenPreisVorlage();
            var pI = new PreisIndex();
            var pC = new PreisClass();
            var pAMode = PreisanteileMode.NichtGesetzt;

            var stdAbw = 0.0M;
            var minPrice = 0.0M;

            foreach (var e in el.Elements())
            {
                switch (e.Name.ToString())
                {
                    case "Preisanteile":
                        XmlLoader.ReadEnum(e, out pAMode, filePath, ae);
                        break;
                    case "StdAbweichung":
                        stdAbw = XmlLoader.ReadDecimal(e, filePath, ae);
                        break;
                    case "MittelPreis":
                        ReadMittelpreis(e, pC, filePath, ae);
                        break;
                    case "MinPreis":
                        minPrice = XmlLoader.ReadDecimal(e, filePath, ae);
                        break;
                    case "PreisIndex":
                        ReadPreisIndex(e, pI, filePath, ae);
                        break;

                    default:
                        ae.AddUnknownNodeError(e, filePath);
                        break;
                }
            }

            // The mode is set on pC before InitFromOld, so the history is seeded from a price that
            // already carries it.
            pC.Mode = pAMode;
            s.History.InitFromOld(minPrice, pC, pI);

            // The old standard deviation is kept as the spread value, the field the current layout
            // fills from Preisstreuung.
            s.PreisStreuungOld = stdAbw;
            return s;
        }
    }
}
