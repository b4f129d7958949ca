using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Spiegel;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr.Gaeb.Def;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using Path = System.IO.Path;
using GaebDef = LanbeVio.FileOperations.Dtr.Gaeb.Def;
using GAEB = LanbeVio.FileOperations.Dtr.Gaeb.Def.GAEB;

namespace LanbeVio.FileOperations.Dtr.Gaeb.Xml
{
    public class LvGaebXmlImport : LvImporter
    {
        private List<string> _prefix;
        public GAEB Gaeb;
        // Sorted List with index 0-4 Type of Positions inkl. GP
        private List<PosTyp> _levelTyp;
        // Aktuelle Hauptgruppe
        private Hauptgruppe _aktHg;
        // Aktuelle Obergruppe
        private Obergruppe _currentOg;
        private uint _preisanteile; // Anzahl der Preisanteile
        private List<Position> _mengenPositions = new List<Position>();
        private GaebDef.DP _gaebType; // Art des Datenträgers
        private bool _simplePreisImportMode;
        private int _simplePreisIterator;

        public LvGaebXmlImport(DataControl dc, LvProjectData project, ImportParams ip, AvaError ae)
            : base(dc, project, ip, ae)
        {
        }

        // Without a selected book, the book of the project's positions, as SetPosNumber assigns it.
        private Leistungsbuch CurrentLb => (_currentOg != null ? _currentOg.Leistungsbuch : Project.SelectedLb) ?? Project.Positions.GetUsedLBs().First();

        public override void RunPreImport()
        {
            GaebPreImportReader.Read(ImportParams.FilePath, Ae).ApplyTo(ImportParams);
        }
        public override void Run()
        {
            _prefix = new List<string>();
            _levelTyp = new List<PosTyp>();
            _aktHg = null;
            _currentOg = null;

            Ae.Report(0, ("Lv Import GAEB wurde gestartet!"));
            ImportLv(ImportParams.FilePath);
            Ae.Report(0, Ae.IsSuccessful(true) ? ("Lv Import GAEB abgeschlossen!") : ("Lv Import GAEB abgebrochen!"));
        }

        public override void Done()
        {
        }

        private void ImportLv(string path)
        {
            LoadFile(path);
            if (TestLv())
            {
                if (ImportParams.ImportBieter && SetzeBieter())
                {
                    SetzePreise_BoqBody(Gaeb.award.boq.boqbody, 0);
                    SetLvSum(Gaeb.award.boq.boqinfo.totals);
                }
            }
        }

        /// <summary>
        /// Builds the LV of the GAEB document (the entries chosen in the GAEB dialog) into the
        /// project: each category as a group and each item as a position with its texts, unit and
        /// quantity, numbered as the price import finds them (SetPosNumber). The texts become the
        /// project's own texts; with the bidder, his prices follow.
        /// </summary>
        public static void ImportLv(DataControl dc, LvProjectData project, GAEB gaeb, bool importBieter, AvaError ae)
        {
            var ip = ImportParams.InitImportParams(dc, project.Positions, DataExchangeFileFormat.GaebXml);
            ip.ImportLv = true;
            ip.ImportBieter = importBieter;
            new LvGaebXmlImport(dc, project, ip, ae) { Gaeb = gaeb, _gaebType = gaeb.award?.dp ?? GaebDef.DP.Unknown }.InsertLv();
        }

        private void InsertLv()
        {
            _prefix = new List<string>();
            _levelTyp = new List<PosTyp>();
            // A new LV has no book yet: its positions are free positions, as typed ones are.
            Project.SelectedLb ??= Project.Positions.GetUsedLBs().FirstOrDefault() ?? LogicItemLoad.GetLeistungsbuch("FF", Project, false);
            if (Gaeb?.award?.boq?.boqinfo == null)
            {
                Ae.OnError("Kenndaten", ErrorType.Error, "Keine LV-Daten!");
                return;
            }
            if (!TestGliederung(Gaeb.award.boq.boqinfo.boqbkdn) || !TestPreisanteile(Gaeb.award.boq.boqinfo.noupcomps))
                return;
            InsertBoqBody(Gaeb.award.boq.boqbody, 0);
            if (ImportParams.ImportBieter && SetzeBieter())
            {
                SetzePreise_BoqBody(Gaeb.award.boq.boqbody, 0);
                SetLvSum(Gaeb.award.boq.boqinfo.totals);
            }
        }

        /// <summary>
        /// The categories and items of the body, at the levels SetzePreise_BoqBody reads them.
        /// </summary>
        private void InsertBoqBody(BoQBody boqBody, int level)
        {
            foreach (var obj in boqBody?.listObj ?? new List<object>())
            {
                if (obj is BoQCtgy boqCtgy && _levelTyp.Count > level)
                {
                    boqCtgy.rnopart = NumToLength(boqCtgy.rnopart, CurrentLb.Structure.GetStructureLength(_levelTyp[level]));
                    _prefix[level] = boqCtgy.rnopart;
                    var label = boqCtgy.lbltx == null ? null : AvaText.Gaeb.Import.ToInternal(boqCtgy.lbltx, ParseParams);
                    if (Equals(_levelTyp[level], PosTyp.Hg) || Equals(_levelTyp[level], PosTyp.Og))
                        InsertGroup(boqCtgy.rnopart, Equals(_levelTyp[level], PosTyp.Hg), label);
                    else
                        InsertPosition(boqCtgy.rnopart, null, level, null, label, null, null);
                    InsertBoqBody(boqCtgy.boqbody, level + 1);
                }
                else if (obj is Item item)
                {
                    var text = item.description?.completetext;
                    InsertPosition(item.rnopart, item.rnoindex, level, item.qu,
                        text?.outlinetext?.outltxt == null ? null : AvaText.Gaeb.Import.ToInternal(text.outlinetext.outltxt, ParseParams, null, out _),
                        text?.detailtxt == null ? null : AvaText.Gaeb.Import.ToInternal(text.detailtxt, ParseParams, null, out _), item.qty);
                }
            }
        }

