/*
 * Collects and prepares the data for printing an LV position report. The constructor copies the
 * report parameters, keeps the positions that are in the current calculation group (or all of them
 * when unused positions are printed) and gathers the tax entries those positions need. The
 * overridden base hooks then narrow Positions, turn them into print rows and build the
 * Leistungsbuch texts, the quantity protocols and the summary settings. Print rows are built
 * either grouped by cost group or in LV order, and the choice sets Sp. Sp must exist before
 * CreateZusammenstellungen runs, and InitLayout combines Positions, the quantity protocol and the
 * unit column widths.
 */
using LanbeVio.AvaText.DevX;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Properties;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanbeVio.Reporting.ReportData
{
    /// <summary>
    ///     Klasse mit private und protected Methoden für den PositionReport eines LVs
    /// </summary>
    public abstract class PositionReportDataLv : PositionReportData
    {
        #region Felder & Properties

        public readonly PositionsLueckenDictionary PositionsLuecken;

        /// <summary>
        /// The new modifier hides the base member of the same name, so code holding this object as
        /// PositionReportData reads the base field, not this one; the same holds for
        /// PreisleistePreisCur2.
        /// </summary>
        public new SortedDictionary<int, PreisleistePreisData> PreisleistePreis;

        public new SortedDictionary<int, PreisleistePreisData> PreisleistePreisCur2;

        /// <summary>
        /// Filled in AfterInitPositions with one RTF text per Leistungsbuch, keyed by its number;
        /// it stays null when there are no print rows.
        /// </summary>
        public Dictionary<string, string> LeistungsbuchVorbestimmungen;

        public readonly string SchlusstextPath;

        /// <summary>
        ///     Tax dictionary: tax rate (as string) to description
        /// </summary>
        public TaxCollection Taxes;

        /// <summary>
        /// Left unset here; derived classes fill it through CreateZusammenstellungen, and
        /// ZusammenstellungenCur2 is filled only for a second currency.
        /// </summary>
        public ZusammenstellungHeaderDataCollection Zusammenstellungen;
        public ZusammenstellungHeaderDataCollection ZusammenstellungenCur2;

        public Mengenberechnung Mb;

        public string Angebotsfrist { get; set; }

        public string Preisbasis { get; set; }

        public string CurrencyPrint { get; set; }

        /// <summary>
        /// Assigned in InitPrintPositions and read by CreateZusammenstellungen, so summaries can
        /// only be built after the print rows exist.
        /// </summary>
        public SumLayoutStructure Sp;

        // View values
        protected LvProjectData? Project;

        /// <summary>
        /// Replaced more than once: built in the constructor, pruned by calc group, then rebuilt by
        /// FilterPositions.
        /// </summary>
        protected PositionCollection Positions;

        protected readonly AvaDateTime PreisbasisDate;
        protected readonly AvaDateTime AngebotsfristDate;

        /// <summary>
        /// The same object as the base Dp, kept as the LV-specific type so its LV settings can be
        /// read without casting.
        /// </summary>
        private readonly DruckParamsPositionLv _dp;

        /// <summary>
        /// The full position collection, indexed by PosIndex when each print row looks up its
        /// quantity calculation.
        /// </summary>
        private readonly PositionCollection _positionsOriginal;

        #endregion

        #region Constructor

        /// <summary>
        ///     Konstruktor
        /// </summary>
        /// <param name="prp">
        ///     Parameters for generation of positions report
        /// </param>
        protected PositionReportDataLv(PositionReportParamsLv prp) : base(prp)
        {
            // When the error object already reports failure, the constructor stops here and leaves
            // Positions, _dp and the other fields unset.
            if (!Ae.IsSuccessful(true))
            {
                return;
            }

            // A parameter object of the wrong type becomes null through the as-cast and is
            // rejected at once.
            _dp = prp.Dp as DruckParamsPositionLv;
            if (_dp == null)
            {
                throw new ArgumentNullException(Resources.PositionReportData_ExceptionInvalidConfigLoaded);
            }

            Msp.CalcGroups = [prp.CurrentVg];
            // The rounding from the parameters applies only when it is enabled; otherwise the
            // default calculation rounding is used.
            Msp.Mro = prp.Mro.EnableRound ? prp.Mro : SettingsMengenRounding.DefaultCalcRounding;
            Preisanteile = 1;

            Positions = [];
            PositionsLuecken = prp.PosLuecken;
            _positionsOriginal = prp.PositionsOriginal;

            Project = prp.Project;
            Clv = prp.Clv;
            PreisbasisDate = prp.PreisbasisDate;
            AngebotsfristDate = prp.AngebotsfristDate;
            SchlusstextPath = prp.SchlusstextPath;
            Mb = prp.Mb;

            Taxes = [];

            // The loop walks Clv.Positions, not PositionsOriginal, and handles both selection and
            // tax collection in one pass.
            foreach (Position pos in Clv.Positions)
            {
                if (_dp.PrintUnusedPositions || pos.IsPosInCalcGroup(Msp))
                {
                    Positions.Add(pos);
                }
                // Only positions with a unit add a tax. The id is formatted with no decimals, so
                // 19 becomes "19", and it is added only if it is not yet present and exists in the
                // parameters' tax list.
                if (EinheitClass.IsSet(pos.Einheit) && !Taxes.Contains(pos.TaxId.ToString("0")) && prp.Taxes.Contains(pos.TaxId.ToString("0")))
                {
                    Taxes.Add(prp.Taxes[pos.TaxId]);
                }
            }
            // With an active calc group, the filtered collection is passed through
            // RemoveNoPositionGroupsFromPosCollection.
            if (Msp.CalcGroup != null)
            {
                Positions = Positions.RemoveNoPositionGroupsFromPosCollection();
            }

            Preisanteile = prp.Preisanteile;
            CurrencyPrint = Resource.GetCurrencyHeaderString
                (
                    LocalizationManager.GetCurrencyById(_dp.Currency),
                    LocalizationManager.GetCurrencyById(_dp.SecondCurrency),
                    _dp,
                    _dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First
                );
            // The right header text is set only when the price-base date is valid; otherwise the
            // base value stays.
            if (PreisbasisDate.IsValid())
            {
                RightHeaderInfo = Resource.GetPreisbasisDateString(PreisbasisDate,
                    _dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First);
            }
        }

        #endregion

        #region Public Methods

        public override void InitLayout()
        {
            // The largest report price comes from Clv and falls back to 0 when there is no Clv.
            PrintLayoutData layoutData = new(this, null, Positions, Config, Dp, Clv?.GetMaxPreisReportValue() ?? 0M)
            {
                PreisbasisDate = PreisbasisDate,
                AngebotsfristDate = AngebotsfristDate
            };

            // Create MbData
            MblDataCollection? mbd = ReportDataCreator.CreateMbProtokoll(Mb, new DruckParamsMbProtocol
            {
                PrintElementFormulaComponents = true,
                Mode = MbProtocolMode.Position
            }, new AvaError("silent"));
            layoutData.InitMengenberechnung(mbd);

            LayoutParamsPositionLv lp = new(new PosNumberPrintStructure(Positions, _dp.PrintOgUnited), layoutData, _dp, Resource);
            // Column widths for quantity and price are adjusted only when unit data exists.
            if (MengeEinheit != null)
            {
                lp.MengeEinheit.SetLengthPrefix(MengeEinheit.Values);
                lp.SetLengthMengePreis();
            }
            Layout = lp;
        }

        #endregion

        #region Protected Methods

        protected override SortedDictionary<int, MengeEinheitData> InitMengeEinheitData()
        {
            return ReportDataCreator.ReportMengeEinheit(PositionsPrint, _dp);
        }

        /// <summary>
        /// Builds one quantity calculation per print row, keyed by the row's Id. Adding a duplicate
        /// Id to the SortedDictionary throws.
        /// </summary>
        protected override SortedDictionary<int, MblDataCollection> InitMengenberechnungData()
        {
            SortedDictionary<int, MblDataCollection> mbds = [];
            foreach (PositionData pd in PositionsPrint)
            {
                if (pd.HasEinheit == false)
                {
                    continue; // leerzeile ohne einheit -> bekommt auch keine mengenberechnung
                }

                // The source position is looked up in the unfiltered collection by the row's
                // PosIndex, so rows whose position was filtered out still find it.
                MblDataCollection reportMengenberechnung = ReportDataCreator.ReportMengenberechnungSinglePos(
                    Mb,
                    _positionsOriginal[pd.PosIndex],
                    Msp.Mro,
                    _dp,
                    Ae);
                List<MblData>? mbdList = reportMengenberechnung.Data;
                // Rows whose calculation yields no lines get no entry, so callers must expect
                // missing keys.
                if (mbdList is not null && mbdList.Any())
                {
                    mbds.Add(pd.Id, reportMengenberechnung);
                }
            }
            return mbds;
        }

        protected override List<Obergruppe> InitSupLevel1()
        {
            // Each Obergruppe appears once, even when several Og positions refer to it;
            // InitSupLevel2 does the same for Hauptgruppen.
            return Positions.Where(pos => pos.Typ == PosTyp.Og).Select(p => p.Obergruppe).Distinct().ToList();
        }

        protected override List<Hauptgruppe> InitSupLevel2()
        {
            return Positions.Where(pos => pos.Typ == PosTyp.Hg).Select(p => p.Hauptgruppe).Distinct().ToList();
        }

        /// <summary>
        ///     Liste mit allen Positionen die zur Erstellung von Zwischensummen verfügbar sind.
        /// </summary>
        protected List<TextIndexClass> InitSumAblePositions()
        {
            return Positions.Select(p => (TextIndexClass)p).ToList();
        }

        protected override List<Leistungsbuch> InitLbs()
        {
            // Positions without a Leistungsbuch are skipped, and duplicates are removed.
            return Positions.Where(pos => pos.Leistungsbuch != null).Select(pos => pos.Leistungsbuch).Distinct().ToList();
        }

        protected override void FilterPositions()
        {
            PositionCollection positions = Positions;
            Positions = [];

            // Check if able to add pos to lv positions
            foreach (Position pos in positions)
            {
                // Since && binds tighter than ||, a position is kept if it is not a Grundposition,
                // or has a Stichwort, or long text is printed and (the mode is not OnlyZPos or it
                // is a Zusatzposition). For example, a Grundposition with an empty Stichwort is
                // dropped under NoLangtext and kept under OnlyZPos only if it is a Zusatzposition.
                if (pos.Typ != PosTyp.Grundposition || !string.IsNullOrEmpty(pos.Stichwort) ||
                    _dp.PrintModeLangtext != PrintContentLangtext.NoLangtext && (_dp.PrintModeLangtext != PrintContentLangtext.OnlyZPos || pos.IsZusatzposition))
                {
                    Positions.Add(pos);
                }
            }
        }

        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();
            // With no print rows, the method returns before LeistungsbuchVorbestimmungen is
            // created, so it stays null.
            if (PositionsPrint.Count == 0)
            {
                return;
            }

            DruckParamsPositionLv dp = (DruckParamsPositionLv)Dp;
            LeistungsbuchVorbestimmungen = [];

            // One set of parse parameters is shared by all Leistungsbuch texts and takes its
            // justification and format from the print settings.
            ParseParamsDevX ipd = new(Dc.ConfigPrg, new IRefItem("Lb-Bestimmungen"), Ae) { JustifyText = Dp.LangtextJustified };
            ipd.SetPrintFormatObject(dp.FLangtext);
            foreach (Leistungsbuch lb in Leistungsbuecher)
            {
                // Dictionary.Add throws if two Leistungsbücher share a number.
                LeistungsbuchVorbestimmungen.Add(lb.Nummer, AvaText.Global.InternalToDevXRtf(new(), lb.LbBestimmungen, ipd));
            }

            // Set prints for summary bars for single use
            if (PositionsPrint[0].Typ == PosTyp.Hg)
            {
                if (PositionsPrint.Count(pos => pos.Typ == PosTyp.Hg) == 1)
                {
                    if (Clv == null || !Clv.Cd.Discounts.Contains(PositionsPrint.First(pos => pos.Typ == PosTyp.Hg).PosIndex))
                    {
                        dp.PrintHgSumme = false;
                    }
                }
            }

            if (PositionsPrint[0].Typ == PosTyp.Og)
            {
                if (PositionsPrint.Count(pos => pos.Typ == PosTyp.Og) == 1)
                {
                    if (Clv == null || !Clv.Cd.Discounts.Contains(PositionsPrint.First(pos => pos.Typ == PosTyp.Og).PosIndex))
                    {
                        dp.PrintOgSumme = false;
                    }
                }
            }

            if (PositionsPrint[0].Typ == PosTyp.Lg)
            {
                if (PositionsPrint.Count(pos => pos.Typ == PosTyp.Lg) == 1)
                {
                    if (Clv == null || !Clv.Cd.Discounts.Contains(PositionsPrint.First(pos => pos.Typ == PosTyp.Lg).PosIndex))
                    {
                        dp.PrintLgSumme = false;
                    }
                }
            }
        }

        /// <summary>
        /// Builds one summary per group row that Sp selects from the print data, then appends the
        /// end summary.
        /// </summary>
        protected virtual ZusammenstellungHeaderDataCollection CreateZusammenstellungen()
        {
            PositionDataCollection zusPositions = GetZusammenstellungPositionenFromPrintPositionen(Positions, Sp, false);
            ZusammenstellungHeaderDataCollection zusammenstellungen = [];

            // Create Zusammenstellung for every hg/og/lg etc.
            foreach (PositionData zusPos in zusPositions)
            {
                // Linetype 1 is the default; 2 marks a level whose summary is switched on. A type
                // or cost-group level not listed keeps 1.
                int linetype = 1;
                if (!_dp.PrintByKgs)
                {
                    if (zusPos.Typ == PosTyp.Hg)
                    {
                        linetype = _dp.PrintHgZusammenstellung ? 2 : 1;
                    }
                    else if (zusPos.Typ == PosTyp.Og)
                    {
                        linetype = _dp.PrintOgZusammenstellung ? 2 : 1;
                    }
                    else if (zusPos.Typ == PosTyp.Lg)
                    {
                        linetype = _dp.PrintLgZusammenstellung ? 2 : 1;
                    }
                    else if (zusPos.Typ == PosTyp.Ulg)
                    {
                        linetype = _dp.PrintUlgZusammenstellung ? 2 : 1;
                    }
                    else if (zusPos.Typ == PosTyp.UUlg)
                    {
                        linetype = _dp.PrintL3Zusammenstellung ? 2 : 1;
                    }
                    else if (zusPos.Typ == PosTyp.UuUlg)
                    {
                        linetype = _dp.PrintL4Zusammenstellung ? 2 : 1;
                    }
                }
                else
                {
                    // In cost-group mode the line type depends on the group's level: level 1 or 2
                    // follows its own summary flag, and deeper levels keep 1.
                    linetype = KostengruppenManager.GetKostengruppe(zusPos.Kostengruppe).Level switch
                    {
                        1 => _dp.PrintKgL1Zusammenstellung ? 2 : 1,
                        2 => _dp.PrintKgL2Zusammenstellung ? 2 : 1,
                        _ => linetype,
                    };
                }

                zusammenstellungen.Add(new ZusammenstellungHeaderData(zusPos.Id, zusPositions, linetype, this, _dp));
            }

            // The end summary is built from a second selection with the final flag set to true,
            // and it is always added last.
            zusammenstellungen.Add(CreateEndZusammenstellung(GetZusammenstellungPositionenFromPrintPositionen(Positions, Sp, true), Msp.CalcGroups));
            return zusammenstellungen;
        }

        protected override PositionDataCollection InitPrintPositions()
        {
            PositionDataCollection pd;
            // Cost-group mode builds Sp from groups and the selected cost-group file, and fills
            // the table of contents from cost-group headings. The other mode builds Sp from
            // groups, Leistungsbücher and all summable positions, and uses position types for the
            // table of contents.
            if (_dp.PrintByKgs)
            {
                Dictionary<Kostengruppe, List<string>> settings = ProcessLvByKg();

                Sp = new SumLayoutStructure(new PosNumberPrintStructure(Hauptgruppen, Obergruppen, _dp.PrintOgUnited, KostengruppenManager.SelectedKgFile), _dp);
                pd = ReportDataCreator.ReportLeistungspositionenByKostengruppen(Dc, Project, Ptt, Positions, settings, PositionsLuecken, Msp.CalcGroup as Variantengruppe, _dp, Ae);

                SetTableOfContentsKg(pd);
            }
            else
            {
                Sp = new SumLayoutStructure(new PosNumberPrintStructure(Hauptgruppen, Obergruppen, Leistungsbuecher, InitSumAblePositions(), _dp.PrintOgUnited, null), _dp);

                List<Position> sort = SortPositionsLv();
                pd = ReportDataCreator.ReportLeistungspositionen(Dc, Project, Ptt, sort, PositionsLuecken, Msp.CalcGroup as Variantengruppe, _dp, Structure.Unstructured, Ae);

                SetTableOfContentsPosTyp(pd, _dp);
            }

            return pd;
        }

        /// <summary>
        /// Maps each cost group to the PosIndex values that will be printed under it, with parent
        /// groups added as their sum settings require.
        /// </summary>
        private Dictionary<Kostengruppe, List<string>> ProcessLvByKg()
        {
            Kostengruppe defaultKg = Kostengruppe.NotAssignedToAnyKg();

            Dictionary<Kostengruppe, List<string>> kg = [];
            foreach (Position pos in Positions.ToList())
            {
                // Only Leistungspositionen with a unit are grouped; positions without a cost group
                // go to the "not assigned" group.
                if (!EinheitClass.IsSet(pos.Einheit))
                {
                    continue;
                }

                if (pos is not LeistungsPosition gp)
                {
                    continue;
                }

                Kostengruppe nextKg = KostengruppenManager.GetKostengruppe(gp.Kostengruppe) ?? defaultKg;
                if (kg.TryGetValue(nextKg, out List<string> value))
                {
                    value.Add(gp.PosIndex);
                }
                else
                {
                    kg.Add(nextKg, [gp.PosIndex]);
                }
            }

            // Sort kgs
            List<string> sortedKgNumbers = kg.Keys.Select(kg => kg.Nummer).ToList();
            // Numbers are sorted as strings with the default comparer.
            sortedKgNumbers.Sort();
            Dictionary<Kostengruppe, List<string>> sortedGroups = [];
            foreach (string kgKey in sortedKgNumbers)
            {
                if (defaultKg.Nummer == kgKey)
                {
                    sortedGroups.Add(defaultKg, kg[defaultKg]);
                    continue;
                }

                Kostengruppe kgCur = KostengruppenManager.GetKostengruppe(kgKey);
                // The level-2 parent is found by clearing Level3, and the level-1 parent by
                // clearing Level2 as well, then looking each number up again.
                Kostengruppe kg2 = new(kgCur) { Level3 = "" };
                kg2 = KostengruppenManager.GetKostengruppe(kg2.Nummer);
                Kostengruppe kg1 = new(kgCur)
                {
                    Level3 = "",
                    Level2 = ""
                };
                kg1 = KostengruppenManager.GetKostengruppe(kg1.Nummer);
                // A parent is added once, with its own positions or an empty list, when its sum is
                // enabled. It is added while its first child is handled, so it comes before that
                // child.
                if (kgCur.Level >= 1 && _dp.PrintKgL1Sum && !sortedGroups.ContainsKey(kg1))
                {
                    sortedGroups.Add(kg1, !kg.TryGetValue(kg1, out List<string> value) ? [] : value);
                }
                if (kgCur.Level >= 2)
                {
                    if (_dp.PrintKgL2Sum)
                    {
                        if (!sortedGroups.ContainsKey(kg2))
                        {
                            sortedGroups.Add(kg2, !kg.TryGetValue(kg2, out List<string> value) ? [] : value);
                        }
                    }
                    else if (_dp.PrintKgL1Sum && kgCur.Level == 2)
                    {
                        // For a level-2 group, clearing Level3 gives the group itself, so with
                        // only level-1 sums its positions are merged into the level-1 list.
                        sortedGroups[kg1].AddRange(kg[kg2]);
                    }
                }

                // A level-3 group gets its own entry only with level-3 sums. Otherwise its
                // positions go to the level-2 list or, failing that, the level-1 list. For
                // example, with level-1 and level-3 sums on and level-2 off, the keys are the
                // level-1 parent and then the level-3 group.
                if (kgCur.Level == 3)
                {
                    if (_dp.PrintKgL3Sum)
                    {
                        if (!sortedGroups.ContainsKey(kgCur))
                        {
                            sortedGroups.Add(kgCur, !kg.TryGetValue(kgCur, out List<string> value) ? [] : value);
                        }
                    }
                    else if (_dp.PrintKgL2Sum)
                    {
                        sortedGroups[kg2].AddRange(kg[kgCur]);
                    }
                    else if (_dp.PrintKgL1Sum)
                    {
                        sortedGroups[kg1].AddRange(kg[kgCur]);
                    }
                }
            }
            return sortedGroups;
        }

        private void SetTableOfContentsKg(PositionDataCollection pd)
        {
            TableOfContents = [];
            // Only heading rows (empty PosIndex) of level 1 and 2 enter the table of contents,
            // captioned with their cost group number and keyword.
            foreach (PositionData position in pd.Where(desc => string.IsNullOrEmpty(desc.PosIndex) && desc.Level <= 2))
            {
                TableOfContentsData tempTocd = new(position.Id, position.Level) { Caption = position.Kostengruppe + " " + position.Stichwort };

                TableOfContents.Add(position.Id, tempTocd);
            }
        }

        protected List<Position> SortPositionsLv()
        {
            // Returns a new list in the current order of Positions; no reordering takes place.
            return Positions.ToList();
        }

        private ZusammenstellungHeaderData CreateEndZusammenstellung(PositionDataCollection zusPositions, List<ICalcGroup> cgList)
        {
            // The end summary uses Id -1 and line type 7 when end-summary printing is enabled,
            // otherwise 1.
            ZusammenstellungHeaderData endZus = new(-1, zusPositions, _dp.SettingsEndZus.PrintEndZusammenstellung ? 7 : 1, this, _dp);
            endZus.InitEndZusammenstellungHeader(Taxes, Clv, cgList, _dp, Resource);
            return endZus;
        }

        #endregion
    }
}
