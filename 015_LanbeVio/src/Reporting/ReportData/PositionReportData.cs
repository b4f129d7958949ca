/*
 * Prepares the data that position-based reports print. A subclass supplies group levels, print
 * positions, quantities and quantity calculations through virtual hooks, and InitPositions runs
 * them in a fixed order before deriving the page breaks and the maximum level. The constructor
 * copies print parameters and config, but it stops early when the shared error handler already
 * reports failure; Structure then stays null, which InitPositions checks so that it does nothing.
 * Price, discount and currency lookups all delegate to Clv, which the constructor does not set, so
 * it must be assigned before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.ReportData
{
    public abstract class PositionReportData : HeaderData
    {
        public CalculatedLeistungsverzeichnis Clv;
        /// <summary>
        /// Quantity selection used for every price lookup. PrintByKg switches GetPreis from
        /// per-position sums to per-Kostengruppe sums.
        /// </summary>
        public MengenSelectParams Msp;
        protected List<Hauptgruppe> Hauptgruppen;
        protected List<Obergruppe> Obergruppen;
        protected List<Leistungsbuch> Leistungsbuecher;
        public PositionDataCollection PositionsPrint;
        public SortedDictionary<int, TableOfContentsData> TableOfContents;
        public SortedDictionary<int, MengeEinheitData> MengeEinheit;
        public SortedDictionary<int, MblDataCollection> Mengenberechnung;
        /// <summary>
        /// Maps the Id of the position printed just before a form-feed position to 1.
        /// AfterInitPositions rebuilds it.
        /// </summary>
        public SortedDictionary<int, int> PageBreaks;
        public ReportStructure Structure;
        public List<MultiColumnData> MultiColHeader;
        public ProjectConfig Config;
        public int Preisanteile;
        public PreisanteilNames PreisanteilNames;
        private readonly DruckParamsPosition _dp;

        public string PrintCurrency { get; set; }

        protected PositionReportData(PositionReportParams prp) : base(prp.Dc, prp.Ptt, prp.Dp, prp.HeaderInfo, prp.Ae)
        {
            // On an earlier failure no field below is set, and the null Structure makes
            // InitPositions return at once.
            if (!Ae.IsSuccessful())
            {
                return;
            }
            _dp = prp.Dp;
            Msp = new MengenSelectParams
			{
                PrintByKg = _dp.PrintByKgs
            };
			AvaRp = new AvaReportParams(Dc);
            Structure = new ReportStructure();
            Config = prp.Dc.Config;
            PreisanteilNames = prp.Dc.Config.PreisanteilNames;
            PrintCurrency = _dp.CurrencyPrint;
        }

        public virtual void InitPositions()
        {
            if (Structure == null)
            {
                return;
            }
            // Order matters for overrides: the Has flags are set before FilterPositions runs, and
            // FilterPositions runs before InitLbs and InitPrintPositions.
            Hauptgruppen = InitSupLevel2();
            Structure.HasSupL2 = Hauptgruppen.Count > 0;
            Obergruppen = InitSupLevel1();
            Structure.HasSupL1 = Obergruppen.Count > 0;
            FilterPositions();
            Leistungsbuecher = InitLbs();
            PositionsPrint = InitPrintPositions();
            // With no print positions the quantity data is skipped, but AfterInitPositions still
            // runs so it can raise the empty-print error.
            if (PositionsPrint == null || PositionsPrint.Count == 0)
            {
                AfterInitPositions();
                return;
            }
            MultiColHeader = new List<MultiColumnData>();
            MengeEinheit = InitMengeEinheitData();
            if (_dp.PrintMengeMb)
            {
                // The quantity calculation is built only with at most one Obergruppe or when
                // Obergruppen print merged. For example, three Obergruppen printed separately
                // leave Mengenberechnung null.
                if (Obergruppen.Count < 2 || _dp.PrintModeOg == PrintContentOGs.OgZusammengefasst)
                {
                    Mengenberechnung = InitMengenberechnungData();
                }
            }
            // Unstructured output flattens every position to level 1 with no parent, so the parent
            // walk in the summary builder treats each one as a root.
            if (!Structure.Unstructured)
            {
                Structure.MaxLevel = PositionsPrint.Max(x => x.Level);
            }
            else
            {
                foreach(var pos in PositionsPrint)
                {
                    pos.Level = 1;
                    pos.ParentId = -1;
                }
            }
            AfterInitPositions();
        }

        protected virtual List<Hauptgruppe> InitSupLevel2()
        {
            return new List<Hauptgruppe>();
        }

        protected virtual List<Obergruppe> InitSupLevel1()
        {
            return new List<Obergruppe>();
        }

        protected virtual List<Leistungsbuch> InitLbs()
        {
            return new List<Leistungsbuch>();
        }

        protected virtual SortedDictionary<int, MengeEinheitData> InitMengeEinheitData()
        {
            return new SortedDictionary<int, MengeEinheitData>();
        }

        protected virtual SortedDictionary<int, MblDataCollection> InitMengenberechnungData()
        {
            return new SortedDictionary<int, MblDataCollection>();
        }

        protected virtual PositionDataCollection InitPrintPositions()
        {
            return new PositionDataCollection();
        }

        protected virtual void FilterPositions()
        {
        }

        protected virtual void AfterInitPositions()
        {
            // A form feed on the first position is ignored because it has no predecessor. For
            // positions A, B (form feed), C the result is {A.Id: 1}.
            PageBreaks = new SortedDictionary<int, int>();
            PositionData lastPos = null;
            foreach (var pos in PositionsPrint)
            {
                if (lastPos != null && pos.FormFeed)
                {
                    PageBreaks.Add(lastPos.Id, pos.FormFeed ? 1 : 0);
                }
                lastPos = pos;
            }
            // An empty print is fatal except for Abschlagsrechnung and Einzelrechnung output.
            if (PositionsPrint.Count == 0 && Ptt != PrintOutputType.Abschlagsrechnung && Ptt != PrintOutputType.Einzelrechnung)
            {
                Ae.OnError("Ausdruckserzeugung", ErrorType.Fatal,
                    "Der Ausdruck beinhaltet keine Positionen");
            }
        }

        /// <summary>
        /// sumLevel maps a level to whether it prints, and a level missing from it counts as not
        /// printed. Each kept row is a copy, so changing its parent or level leaves PositionsPrint
        /// untouched.
        /// </summary>
        protected PositionDataCollection GetZusammenstellungPositionenFromPrintPositionen(PositionCollection positions, SumLayoutStructure sp, bool endZus = false)
        {
            var tempPp = new PositionDataCollection();
            var sumLevel = endZus ? sp.PrintSumLevelEndZus : sp.PrintSumLevel;
            // Only PosIndex membership in this filtered collection is used below. The flag is set
            // when unused positions print or the layout keeps empty quantities.
            var positionsFiltered = positions.RemoveNoMengenGroupsFromPosCollection(Msp, _dp.PrintUnusedPositions || sp.KeepEmptyMengen);
            foreach (var pos in PositionsPrint)
            {
                if (!sumLevel.TryGetValue(pos.Level, out var doPrint))
                {
                    continue;
                }
                if (!doPrint)
                {
                    continue;
                }
                var tpos = new PositionData(pos);
                var match = false;
                // In Kostengruppe mode only rows without a PosIndex are kept, stored under their
                // Kostengruppe. Otherwise only non-optional rows whose PosIndex survived the
                // filter are kept.
                if (_dp.PrintByKgs)
                {
                    if (string.IsNullOrEmpty(tpos.PosIndex))
                    {
                        tempPp[tpos.Kostengruppe] = tpos;
                        match = true;
                    }
                }
                else if (!tpos.IsOptional && positionsFiltered.Contains(tpos.PosIndex))
                {
                    tempPp.Add(tpos);
                    match = true;
                }
                if (!match) { continue; }
                var parentId = tpos.ParentId;
                PositionData ppPos = null;
                // Walks up to the nearest ancestor on a printed level. A parent missing from
                // PositionsPrint ends the walk, and the row becomes a root. With levels {1: true,
                // 2: false, 3: true}, a level-3 row under a level-2 group under a level-1 group
                // gets the level-1 group as its parent and, in end summaries, level 2.
                while (parentId != -1)
                {
                    if (!PositionsPrint.Contains(parentId))
                    {
                        break;
                    }
                    var parentPos = PositionsPrint[parentId];
                    if (sumLevel.TryGetValue(parentPos.Level, out var doPrintParent) && doPrintParent)
                    {
                        ppPos = parentPos;
                        break;
                    }
                    parentId = parentPos.ParentId;
                }
                tpos.ParentId = ppPos?.Id ?? -1;
                if (endZus)
                {
                    tpos.Level = ppPos == null ? 1 : ppPos.Level + 1;
                }
            }
            return tempPp;
        }

        protected void SetTableOfContentsPosTyp(PositionDataCollection pp, DruckParamsPosition dp)
        {
            // Rebuilt on each call and left empty for unstructured output.
            TableOfContents = new SortedDictionary<int, TableOfContentsData>();
            if (Structure.Unstructured)
            {
                return;
            }
            foreach (var posData in pp)
            {
                // Takes types ordered before Ulg in PosTyp, and takes Ulg only when dp is non-null
                // with PrintTocSecondLevel set. Every entry gets level 1.
                if (posData.Typ < PosTyp.Ulg ||
					(posData.Typ == PosTyp.Ulg && dp is { PrintTocSecondLevel: true }))
				{
					var tocDate = new TableOfContentsData(posData.Id, 1);
					//Die Beschriftungen bei den PosID sind immer schon auf deutsch.
					if (posData.Typ == PosTyp.Hg)
					{
						tocDate.Caption = Resource.GetString("PosNr_HG", PrintResourceLanguage.First) + " " +
										  posData.Hg + " " + posData.Stichwort;
					}
					if (posData.Typ == PosTyp.Og)
					{
						tocDate.Caption = Resource.GetString("PosNr_OG", PrintResourceLanguage.First) + " " +
										  posData.Og + " " + posData.Stichwort;
					}
					if (posData.Typ == PosTyp.Lg)
					{
						tocDate.Caption = Resource.GetString("PosNr_LG", PrintResourceLanguage.First) + " " +
										  posData.Lg + " " + posData.Stichwort;
					}
					if (posData.Typ == PosTyp.Ulg)
					{
						tocDate.Caption = Resource.GetString("PosNr_ULG", PrintResourceLanguage.First) + " " +
										  posData.Ulg + " " + posData.Stichwort;
					}
					TableOfContents.Add(posData.Id, tocDate);
				}
			}
        }

        public virtual PreisClass GetPreis(Position pos, bool ignoreUpdatedValues = false)
        {
			// In Kostengruppe mode pos must be a LeistungsPosition, and CalcGroup becomes null
			// when it is not a Variantengruppe. A null sum comes back as an empty PreisClass.
			var prices = !Msp.PrintByKg
                ? Clv.GetSum(pos, Msp.CalcGroups)
                : Clv.GetSum(KostengruppenManager.GetKostengruppe(((LeistungsPosition)pos).Kostengruppe), Msp.CalcGroup as Variantengruppe);
            return prices ?? new PreisClass();
        }

        public virtual Nachlass GetNachlass(Position pos = null)
        {
            return Clv.GetDiscount(pos);
        }

        public virtual ErgebnisPreis GetNachlassPreis(Position pos)
        {
            // Goes through GetZusammenstellung, so an override of that also changes this result.
            return Clv.GetDiscountPreis(GetZusammenstellung(), pos, false);
        }

        public virtual CalculatedZusammenstellung GetZusammenstellung()
        {
            return Clv.GetCalculatedZusammenstellung(Msp.CalcGroups);
        }

        public virtual Currency GetSourceCurrency()
        {
            return Clv.Cd.SourceCurrency;
        }

        public virtual Currency GetOutputCurrency()
        {
            return Clv.OutputCurrency;
        }

        public virtual decimal GetCurrencyMultiplier()
        {
            return Clv.Cd.CurrencyMultiplier;
        }
    }
}