        /// <summary>
        /// A main or upper group of the file: the project's group of that number, else a new one
        /// named as the category (an upper group with the LV's book), and its row in the LV, as a
        /// new group's row stands there.
        /// </summary>
        private void InsertGroup(string number, bool hg, LargeString label)
        {
            var name = label == null ? "" : AvaText.Global.InternalToPlainText(label, ParseParams).Trim();
            if (hg)
            {
                _currentOg = null;
                _aktHg = Project.Hauptgruppen.GetHauptgruppeByNumber(number);
                if (_aktHg == null)
                    Project.Hauptgruppen.Add(_aktHg = new Hauptgruppe(number, name, false));
            }
            else
            {
                _currentOg = Project.Obergruppen.GetObergruppeByNumber(number, _aktHg);
                if (_currentOg == null)
                    Project.Obergruppen.Add(_currentOg = new Obergruppe(number, name, Project.SelectedLb, _aktHg));
            }
            var row = new LeistungsPosition { Hauptgruppe = _aktHg, Obergruppe = _currentOg, Leistungsbuch = _currentOg?.Leistungsbuch };
            row.Stichwort = _currentOg?.Bezeichnung ?? _aktHg.Bezeichnung;
            if (!Project.Positions.Contains(row.PosIndex))
                Project.Positions.Add(row);
        }

        private void InsertPosition(string rnoPart, string rnoIndex, int level, string qu, LargeString kurztext, LargeString langtext, decimal? qty)
        {
            var lp = new LeistungsPosition();
            SetPosNumber(lp, rnoPart, rnoIndex, level, !string.IsNullOrEmpty(qu));
            var pt = new Positionstext(lp) { Herkunft = PosHerkunft.Projektzusatz };
            pt.SetKurztext(kurztext == null ? "" : AvaText.Global.InternalToPlainText(kurztext, ParseParams).Trim());
            pt.SetLangtext(langtext ?? "");
            pt.SetEinheit(new EinheitClass(qu ?? ""));
            // A base position with a unit stands alone, as in the Excel import.
            if (Equals(pt.Typ, PosTyp.Grundposition) && EinheitClass.IsSet(pt.GetEinheit()))
                pt.UngeteiltePosition = true;
            if (!Project.Zusatzpositionen.Contains(pt.TextIndex))
                Project.Zusatzpositionen.Add(pt);
            lp.UpdatePositionPerPositionstext(Project.Zusatzpositionen[pt.TextIndex], 0);
            if (lp.Menge != null && qty.HasValue)
                lp.Menge.SetMenge(MType.Input, qty.Value);
            if (!Project.Positions.Contains(lp.PosIndex))
                Project.Positions.Add(lp);
        }

        protected virtual void LoadFile(string path)
        {
            using (var reader = new Reader(Ae))
            {
                reader.xsrd.Init();
                reader.xsrd.Load(path);

                _gaebType = FileExtensionToDp(Path.GetExtension(path).ToLower());
                if (_gaebType == GaebDef.DP.Unknown)
                {
                    Ae.OnError(path, ErrorType.Error, "Aus der Dateiendung lässt sich kein unterstützter GAEB-Datentyp ermitteln!");
                }

                using (var file = new File(reader, _gaebType, OutlCompl.AllTxt, GaebDef.GAEB.Schema.Version.E3_2, 3))
                {
                    file.tgGAEB(ref Gaeb);
                }
            }
        }

        private static GaebDef.DP FileExtensionToDp(string ext)
        {
            // The extension includes the dot, so ".x81" yields the digits "81" at offset 2. The
            // last digit pair selects the exchange phase, and anything unparsable is Unknown.
            if (ext.Length < 4) return GaebDef.DP.Unknown;
            if (!int.TryParse(ext.AsSpan(2, 2), out int val)) return GaebDef.DP.Unknown;

            return val switch
            {
                80 => GaebDef.DP.D80,
                81 => GaebDef.DP.D81,
                82 => GaebDef.DP.D82,
                83 => GaebDef.DP.D83,
                84 => GaebDef.DP.D84,
                85 => GaebDef.DP.D85,
                86 => GaebDef.DP.D86,
                _ => GaebDef.DP.Unknown
            };
        }

        private bool TestLv()
        {
            var res = false;
            if (Gaeb?.award?.boq != null)
            {
                // Only a pure bidder-price import is accepted here. When the LV itself is to be
                // imported as well, the result stays false and nothing is assigned.
                if (ImportParams.ImportBieter && !ImportParams.ImportLv && Gaeb.award.boq.boqinfo != null)
                    if (TestGliederung(Gaeb.award.boq.boqinfo.boqbkdn) && TestPreisanteile(Gaeb.award.boq.boqinfo.noupcomps))
                        res = true;
            }
            else
                Ae.OnError("Kenndaten", ErrorType.Error, "Keine LV-Daten!");
            return res;
        }

