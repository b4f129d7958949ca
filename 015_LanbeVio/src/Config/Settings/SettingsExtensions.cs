/*
 * Groups several serializable settings classes: a lookup for a price index by a position's base
 * text index, quantity-rounding options with two preset variants, invoice defaults for three
 * invoice kinds, remembered view state and column widths for the bid-comparison evaluation, and a
 * filter that recalculates the comparison and returns the positions passing it. The rounding,
 * invoice and evaluation classes share one pattern: defaults in the parameterless constructor, a
 * copy constructor that builds new nested objects, and an IsEqual that compares field by field.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos.Attributes;
using static LanbeVio.Logics.Calculations.CalculatedSpiegelPosition;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.DataTypes.Project.Spiegel;

namespace LanbeVio.Config.Settings
{
    [Serializable]
    public class SettingsResetIndexKostenschaetzung
    {
        /// <summary>
        /// Holds both a single fallback index and a dictionary keyed by text index. Each
        /// InitPreisIndex overload sets one of them and resets the other.
        /// </summary>
        private PreisIndexSettings _pi;

        public PreistabelleEst Prt = null;
        public Leistungsbuch CurrentLb = null;

        public SettingsResetIndexKostenschaetzung()
        {
            // Starts with an empty dictionary and a fresh index, so GetPreisindex works before
            // either InitPreisIndex overload is called.
            _pi = new PreisIndexSettings(new PreisIndex(), new SortedDictionary<string, PreisIndex>());
        }

        public void InitPreisIndex(PreisIndex pi)
        {
            _pi.PreisIndex = pi;
            // The dictionary is replaced, so every lookup in GetPreisindex falls back to the index
            // given here.
            _pi.PreisIndexDictionary = new SortedDictionary<string, PreisIndex>();
        }

        public void InitPreisIndex(SortedDictionary<string, PreisIndex> pid)
        {
            // After this call, text indexes not found in the dictionary get a fresh PreisIndex.
            _pi.PreisIndex = new PreisIndex();
            _pi.PreisIndexDictionary = pid;
        }

        public PreisIndex GetPreisindex(TextIndexClass ti)
        {
            // Ulg is tried before Lg, so when both base indexes have a dictionary entry, the Ulg
            // entry wins.
            foreach (PosTyp p in new [] {PosTyp.Ulg, PosTyp.Lg})
            {
                var ub = ti.GetBaseIndex(p);
                // The null-conditional yields null when no base index exists, and null == p is
                // false, so that type is skipped rather than throwing.
                if (ub?.Typ == p)
                {
                    if (_pi.PreisIndexDictionary.TryGetValue(ub.TextIndex, out var pi))
                    {
                        return pi;
                    }

                }
            }
            // Reached when neither base index is found in the dictionary, including when the
            // dictionary is empty.
            return _pi.PreisIndex;
        }

    }

    [Serializable]
    public class SettingsMengenRounding
    {
        public bool EnableRound = false;
        public bool RoundAlwaysUp = true;
        public bool AllowRoundOfPa = false;
        public bool AllowRoundOfStk = false;
        public bool AllowRoundOfVe = true;

        /// <summary>
        /// Keeps the XML element name RoundMultiplicator, so stored settings with that element
        /// still load into RoundMultiplier after the field rename.
        /// </summary>
        [System.Xml.Serialization.XmlElement("RoundMultiplicator")]
        public decimal RoundMultiplier = 0.1m;

        public decimal RoundAufschlag = 0m;

        public SettingsMengenRounding()
        {
        }

        public SettingsMengenRounding(SettingsMengenRounding smr)
        {
            EnableRound = smr.EnableRound;
            RoundAlwaysUp = smr.RoundAlwaysUp;
            AllowRoundOfPa = smr.AllowRoundOfPa;
            AllowRoundOfStk = smr.AllowRoundOfStk;
            AllowRoundOfVe = smr.AllowRoundOfVe;
            RoundMultiplier = smr.RoundMultiplier;
            RoundAufschlag = smr.RoundAufschlag;
        }

        /// <summary>
        /// Expression-bodied, so each access returns a new instance that callers can change without
        /// affecting later reads. RoundAufschlag keeps its initializer value 0.
        /// </summary>
        public static SettingsMengenRounding DefaultCalcRounding => new()
        {
            RoundMultiplier = 0.01m,
            EnableRound = true,
            RoundAlwaysUp = false,
            AllowRoundOfPa = true,
            AllowRoundOfStk = true,
            AllowRoundOfVe = true
        };

        /// <summary>
        /// Same as DefaultCalcRounding except that the multiplier is 0.001 instead of 0.01.
        /// </summary>
        public static SettingsMengenRounding DefaultCalcRoundingMb => new()
        {
            RoundMultiplier = 0.001m,
            EnableRound = true,
            RoundAlwaysUp = false,
            AllowRoundOfPa = true,
            AllowRoundOfStk = true,
            AllowRoundOfVe = true
        };


        /// <summary>
        /// Compares all seven fields, including the multiplier and the surcharge.
        /// </summary>
        public bool IsEqual(SettingsMengenRounding mro)
        {
            return EnableRound == mro.EnableRound && RoundAlwaysUp == mro.RoundAlwaysUp &&
                AllowRoundOfPa == mro.AllowRoundOfPa &&
                AllowRoundOfStk == mro.AllowRoundOfStk && AllowRoundOfVe == mro.AllowRoundOfVe &&
                RoundMultiplier == mro.RoundMultiplier && RoundAufschlag == mro.RoundAufschlag;
        }
    }

    [Serializable]
    public class SettingsRechnungStandard
    {
        public RechnungSettings Ar = null;
        public RechnungSettings Sr = null;
        public RechnungSettings Er = null;
        public HeaderTextblockInfo TextblockInfo = null;

        /// <summary>
        /// Object initializers run after the RechnungSettings constructor, so Zahlungsziel 21
        /// becomes 14. Er keeps every other constructor default, such as Ruecklass None and value
        /// 0.
        /// </summary>
        public SettingsRechnungStandard()
        {
            TextblockInfo = new HeaderTextblockInfo();
            Ar = new RechnungSettings()
            {
                Ruecklass = RuecklassCalculation.VonNetto,
                RuecklassValue = 5,
                SicherstellungText = "Von Haftbrief gedeckt",
                Zahlungsziel = 14
            };
            Sr = new RechnungSettings()
            {
                Ruecklass = RuecklassCalculation.VonBrutto,
                RuecklassValue = 3,
                SicherstellungText = "Von Haftbrief gedeckt",
                Zahlungsziel = 14
            };
            Er = new RechnungSettings()
            {
                Zahlungsziel = 14
            };

        }

        /// <summary>
        /// The object initializer runs after the default constructor, so the preset Ar, Sr and Er
        /// are replaced with bare instances. TextblockInfo keeps the instance created by the
        /// constructor.
        /// </summary>
        public static SettingsRechnungStandard InitEmpty()
        {
            return new SettingsRechnungStandard
            {
                Ar = new RechnungSettings(),
                Sr = new RechnungSettings(),
                Er = new RechnungSettings()
            };
        }

        /// <summary>
        /// Each nested object is built anew through its copy constructor, so every member of srs
        /// must be non-null.
        /// </summary>
        public SettingsRechnungStandard(SettingsRechnungStandard srs)
        {
            Ar = new RechnungSettings(srs.Ar);
            Sr = new RechnungSettings(srs.Sr);
            Er = new RechnungSettings(srs.Er);
            TextblockInfo = new HeaderTextblockInfo(srs.TextblockInfo);


        }

        public bool IsEqual(SettingsRechnungStandard srs)
        {
            // Every nested object is compared through its own IsEqual, so all members on this
            // instance must be non-null.
            return Ar.IsEqual(srs.Ar) && Sr.IsEqual(srs.Sr) && Er.IsEqual(srs.Er) && TextblockInfo.IsEqual(srs.TextblockInfo);
        }

        public void SetSkonto(Skonto skonto)
        {
            // An unused discount leaves all three settings unchanged.
            if (!skonto.IsExisting)
            {
                return;
            }

            // Each invoice kind gets its own SkontoAbre built from the same source, so changing
            // one does not change the others.
            Ar.SkontoData = new SkontoAbre(skonto);
            Sr.SkontoData = new SkontoAbre(skonto);
            Er.SkontoData = new SkontoAbre(skonto);

        }


    }

    [Serializable]
    public class RechnungSettings
    {
        public RuecklassCalculation Ruecklass;
        public decimal RuecklassValue;
        public bool UseSicherstellung;
        public string SicherstellungText;
        public decimal SicherstellungValue;

        public SkontoAbre SkontoData;

        public int Zahlungsziel;

        public RechnungSettings()
        {
            Ruecklass = RuecklassCalculation.None;
            RuecklassValue = 0;
            UseSicherstellung = false;
            SicherstellungText = "";
            SicherstellungValue = 0;
            // Always creates a discount object, so IsEqual and the copy constructor can
            // dereference SkontoData on default instances.
            SkontoData = new SkontoAbre();
            Zahlungsziel = 21;
        }

        public RechnungSettings(RechnungSettings rs)
        {
            Ruecklass = rs.Ruecklass;
            RuecklassValue = rs.RuecklassValue;
            UseSicherstellung = rs.UseSicherstellung;
            SicherstellungText = rs.SicherstellungText;
            SicherstellungValue = rs.SicherstellungValue;
            // Copies the discount into a new object instead of sharing the reference.
            SkontoData = new SkontoAbre(rs.SkontoData);
            Zahlungsziel = rs.Zahlungsziel;
        }

        public bool IsEqual(RechnungSettings rs)
        {
            return Ruecklass == rs.Ruecklass && RuecklassValue == rs.RuecklassValue &&
                   UseSicherstellung == rs.UseSicherstellung && SicherstellungText == rs.SicherstellungText &&
                   SicherstellungValue == rs.SicherstellungValue && SkontoData.IsEqual(rs.SkontoData) &&
                   Zahlungsziel == rs.Zahlungsziel;
        }
        
    }

    [Serializable]
    public class SettingsSpiegelAuswertung
    {
        /// <summary>
        /// Sonderauswertung print parameters. The copy constructor builds a new instance from them,
        /// and IsEqual dereferences them, so they must be non-null.
        /// </summary>
        public DruckParamsPositionSpiegelSonderauswertung Sap;
        public int SelectedTab;
        public bool AutomaticRefresh;

        #region Spiegelauswertung
        public int PreisSpiegelLastSelectedRowIndex;
        public int PreisSpiegelLastSelectedColIndex;
        public int PreisSpiegelScrollingRowIndex;
        #endregion

        #region projizierter Spiegel
        public string ProjectedTableLastSelectedRowIndex;
        public int ProjectedTableScrollingRowIndex;
        #endregion

        #region SingleBieterSpiegel
        public string SingleLastSelectedRowIndex;
        public int SingleScrollingRowIndex;
        #endregion


        #region BieterlueckenSpiegel
        public string BieterlueckenLastSelectedRowIndex;
        public int BieterlueckenScrollingRowIndex;
        #endregion

        #region ColWidths
        #region Preisspiegel
        public int ColWidthPsPosition;
        public int ColWidthPsStichwort;
        public int ColWidthPsMittel;
        public int ColWidthPsMin;
        public int ColWidthPsMax;
        #endregion

        #region projizierter Spiegel
        public int ColWidthPtPosition;
        public int ColWidthPtStichwort;
        public int ColWidthPtMenge;
        public int ColWidthPtEinheit;
        #endregion

        #region Einzelauswertung
        public int ColWidthEaPosition;
        public int ColWidthEaMenge;
        public int ColWidthEaEinheit;
        public int ColWidthEaDevRel;
        public int ColWidthEaDevAbs;
        public int ColWidthEaValueEp;
        public int ColWidthEaValue;
        public int ColWidthEaValueGraph;
        public int ColWidthEaAbc;
        public int ColWidthEaAbcWeigth;
        public int ColWidthEaRelSum;
        public int ColWidthEaPosDiscount;
        #endregion

        #region Bieterlücken
        public int ColWidthBlPosition;
        public int ColWidthBlStichwort;
        public int ColWidthBlNummer;
        #endregion
        #endregion
        /// <summary>
        /// Only Sap, SelectedTab and AutomaticRefresh get explicit values. Selection indexes stay
        /// null or 0, and column widths stay 0.
        /// </summary>
        public SettingsSpiegelAuswertung()
        {
            InitializeDefaultValues();
        }

        public SettingsSpiegelAuswertung(SettingsSpiegelAuswertung ssa)
        {
            // Sap is copied into a new instance. All other fields are strings or ints, so plain
            // assignment gives an independent copy.
            Sap = new DruckParamsPositionSpiegelSonderauswertung(ssa.Sap);
            SelectedTab = ssa.SelectedTab;
            AutomaticRefresh = ssa.AutomaticRefresh;
            PreisSpiegelLastSelectedRowIndex = ssa.PreisSpiegelLastSelectedRowIndex;
            PreisSpiegelLastSelectedColIndex = ssa.PreisSpiegelLastSelectedColIndex;
            PreisSpiegelScrollingRowIndex = ssa.PreisSpiegelScrollingRowIndex;
            ProjectedTableLastSelectedRowIndex = ssa.ProjectedTableLastSelectedRowIndex;
            ProjectedTableScrollingRowIndex = ssa.ProjectedTableScrollingRowIndex;
            SingleLastSelectedRowIndex = ssa.SingleLastSelectedRowIndex;
            SingleScrollingRowIndex = ssa.SingleScrollingRowIndex;
            BieterlueckenLastSelectedRowIndex = ssa.BieterlueckenLastSelectedRowIndex;
            BieterlueckenScrollingRowIndex = ssa.BieterlueckenScrollingRowIndex;
            ColWidthPsPosition = ssa.ColWidthPsPosition;
            ColWidthPsStichwort = ssa.ColWidthPsStichwort;
            ColWidthPsMittel = ssa.ColWidthPsMittel;
            ColWidthPsMin = ssa.ColWidthPsMin;
            ColWidthPsMax = ssa.ColWidthPsMax;
            ColWidthPtPosition = ssa.ColWidthPtPosition;
            ColWidthPtStichwort = ssa.ColWidthPtStichwort;
            ColWidthPtMenge = ssa.ColWidthPtMenge;
            ColWidthPtEinheit = ssa.ColWidthPtEinheit;
            ColWidthEaPosition = ssa.ColWidthEaPosition;
            ColWidthEaMenge = ssa.ColWidthEaMenge;
            ColWidthEaEinheit = ssa.ColWidthEaEinheit;
            ColWidthEaDevRel = ssa.ColWidthEaDevRel;
            ColWidthEaDevAbs = ssa.ColWidthEaDevAbs;
            ColWidthEaValueEp = ssa.ColWidthEaValueEp;
            ColWidthEaValue = ssa.ColWidthEaValue;
            ColWidthEaValueGraph = ssa.ColWidthEaValueGraph;
            ColWidthEaAbc = ssa.ColWidthEaAbc;
            ColWidthEaAbcWeigth = ssa.ColWidthEaAbcWeigth;
            ColWidthEaRelSum = ssa.ColWidthEaRelSum;
            ColWidthEaPosDiscount = ssa.ColWidthEaPosDiscount;
            ColWidthBlPosition = ssa.ColWidthBlPosition;
            ColWidthBlStichwort = ssa.ColWidthBlStichwort;
            ColWidthBlNummer = ssa.ColWidthBlNummer;
}

        private void InitializeDefaultValues()
        {
            // The object initializer runs after the DruckParamsPositionSpiegelSonderauswertung
            // constructor, so these three values override whatever that constructor set.
            Sap = new DruckParamsPositionSpiegelSonderauswertung
            {
                EhFilter = EinheitFilter.None,
                DeviationFilterRelative = false,
                PrintPreisanteileRelative = false
            };
            SelectedTab = 0;
            AutomaticRefresh = false;
        }

        public bool IsEqual(SettingsSpiegelAuswertung ssa)
        {
            // Selection and scroll state are compared separately from the column widths. Both
            // parts must match for the settings to be equal.
            bool stateEqual = Sap.IsEqual(ssa.Sap) && SelectedTab == ssa.SelectedTab && AutomaticRefresh == ssa.AutomaticRefresh &&
                PreisSpiegelLastSelectedRowIndex == ssa.PreisSpiegelLastSelectedRowIndex &&
                PreisSpiegelLastSelectedColIndex == ssa.PreisSpiegelLastSelectedColIndex &&
                PreisSpiegelScrollingRowIndex == ssa.PreisSpiegelScrollingRowIndex &&
                ProjectedTableLastSelectedRowIndex == ssa.ProjectedTableLastSelectedRowIndex &&
                ProjectedTableScrollingRowIndex == ssa.ProjectedTableScrollingRowIndex &&
                SingleLastSelectedRowIndex == ssa.SingleLastSelectedRowIndex &&
                SingleScrollingRowIndex == ssa.SingleScrollingRowIndex &&
                BieterlueckenLastSelectedRowIndex == ssa.BieterlueckenLastSelectedRowIndex &&
                BieterlueckenScrollingRowIndex == ssa.BieterlueckenScrollingRowIndex;
            bool colWidthsEqual = ColWidthPsPosition == ssa.ColWidthPsPosition &&
                ColWidthPsStichwort == ssa.ColWidthPsStichwort &&
                ColWidthPsMittel == ssa.ColWidthPsMittel &&
                ColWidthPsMin == ssa.ColWidthPsMin &&
                ColWidthPsMax == ssa.ColWidthPsMax &&
                ColWidthPtPosition == ssa.ColWidthPtPosition &&
                ColWidthPtStichwort == ssa.ColWidthPtStichwort &&
                ColWidthPtMenge == ssa.ColWidthPtMenge &&
                ColWidthPtEinheit == ssa.ColWidthPtEinheit &&
                ColWidthEaPosition == ssa.ColWidthEaPosition &&
                ColWidthEaMenge == ssa.ColWidthEaMenge &&
                ColWidthEaEinheit == ssa.ColWidthEaEinheit &&
                ColWidthEaDevRel == ssa.ColWidthEaDevRel &&
                ColWidthEaDevAbs == ssa.ColWidthEaDevAbs &&
                ColWidthEaValueEp == ssa.ColWidthEaValueEp &&
                ColWidthEaValue == ssa.ColWidthEaValue &&
                ColWidthEaValueGraph == ssa.ColWidthEaValueGraph &&
                ColWidthEaAbc == ssa.ColWidthEaAbc &&
                ColWidthEaAbcWeigth == ssa.ColWidthEaAbcWeigth &&
                ColWidthEaRelSum == ssa.ColWidthEaRelSum &&
                ColWidthEaPosDiscount == ssa.ColWidthEaPosDiscount &&
                ColWidthBlPosition == ssa.ColWidthBlPosition &&
                ColWidthBlStichwort == ssa.ColWidthBlStichwort &&
                ColWidthBlNummer == ssa.ColWidthBlNummer;
            return stateEqual && colWidthsEqual;
        }

        /// <summary>
        /// Clears only the column widths. Selection, scroll position, tab and Sap are kept.
        /// </summary>
        public void ResetColWidths()
        {
            ColWidthPsPosition = 0;
            ColWidthPsStichwort = 0;
            ColWidthPsMittel = 0;
            ColWidthPsMin = 0;
            ColWidthPsMax = 0;
            ColWidthPtPosition = 0;
            ColWidthPtStichwort = 0;
            ColWidthPtMenge = 0;
            ColWidthPtEinheit = 0;
            ColWidthEaPosition = 0;
            ColWidthEaMenge = 0;
            ColWidthEaEinheit = 0;
            ColWidthEaDevRel = 0;
            ColWidthEaDevAbs = 0;
            ColWidthEaValueEp = 0;
            ColWidthEaValue = 0;
            ColWidthEaValueGraph = 0;
            ColWidthEaAbc = 0;
            ColWidthEaAbcWeigth = 0;
            ColWidthEaRelSum = 0;
            ColWidthEaPosDiscount = 0;
            ColWidthBlPosition = 0;
            ColWidthBlStichwort = 0;
            ColWidthBlNummer = 0;
        }

    }

    public class SettingsSpiegelFilter
    {
        public BieterSpiegel CurrentBieter;
        public Variantengruppe CurrentVg;

        public bool RelativeDeviation;
        public decimal RelativeDeviationValue;
        public bool AbsoluteDeviation;
        public decimal AbsoluteDeviationValue;
        public bool DeviationCombineAnd;
        public PercentReference DeviationReference;
        public int ReferencedBieterNumber;

        public bool OnlyAPositions = false;

        public decimal AbcAValue = 80;
        public decimal AbcBValue = 15;

        /// <summary>
        /// Stays null unless set. It is not read by GetFilteredPositions.
        /// </summary>
        public LanbeVio.DataTypes.Pos.Structure.PositionsIndexClass RestrictionPos = null;

        /// <summary>
        /// Gets Positions filtered by all current filter settings.
        /// </summary>
        public PositionCollection GetFilteredPositions(DataControl dc, AvaError ae)
        {
            // The comparison is recalculated from the project on every call using this filter's
            // settings, so the result reflects the current data. Calculation problems are reported
            // through ae.
            var sc = new SettingsCalculation(this, dc.Config);
            var cs = new CalculatedSpiegel(dc.Project.Varianten);
            cs.CalculateSpiegel(dc, dc.Project, sc, ae);

            // Takes the calculated data for the current variant group. Its position dictionary
            // decides which positions are considered at all.
            var csv = cs.GetCalculatedSpiegelVariante(CurrentVg, true);

            var np = cs.Positions;
            var ps = new PositionCollection();

            foreach (var p in np)
            {
                // Skips positions without a set unit or missing from the variant's dictionary, so
                // the filter calls below only see positions that the variant holds.
                if (!EinheitClass.IsSet(p.Einheit) ||
                        !csv.SpiegelPositionDictionary.ContainsKey(p.PosIndex)) continue;
                // A position is kept only if it passes both the deviation filter for the current
                // bidder and the ABC filter. With OnlyAPositions false, the ABC filter gets false
                // as its restriction argument.
                if (cs.FilterDeviationFits(csv, p, CurrentBieter, this) && csv.AbcFilterFits(p, OnlyAPositions))
                {
                    ps.Add(p);
                }
            }


            // Positions keep the order in which the calculated comparison lists them.
            return ps;

        }
    }
}