        private bool TestPreisanteile(uint? noUpComps)
        {
            if (noUpComps == null)
            {
                return true;
            }
            // The project's configured count is only used for the comparison warning. The count
            // declared in the file is what is kept for the price checks.
            _preisanteile = 0;
            switch (Dc.Config.Preisanteile)
            {
                case PreisanteileMode.ZweiPreisanteile:
                    _preisanteile = 2;
                    break;
                case PreisanteileMode.DreiPreisanteile:
                    _preisanteile = 3;
                    break;
                case PreisanteileMode.NichtGesetzt:
                case PreisanteileMode.KeinePreisanteile:
                default:
                    break;
            }
            if (noUpComps != _preisanteile)
            {
                Ae.OnError("Kenndaten",
                       ErrorType.Warning, "Preisanteile Projekt ({0}) unterscheiden sich von Preisanteilen DTR ({1})",
                       _preisanteile, noUpComps);
            }
            _preisanteile = noUpComps.Value;
            return true;
        }

        private bool SetzeBieter()
        {
            return ReadBidder(Gaeb, Project.LocalBieter, Ae);
        }

        internal static bool ReadBidder(GaebDef.GAEB gaeb, BieterClass bieter, AvaError ae)
        {
            // A missing contractor block is fatal only for exchange versions other than 3.1 to
            // 3.3. For those versions the import continues with placeholder bidder data.
            CTR ctr = gaeb.award.ctr;
            if (ctr == null && gaeb.gaebinfo?.version is not ("3.1" or "3.2" or "3.3"))
            {
                ae.OnError("Kenndaten", ErrorType.Fatal, "Keine Bieterdaten!");
                return false;
            }
            // Das BieterClass immer neu anlegen, da es sonst zu Dirty Fehlern
            // kommt, wenn EIN Bieter (nicht zugelassene) LV's kennt.
            bieter.Company = new ContactInfoFirma();
            bieter.Person = new ContactInfoPerson();
            if (ctr?.address is not null)
            {
                // Missing name parts join as empty strings. The result can consist of spaces only,
                // which the whitespace check below catches.
                bieter.Company.FirmenName = string.Join(" ", ctr.address.name1, ctr.address.name2, ctr.address.name3, ctr.address.name4);
                bieter.Company.Adressdaten.EmailAdresse = ctr.address.email ?? bieter.Company.Adressdaten.EmailAdresse;
                bieter.Company.Adressdaten.FaxNummer = ctr.address.fax ?? bieter.Company.Adressdaten.FaxNummer;
                bieter.Company.Adressdaten.Ort = ctr.address.city ?? bieter.Company.Adressdaten.Ort;
                bieter.Company.Adressdaten.Postleitzahl = ctr.address.pcode ?? bieter.Company.Adressdaten.Postleitzahl;
                bieter.Company.Adressdaten.Strasse = ctr.address.street ?? bieter.Company.Adressdaten.Strasse;
                bieter.Company.Adressdaten.TelefonNummer = ctr.address.phone ?? bieter.Company.Adressdaten.TelefonNummer;
                bieter.Company.Adressdaten.Zusatzinfo = ctr.address.vatid ?? bieter.Company.Adressdaten.Zusatzinfo;
                bieter.Person.Nachname = ctr.address.contact ?? bieter.Person.Nachname;
            }

            // The country comes from the address when one is given, otherwise from the country
            // name.
            var land = !string.IsNullOrWhiteSpace(ctr?.address?.country) ? ctr.address.country : ctr?.cntryname;
            if (!string.IsNullOrWhiteSpace(land)) bieter.Company.Adressdaten.Land = land;
            // Without a usable company name a fixed label is used, so that the prices still have
            // an identifiable bidder.
            if (ctr?.address is null || string.IsNullOrWhiteSpace(bieter.Company.FirmenName))
            {
                bieter.Company.FirmenName = "GAEB Import";
                ae.OnError("Kenndaten", ErrorType.Warning,
                    "Keine Bieterbezeichnung vorhanden. Die Preisdaten werden mit der Bieterbezeichnung 'GAEB Import' eingelesen; fehlende Angaben behalten die Standardwerte.");
            }
            return true;
        }

        private bool TestGliederung(List<BoQBkdn> bkdn)
        {
            var result = false;
            if (bkdn != null)
            {
                // Hier kein default einsetzen, wenn es nicht passt!
                result = true;
                // The starting level list mirrors the project: main group, then upper group when
                // present, then the populated types of the selected service book. File labels then
                // overwrite these slots by position.
                if (Project.Hauptgruppen.Count > 0) _levelTyp.Add(PosTyp.Hg);
                if (Project.Obergruppen.Count > 0) _levelTyp.Add(PosTyp.Og);
                _levelTyp.AddRange(CurrentLb.Structure.GetPopulatedPosTypes());

                var i = 0;
                // A file with more levels than the starting list (its main and upper groups in a
                // project without them) gets a slot for each further level.
                void SetLevel(PosTyp typ)
                {
                    if (i < _levelTyp.Count)
                        _levelTyp[i] = typ;
                    else
                        _levelTyp.Add(typ);
                    i++;
                }
                var allTypes = new PosTyp().AllTypes;
                foreach (var bk in bkdn)
                {
                    // Index entries and untyped entries are not numbering levels and are skipped
                    // without consuming a level slot.
                    if (bk.type == default(BoQBkdnType) || bk.type == BoQBkdnType.Index)
                        continue;

                    var levelName = (bk.lblboqbkdn ?? "").ToLower();
                    // An empty label consumes a level slot but keeps the project's own type for
                    // it.
                    if (string.IsNullOrEmpty(levelName))
                    {
                        i++;
                        continue;
                    }

                    // An exact short-name match is tried first, then a substring match. A level
                    // label that matches neither leaves the default type in place and does not
                    // advance the index, so the following labels shift up one level.
                    var res = (PosTyp)allTypes.FirstOrDefault(pt => pt.ShortDisplay.Equals(levelName, StringComparison.OrdinalIgnoreCase));
                    if (res != null)
                    {
                        SetLevel(res);
                        continue;
                    }

                    res = (PosTyp)allTypes.FirstOrDefault(pt => pt.ShortDisplay.Contains(levelName, StringComparison.OrdinalIgnoreCase));
                    if (res != null)
                        SetLevel(res);
                    // The item level (GAEB 90 names it "Position") is the position level, as the
                    // export writes it.
                    else if (bk.type == BoQBkdnType.Item)
                        SetLevel(PosTyp.UngeteiltePosition);
                }

                // When the last level read is an undivided position, the level after it becomes
                // the follow-up position, so item numbers have a leaf level to split into.
                if (i > 0 && i - 1 < _levelTyp.Count && Equals(_levelTyp[i - 1], PosTyp.UngeteiltePosition))
                {
                    if (i < _levelTyp.Count)
                        _levelTyp[i] = PosTyp.Folgeposition;
                    else
                        _levelTyp.Add(PosTyp.Folgeposition);
                }

                // When the file's structure names no follow-up level, the level types are taken
                // from the chain of bases of the first existing follow-up position in the project.
                if (_levelTyp.All(x => !Equals(x, PosTyp.Folgeposition)))
                {
                    var pos = Project.Positions.FirstOrDefault(pos => Equals(pos.Typ, PosTyp.Folgeposition));
                    if (pos is not null)
                    {
                        for (int j = 1; j <= pos.GetLevel(); j++)
                            if (j - 1 < _levelTyp.Count)
                                _levelTyp[j - 1] = pos.GetBasePosition(j).Typ;
                    }
                }

                // One empty prefix per level. The prefixes are filled while walking the categories
                // and are read again when building item numbers.
                foreach (var p in _levelTyp) _prefix.Add("");

                if (ImportParams.CompatibilityMode)
                    //5.2.09: da die aktuell gewählte Struktur überschrieben wird, wird der einfache Modus verwendet 
                    _simplePreisImportMode = true;
                else if (_levelTyp.All(x => !Equals(x, PosTyp.Folgeposition)))
                {
                    if (ImportParams.ImportBieter && !ImportParams.ImportLv)
                    {
                        Ae.OnError("LV-Struktur", ErrorType.Warning, "Gelesene Struktur kann nicht auf das gegenständliche Projekt angewandt werden - schalte auf einfachen Modus.");
                        _simplePreisImportMode = true;
                    }
                    else
                    {
                        Ae.OnError("LV-Struktur", ErrorType.Fatal, "Ungültige Strukturdefinition");
                        result = false;
                    }
                }

                // Simple mode assigns prices sequentially, so only positions with a unit can
                // receive one.
                if (_simplePreisImportMode)
                    _mengenPositions = Project.Positions.Where(p => EinheitClass.IsSet(p.Einheit)).ToList();
            }
            return result;
        }

        /// <summary>
        /// Preise aus Gaeb Datei an Positionsobjekte übergeben
        /// </summary>
        /// <param name="boqBody">TGaebRoot.Award.BoQ.BoQBody</param>
        /// <param name="level">Ebene der Daten (beginnend bei 0)</param>
        private void SetzePreise_BoqBody(BoQBody boqBody, int level)
        {
            if (boqBody?.listObj != null)
                foreach (var obj in boqBody.listObj)
                {
                    var objType = obj.GetType();
                    // BoQCtgy 
                    if (objType.IsAssignableFrom(typeof(BoQCtgy)))
                    {
                        var boqCtgy = (BoQCtgy)obj;
                        // Category numbers are brought to the project's structure length for this
                        // level before they are stored as prefixes, so later lookups build the
                        // same keys the project uses.
                        var length = CurrentLb.Structure.GetStructureLength(level + 1, Project.Hauptgruppen.Count > 0, Project.Obergruppen.Count > 0);
                        boqCtgy.rnopart = NumToLength(boqCtgy.rnopart, length);
                        // Aktuelle Hierarchieebene setzen
                        if (_levelTyp.Count > level)
                        {
                            _prefix[level] = boqCtgy.rnopart;
                            if (Equals(_levelTyp[level], PosTyp.Hg))
                                _aktHg = Project.Hauptgruppen.GetHauptgruppeByNumber(_prefix[level]);
                            else if (Equals(_levelTyp[level], PosTyp.Og))
                                _currentOg = Project.Obergruppen.GetObergruppeByNumber(_prefix[level], _aktHg);
                            SetzePreise_BoqBody(boqCtgy.boqbody, level + 1); // Rekursion
                        }

                        // The group sum is assigned after recursion, once all items below it have
                        // been priced.
                        SetGroupSum(boqCtgy.rnopart, level, boqCtgy.totals); // ZwSen eintragen
                    }
                    else if (objType.IsAssignableFrom(typeof(Remark)) || objType.IsAssignableFrom(typeof(PerfDescr))) { continue; }
                    else if (objType.IsAssignableFrom(typeof(Item))) // Item
                    {
                        var boqItem = (Item)obj;
                        SetAngebotItem(boqItem, level);
                    }
                }
        }

        /// <summary>
        /// Prüft ob im übergegebenen String nur die Werte 0-9 enthalten sind 
        /// Wenn dieses der Fall ist und der CategoryRnoPart kürzer als die Struktur ist, wird 
        /// der String mit den leading Zeros aufgefüllt
        /// Wenn der String nicht numerisch ist, wird der String mit exakt der Länge der Struktur 
        /// wieder zurückgegebenn
        /// </summary>
        /// <param name="categoryRnoPart"> String mit der Fixlänge 2 auffüllen (default: "01" -> "0") </param>
        /// <returns> immer einen String </returns>
        private static string NumToLength(string categoryRnoPart, int numLength)
        {
            // An equal length is returned unchanged. A numeric value is zero-padded, e.g. "1" with
            // length 2 gives "01". Anything else is cut or padded to the exact length with
            // characters kept.
            if (categoryRnoPart.Length == numLength)
            {
                return categoryRnoPart;
            }
            // A number longer than the length is not shortened, because the D format only sets a
            // minimum width.
            if (int.TryParse(categoryRnoPart, out var res))
            {
                return res.ToString($"D{numLength}");
            }
            //5.3.37: die bisher allein angewendete Trim-Funktion hat das Zeichen '/' geschluckt, somit ist folgendes Lv nicht einladbar gewesen
            //      : Trim-Methode ist raus genommen worden, string wird auf die richtige Länge gebracht
            return ConvertUtils.StringToExactLength(categoryRnoPart, numLength);
        }

        /// <summary>
        /// Sets the pos number base off the position.
        /// </summary>
        /// <param name="lp">The lp.</param>
        /// <param name="rnoPart">The RNO part.</param>
        /// <param name="i">The type list iterator.</param>
        private void SetPosNumberBase(LeistungsPosition lp, string rnoPart, int i)
        {
            if (Equals(_levelTyp[i], PosTyp.Hg))
                lp.Hauptgruppe = _aktHg;
            else if (Equals(_levelTyp[i], PosTyp.Og))
                lp.Obergruppe = _currentOg;
            else if (Equals(_levelTyp[i], PosTyp.Lg))
                lp.Leistungsgruppe = rnoPart;
            else if (Equals(_levelTyp[i], PosTyp.Ulg))
                lp.Unterleistungsgruppe = rnoPart;
            else if (Equals(_levelTyp[i], PosTyp.UUlg))
                lp.UUnterleistungsgruppe = rnoPart;
            else if (Equals(_levelTyp[i], PosTyp.UuUlg))
                lp.UuUnterleistungsgruppe = rnoPart;
            else if (Equals(_levelTyp[i], PosTyp.UuuUlg))
                lp.UuuUnterleistungsgruppe = rnoPart;
            else if (Equals(_levelTyp[i], PosTyp.Grundposition) || Equals(_levelTyp[i], PosTyp.UngeteiltePosition))
                lp.Grundpositionsnummer = rnoPart;

        }

        /// <summary>
        /// Setzt den PosNummer- oder Langtext in Abhängigkeit von der Struktur
        /// Wird der Langtext gesetzt, wird die Leistungsbuch-Zuordnung beibehalten
        /// </summary>
        /// <param name="lp">Leistungsposition, an die die Positionsnummer übergeben werden soll </param>
        /// <param name="rnoPart">RNOPart-attribute</param>
        /// <param name="rnoIndex">Image-Index für Bieterzuordnung</param>
        /// <param name="level"></param>
        /// <param name="einheit">Einheit-Attribute. Wird gesetzt, wenn einheit bereits desekt</param>
        private void SetPosNumber(LeistungsPosition lp, string rnoPart, string rnoIndex, int level, bool einheit)
        {
            rnoPart = rnoPart.Replace(" ", "");
            // An item number that fills the base and the follow-up number, as the LV export writes
            // it ("010" for position 01 without follow-up, "01A" for its follow-up A), is split as
            // it stands.
            var undivided = level < _levelTyp.Count && (Equals(_levelTyp[level], PosTyp.UngeteiltePosition) || Equals(_levelTyp[level], PosTyp.Grundposition) && einheit)
                            && rnoPart.Length == CurrentLb.Structure.GetStructureLength(PosTyp.Grundposition) + CurrentLb.Structure.GetStructureLength(PosTyp.Folgeposition);
            var length = CurrentLb.Structure.GetStructureLength(level + 1, Project.Hauptgruppen.Count > 0, Project.Obergruppen.Count > 0);
            if (!undivided)
                rnoPart = NumToLength(rnoPart, length);

            // Setze Hirarchieebenen in der PosNummer abhängig vom type
            for (var i = 0; i < level; i++) SetPosNumberBase(lp, _prefix[i], i);

            lp.Leistungsbuch = _currentOg?.Leistungsbuch ?? Project.Positions.GetUsedLBs().FirstOrDefault() ?? CurrentLb;
            //5.3.02: irgendwann einmal gab es eine abweichende Behandlung der hier genannten Positionstypen
            if (level >= 5 || undivided || Equals(_levelTyp[level], PosTyp.None) || Equals(_levelTyp[level], PosTyp.Folgeposition))
            {
                var followLength = lp.Leistungsbuch.Structure.GetStructureLength(PosTyp.Folgeposition);
                // Wenn die Projektposition schon Folgepositionsnummern enthält, bzw. es eine United Position gibt, dann macht führende 0 den Key kaputt
                if (!undivided && !Project.Positions.Contains(lp.PosIndex + rnoPart + rnoIndex) && !OgUnitedRelationMap.ContainsKey(lp.UnitedPosIndex + rnoPart + rnoIndex) && followLength > 0)
                {
                    rnoPart = new string('0', followLength) + rnoPart;
                }
                var parentLength = lp.Leistungsbuch.Structure.GetStructureLength(PosTyp.Grundposition);
                lp.Grundpositionsnummer = rnoPart;

                if (parentLength < rnoPart.Length)
                {
                    lp.Grundpositionsnummer = rnoPart[..parentLength];
                }
                if (followLength > 0 && parentLength < rnoPart.Length)
                {
                    lp.Folgepositionsnummer = rnoPart[parentLength..];
                }
                // A follow-up part of "0" is cleared, so an unsplit position keeps an empty
                // follow-up number.
                if (lp.Folgepositionsnummer == "0")
                {
                    lp.Folgepositionsnummer = "";
                }
                if (!string.IsNullOrEmpty(rnoIndex))
                {
                    lp.Mehrfachkennzahl = rnoIndex;
                }
            }
            else if (Equals(_levelTyp[level], PosTyp.Grundposition) & einheit)
            {
                var followLength = lp.Leistungsbuch.Structure.GetStructureLength(PosTyp.Folgeposition);
                if (!Project.Positions.Contains(lp.PosIndex + rnoPart + rnoIndex) && !OgUnitedRelationMap.ContainsKey(lp.UnitedPosIndex + rnoPart + rnoIndex) && followLength > 0)
                {
                    rnoPart = new string('0', followLength) + rnoPart;
                }

                var parentLength = lp.Leistungsbuch.Structure.GetStructureLength(PosTyp.Grundposition);
                lp.Grundpositionsnummer = rnoPart;

                if (parentLength < rnoPart.Length)
                {
                    lp.Grundpositionsnummer = rnoPart[..parentLength];
                }
                if (followLength > 0 && parentLength < rnoPart.Length)
                {
                    lp.Folgepositionsnummer = rnoPart[parentLength..];
                }
            }
            else
            {
                SetPosNumberBase(lp, rnoPart, level);
            }
        }

        /// <summary>
        /// Tests if the position is already in project.
        /// </summary>
        /// <param name="rnoPart">The RNO part.</param>
        /// <param name="rnoIndex">Index of the RNO.</param>
        /// <param name="level">The level.</param>
        /// <param name="einheit">if set to <c>true</c> [einheit].</param>
        /// <param name="posCol">The position collection if the position is already in project.</param>
        /// <returns></returns>
        private bool FindPositionInProject(string rnoPart, string rnoIndex, int level, bool einheit, out List<Position> posCol)
        {
            posCol = new List<Position>();
            var lp = new LeistungsPosition();
            // ... neue Positionsnummer erzeugen noch ohne LB-Zuordnung ...
            SetPosNumber(lp, rnoPart, rnoIndex, level, einheit);
            // ... und existiet sie bereits ...
            PositionCollection poss;
            // In simple mode the number in the file is ignored. Items are matched in file order to
            // the project positions that have a unit, one by one, and every match is reported as a
            // warning so the user can check the pairing.
            if (_simplePreisImportMode)
            {
                // Once the list of unit-bearing positions is used up, each further item is
                // reported as unassignable.
                if (_mengenPositions.Count <= _simplePreisIterator)
                {
                    Ae.OnError("Positionszuordnung", ErrorType.Warning, "Position {0} aus Datenträger konnte nicht zugeordnet werden", lp.PrintPosNumber(false, "Z", false));
                    return false;
                }

                var pos = _mengenPositions[_simplePreisIterator];
                Ae.OnError("Positionszuordnung", ErrorType.Warning, "Position {0} aus Datenträger wurde {1} zugeordnet", lp.PrintPosNumber(false, "Z", false), pos.PrintPosNumber(false, "Z", false));
                posCol.Add(pos);
                _simplePreisIterator++;
                return true;
            }
            // ...wenn ja: Position gefunden - alles gut!
            if (Project.Positions.Contains(lp))
            {
                if (Project.Positions[lp.PosIndex] is LeistungsPosition p) posCol.Add(p);
                return true;
            }
            // ...wenn nein: zusätzlich prüfen ob es sich um eine Zusammenziehung handelt ...
            if (OgUnitedRelationMap.TryGetValue(lp.UnitedPosIndex, out poss))
            {
                foreach (Position pos in poss)
                {
                    if (pos is LeistungsPosition positionLeistungsPosition) posCol.Add(positionLeistungsPosition);
                }
                return true;
            }
            // ...wenn ja: wir möchten die fehlende Position dennoch angelegt bekommen...
            posCol.Add(lp);
            return false;
        }

        /// <summary>
        /// Preise werden von LB-Obergruppe-Leistungsposition-Bieter und verpackt in Preise-Classe der Position übergeben
        /// </summary>
        /// <param name="item"></param>
        /// <param name="level"></param>
        private void SetAngebotItem(Item item, int level)
        {
            if (FindPositionInProject(item.rnopart, item.rnoindex, level, item.up.HasValue, out var posCol))
            {
                foreach (Position pos in posCol)
                {
                    if (ValidateMengen(pos, item))
                    {
                        SetPreisToBieter(pos, item);
                        SetLuecken(pos, item);
                    }
                }
            }
            else
                Ae.OnError(posCol.FirstOrDefault()?.PrintPrefix(false, "Z") ?? "", ErrorType.Warning, "Positionspreis konnte keiner Position im Projekt zugeordnet werden!");
        }

        private static bool IsPauschalPosition(Position lp) => lp.Einheit.ToEinheitTyp() == EinheitTyp.Pa;

        private bool ValidateMengen(Position pos, Item item)
        {
            // Positions without a unit and items marked not offered are skipped entirely. A
            // quantity mismatch only warns and does not block the price.
            if (EinheitClass.IsSet(pos.Einheit) && item.notoffered != Yes.Yes)
            {

                if (IsPauschalPosition(pos))
                {
                    // A lump-sum position is expected to have quantity 1 in the file. The
                    // project's own quantity is not compared.
                    if (item.qty is not null && item.qty.Value != 1)
                        Ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Warning, "Pauschalposition hat Menge {0} ungleich 1.0!", item.qty.Value);
                }
                else if (item.qty is not null && pos.Menge.GetSum(pos.Einheit, Dc.Config.Mro) != item.qty.Value)
                    Ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Warning, "Die eingelesene Menge {0} stimmt nicht mit der Menge im Projekt {1} überein", item.qty.Value, pos.Menge.GetSum(pos.Einheit, Dc.Config.Mro));

                return true;
            }
            return false;
        }

        private void SetPreisToBieter(Position pos, Item item)
        {
            var pp = new PositionPreis(pos);
            // For lump-sum positions the price is divided by the project quantity, so that
            // quantity times unit price still equals the lump sum. Example: quantity 4 and price
            // 1000 store 250. A zero quantity keeps the factor 1.
            var pauschalFactor = decimal.One;
            if (IsPauschalPosition(pos))
            {
                var pauschalMenge = pos.Menge.GetSum(pos.Einheit, Dc.Config.Mro);
                if (pauschalMenge != decimal.Zero)
                    pauschalFactor = decimal.One / pauschalMenge;
            }
            if (item.up.HasValue && !item.upcomp1.HasValue && !item.upcomp2.HasValue && !item.upcomp3.HasValue) // kein Preisanteil, nur Einheitspreis
            {
                // Only these exchange types warn when a unit price arrives without components
                // although components are declared.
                if (_preisanteile > 0 && (_gaebType == GaebDef.DP.D80 || _gaebType == GaebDef.DP.D81
                    || _gaebType == GaebDef.DP.D83 || _gaebType == GaebDef.DP.D85 || _gaebType == GaebDef.DP.D89))
                    // ...und Fehler, wenn VERGABEn nur Einheitspreis verlangt, VERGABE2 jedoch auch Preisanteile geliefert wurden            
                    Ae.OnError(pos.PrintPrefix(false, "Z"), ErrorType.Warning, "Nur Einheitspreis angegeben, obwohl im Datenträger {0} Preisanteile definiert sind!", _preisanteile);
                pp.SetPreisanteil(1, item.up == 0 ? 0 : item.up.Value * pauschalFactor);
            }
            else // mit Preisanteilen...
            {
                bool success = false;
                if (_preisanteile == 0 && (item.upcomp1.HasValue || item.upcomp2.HasValue || item.upcomp3.HasValue))
                {
                    //...Warnung, wenn VERGABE1 keine Preisanteile verlangt, VERGABE2 jedoch schon
                    if (_gaebType == GaebDef.DP.D80 || _gaebType == GaebDef.DP.D81 || _gaebType == GaebDef.DP.D83
                        || _gaebType == GaebDef.DP.D85 || _gaebType == GaebDef.DP.D89)
                        Ae.OnError(pos.PrintPrefix(false, "Z"),
                                   ErrorType.Warning,
                                   "Preisanteile angegeben, obwohl im Datenträger keine definiert sind!", _preisanteile);
                    // When the file declares no components but gives both a unit price and
                    // components, a positive unit price is taken as the single component and the
                    // components are ignored.
                    if (item.up > 0)
                    {
                        pp.SetPreisanteil(1, item.up == 0 ? 0 : item.up.Value * pauschalFactor);
                        success = true;
                    }
                }
                if (!success) //5.3.47: falls Einheitspreis bereits importiert wurde, auf die Überprüfung verzichten
                {
                    if (item.upcomp1.HasValue)
                        pp.SetPreisanteil(1, item.upcomp1 == 0 ? 0 : item.upcomp1.Value * pauschalFactor);
                    if (item.upcomp2.HasValue)
                        pp.SetPreisanteil(2, item.upcomp2 == 0 ? 0 : item.upcomp2.Value * pauschalFactor);
                    // A third component is taken only when the file declares at least three.
                    if (_preisanteile >= 3 && item.upcomp3.HasValue)
                        pp.SetPreisanteil(3, item.upcomp3 == 0 ? 0 : item.upcomp3.Value * pauschalFactor);
                }
            }
            if (item.discountpcnt.HasValue && item.discountpcnt != 0)
            {
                // An item discount in percent scales the whole price. Example: 5 percent
                // multiplies by 0.95.
                pp.MultiplyPreis(1 - item.discountpcnt.Value / 100);
            }
            // The price replaces any earlier one for the same position, so duplicate items in the
            // file keep the last value.
            Project.LocalBieter.ProjectPreise[pos.PosIndex] = pp;
        }

        private static bool IsBieterluecke(Positionsluecke pl)
        {
            // A bidder gap is an Ab gap that is still empty, or any Bl or Bo gap.
            if (Equals(pl.Typ, LueckenType.Ab))
            {
                if (string.IsNullOrEmpty((string)pl.Text))
                    return true;
            }
            else if (Equals(pl.Typ, LueckenType.Bl) || Equals(pl.Typ, LueckenType.Bo))
                return true;
            return false;
        }

        private static bool HasBieterluecken(PositionslueckenList plTempList)
        {
            if (plTempList != null)
            {
                foreach (var t in plTempList)
                {
                    bool isBLuecke = IsBieterluecke(t);
                    if (isBLuecke) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Setzt den bzw. die Langtexte aus der Einlesedatei im internen Format
        /// </summary>
        /// <param name="item">Objekt Item aus der Einlesedatei</param>
        /// <param name="listKt">Wird auf komplette Kurztextliste gesetzt, wenn in der Einlesedatei vorhanden</param>
        /// <param name="listLt">Wird auf komplette Langtextliste gesetzt, wenn in der Einlesedatei vorhanden</param>
        private void HoleLuecken(Item item, out PositionslueckenList listKt, out PositionslueckenList listLt)
        {
            listKt = listLt = null;
            if (item.description?.completetext != null)
            {
                if (item.description.completetext.outlinetext != null)
                {
                    AvaText.Gaeb.Import.ToInternal(item.description.completetext.outlinetext.outltxt, ParseParams, null, out listKt);
                }
                AvaText.Gaeb.Import.ToInternal(item.description.completetext.detailtxt, ParseParams, null, out listLt);
            }
        }

        private void SetLuecken(Position pos, Item item)
        {
            PositionslueckenList currLuecken = pos.Positionsluecken;
            if (HasBieterluecken(currLuecken))
            {
                PositionslueckenList tempListKt, tempListLt;
                HoleLuecken(item, out tempListKt, out tempListLt);
                // - lässt sich der LangText Editor nur mit Langtext öffnen, steht der KurzText auf ''
                // - jedesmal wenn der Kurztext geändert wird, wird automatisch auch der Langtext gesetzt
                // Problem: Wenn der Lv-Ersteller bereits einen Langtext vorbelegt hat, wird der durch half Kurztext überschrieben
                // Im Recover ist es an dieser Stelle nicht möglich festzustellen ob der LVers an dieser Stelle einen Text hinzugefügt hat
                // Da im GAEB keine Reihenfolge existiert, werden an dieser Stelle die Texte 1:1 in den Datenbaum übernommen
                if (tempListLt != null)
                {
                    var j = 1;
                    foreach (var lp in currLuecken)
                    {
                        if (IsBieterluecke(lp))
                        {
                            var i = 1;
                            // The short and long text lists are matched by ordinal, not by
                            // content: the j-th gap of the position receives the text of the j-th
                            // gap in the file, and only when both are bidder gaps. The counters
                            // count every gap, so a differing number of non-bidder gaps before a
                            // bidder gap shifts the pairing.
                            foreach (var ptl in tempListLt)
                            {
                                if (IsBieterluecke(ptl) && (i == j)) lp.Text = ptl.Text;
                                i++;
                            }
                        }
                        j++;
                    }
                }

                // The short-text pass runs after the long-text pass, so where both lists hold a
                // bidder gap at the same index, the short-text value wins.
                if (tempListKt != null)
                {
                    var j = 1;
                    foreach (var lp in currLuecken)
                    {
                        if (IsBieterluecke(lp))
                        {
                            var i = 1;
                            foreach (var ptl in tempListKt)
                            {
                                if (IsBieterluecke(ptl) && (i == j)) lp.Text = ptl.Text;
                                i++;
                            }
                        }
                        j++;
                    }
                }
            }
        }

        /// <summary>
        /// Übergibt die Endsummen an den BieterClass
        /// Bei der Angebotsendsumme wird Gesamtsumme, Netto, Brutto und Summe aller
        /// Nachlässe an die Summenliste angehängt.
        /// siehe auch TestGAEB.AngebotGesamtpreis etc.
        /// </summary>
        /// <param name="total">Objekt der Gesamtangebotssumme(BoQInfo.BoQInfo_LC.Totals)</param>
        private void SetLvSum(Totals total)
        {
            if (total != null)
            {
                // The overall LV total is recorded without a position, which marks it as the offer
                // total.
                SetPositionSum(null, total);
            }
        }

        /// <summary>
        /// Setzt Gruppensummen (Lv-Abschnitt)
        /// </summary>
        /// <param name="rnoPart">Zu bearbeitende Position</param>
        /// <param name="level">Eben in der der Abschnitt ist</param>
        /// <param name="total">Objekt Totals aus BieterClass</param>
        private void SetGroupSum(string rnoPart, int level, Totals total)
        {
            if (total != null && !_simplePreisImportMode)
            {
                // Nur wenn der Abschnitt im LV nummeriert ist, kann es zugeordenet werden
                // Ist der Abschnitt nicht nummeriert wird für die rnoPart "", demzufolge
                // keine entsprechende Position gefunden
                // Da es Positionen gibt die als Position aber auch als Abschnitt angelegt sind
                // ist es möglich dass mehrere Nummern zurück gegeben werden
                if (FindPositionInProject(rnoPart, null, level, false, out List<Position> posCol))
                {
                    foreach (var pos in posCol)
                    {
                        SetPositionSum(pos, total);
                    }
                }               
                else if (posCol.Count > 0)
                {
                    Ae.OnError(posCol.FirstOrDefault()?.PrintPrefix(false, "Z") ?? "", ErrorType.Error, "Gruppensumme kann nicht zugeordnet werden!");                    
                }
            }
        }

        private void SetPositionSum(Position pos, Totals total)
        {
            if (total.total.HasValue) // Gesamtsumme
            {
                // 'NUR' die Summe übergeben, da die Liste die Summenart berücksichtigt
                var kp = new Kontrollpreis(pos, Kontrollpreis.SumType.TotalSumWithOutDiscount, total.total.Value);
                Project.LocalBieter.Kontrollsummen.Add(kp);
            }

            //5.3.07: die Nachlässe wurden vor den gleichen berechneten Summen berücksichtigt: Reihenfolge geändert
            Nachlass discount = null;
            //5.3.03: Achtung, -1 aus Bieter-TestSchutz übernehmen
            if (total.discountpcnt.HasValue && total.discountpcnt != 0)
            {
                discount = new Nachlass(pos, total.discountpcnt.Value * -1, false);
            }
            else if (total.discountamt.HasValue && total.discountamt != 0)
            {
                discount = new Nachlass(pos, total.discountamt.Value, true);
            }
            if (discount != null)
            {
                Project.LocalBieter.Discounts.Add(discount);
            }
        }
    }
}
