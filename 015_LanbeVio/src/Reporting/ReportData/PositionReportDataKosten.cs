/*
 * Builds the data for a cost estimate report from a CalculatedKostenschaetzung (Cks). The
 * constructor replaces Positions with the Cks positions, either all of them or only those in the
 * current calc group, and collects the taxes they use. FilterPositions keeps only positions with a
 * unit when printing by cost groups. AfterInitPositions then fills the header labels, one list of
 * price columns per printed position keyed by its Id, and the summaries. Every column list starts
 * with an abbreviation column, followed by the average, deviation and minimum price columns in the
 * same order as the header labels.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using LanbeVio.Properties;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataKosten : PositionReportDataLv
    {
        /// <summary>
        /// The first entry is blank for the abbreviation column; one label per enabled price column
        /// follows, in the order SetKostenschaetzungData produces its columns.
        /// </summary>
        public List<string> KostenHeaderData;
        /// <summary>
        /// Keyed by PositionData.Id; SortedDictionary.Add throws on a duplicate Id.
        /// </summary>
        public SortedDictionary<int, List<MultiColumnData>> KostenschaetzungData;
        public string PreisTableName;
        public string PreisIndex { get; set; }
        public CalculatedKostenschaetzung Cks;

        private readonly DruckParamsPositionLvKosten _dp;

        public PositionReportDataKosten(PositionReportParamsLvKosten prp) : base(prp)
        {
            KostenschaetzungData = new SortedDictionary<int, List<MultiColumnData>>();
            Project = prp.Project;
            Cks = prp.Cks;

            _dp = Dp as DruckParamsPositionLvKosten;
            // Thrown when the loaded print parameters are not DruckParamsPositionLvKosten, so _dp
            // is non-null everywhere after construction.
            if (_dp == null)
                throw new ArgumentNullException(Resources.PositionReportData_ExceptionInvalidConfigLoaded);

            // Taxes are rebuilt here from the positions rather than inherited.
            Taxes = new TaxCollection();
            Positions.Clear();
            foreach (var pos in Cks.Positions)
            {
                // With PrintUnusedPositions off, only positions in the current calc group are
                // kept, but every Cks position is still checked for taxes below.
                if (_dp.PrintUnusedPositions || pos.IsPosInCalcGroup(prp.CurrentVg))
                    Positions.Add(pos);
            
                // The tax key is TaxId formatted without decimals (a TaxId of 19 gives "19"). A
                // tax is added only if the position has a unit, the key is not yet present, and
                // the config knows it.
                if (EinheitClass.IsSet(pos.Einheit) && !Taxes.Contains(pos.TaxId.ToString("0")) && Dc.Config.Taxes.Contains(pos.TaxId.ToString("0")))
                    Taxes.Add(Dc.Config.Taxes[pos.TaxId]);
            }
        }

        public override void InitLayout()
        {
            var layout = new LayoutParamsPositionKosten(
                new PosNumberPrintStructure(Positions, _dp.PrintOgUnited),
                new PrintLayoutData(Project, Config, Cks.Positions, Cks.GetMaxPreisReportValue()),
                _dp,
                Resource
            );
            // A column count of 1 or less means only the abbreviation column exists. An error is
            // reported, but the layout is still assigned.
            if (layout.ColCount <= 1)
            {
                Ae.OnError("Ausdruck Kostenschätzung", LanbeVio.DataTypes.Error.ErrorType.Error, "Es wurden weder Mittelpreis, Min-Preis oder Preisstreuung für den Druck ausgewählt!");
            }

            layout.MengeEinheit.SetLengthPrefix(MengeEinheit.Values);
            Layout = layout;
        }

        protected override void FilterPositions()
        {
            // When PrintByKgs is off, Positions is left as the constructor built it.
            if (!_dp.PrintByKgs)
                return;
            var tmpPositions = new PositionCollection();
            foreach (var pos in Positions)
            {
                if (EinheitClass.IsSet(pos.Einheit))
                    tmpPositions.Add(pos);
            }
            Positions = tmpPositions;
        }

        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();

            var dp = (DruckParamsPositionLvKosten)Dp;
            PreisIndex = DruckParamsPositionLvKosten.KostenschaetzungPreisIndexString(dp, Dc.Config.PreisIndexes, Dc.Config.PreisanteilNames);
            Preisbasis = Resource.GetPreisbasisDateString(
                PreisbasisDate, dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First
            );
            // An empty name is used when no estimate price table is selected.
            PreisTableName = Dc.Prt.SelectedPreistabelleEst?.Name ?? "";

            KostenHeaderData = SetKostenHeaderData(dp, Resource);
            foreach (var pd in PositionsPrint)
            {
                // && binds tighter than ||. An entry is skipped when it has no PosIndex, when it
                // is optional and unused positions are not printed, or when it has no unit and its
                // type lies above Ulg in the enum order.
                if (string.IsNullOrEmpty(pd.PosIndex) || !_dp.PrintUnusedPositions && pd.IsOptional || !pd.HasEinheit && pd.Typ > PosTyp.Ulg)
                    continue;
                // Zz and Pv are cleared for every printed entry.
                pd.Zz = "";
                pd.Pv = "";
                // The null back colour leaves these rows uncoloured.
                KostenschaetzungData.Add(pd.Id,SetKostenschaetzungData(pd, this, dp, null));
            }
            Zusammenstellungen = CreateZusammenstellungen();
        }

        private static List<string> SetKostenHeaderData(DruckParamsPositionLvKosten dp, AvaResource resource)
        {
            var kostenHeaderData = new List<string>() { "" };

            if (dp.PrintAvgPreis)
                kostenHeaderData.Add(resource.GetString("ColHeader_Mittelpreis", PrintResourceLanguage.First));
            if (dp.PrintDevPreis)
                kostenHeaderData.Add(resource.GetString("ColHeader_Preisstreuung", PrintResourceLanguage.First));
            if (dp.PrintMinPreis)
                kostenHeaderData.Add(resource.GetString("ColHeader_Mindestpreis", PrintResourceLanguage.First));
            
            return kostenHeaderData;
        }

        /// <summary>
        /// Each returned column has the same number of rows. There is a unit price row if printEp,
        /// a position price row if PrintPositionspreis, and two share rows if PrintPreisanteile and
        /// PrintAvgPreis. Example with all of these on and average plus minimum selected:
        /// abbreviations [EP, PP, A1, A2], average [unit, position, share1, share2], minimum [unit
        /// min, position min, "", ""].
        /// </summary>
        public static List<MultiColumnData> SetKostenschaetzungData(PositionData pd, PositionReportDataKosten data, DruckParamsPositionLvKosten dp, Color? backColor)
        {
            // pos is null when PosIndex is empty or unknown to Cks.
            var pos =
                !string.IsNullOrEmpty(pd.PosIndex) && data.Cks.Positions.Contains(pd.PosIndex)
                    ? data.Cks.Positions[pd.PosIndex]
                    : null;

            // Cost group rows have no PosIndex and an Id other than -1; the end summary uses -1.
            // For these rows a temporary LeistungsPosition carrying Stichwort and Kostengruppe is
            // priced instead.
            if (dp.PrintByKgs && string.IsNullOrEmpty(pd.PosIndex) && pd.Id != -1)
                pos = new LeistungsPosition { Stichwort = pd.Stichwort, Kostengruppe = pd.Kostengruppe };

            // The true result (spSim) feeds the unit price rows and the false result (spAlt) feeds
            // the position price rows.
            var spSim = data.Cks.GetPreis(
                pos, data.Msp.CalcGroup as Variantengruppe, true);
            var spAlt = data.Cks.GetPreis(
                pos, data.Msp.CalcGroup as Variantengruppe, false);

            var multiColumnData = new List<MultiColumnData>();

            var abkzList = new List<string>();
            // A unit price row exists only for real positions that have a unit.
            bool printEp = dp.PrintEinheitspreis && !string.IsNullOrEmpty(pd.PosIndex) && pd.HasEinheit;
            if (printEp)
                abkzList.Add(dp.EinheitspreisKennzeichen);
            if (dp.PrintPositionspreis)
                abkzList.Add(dp.PositionspreisKennzeichen);
            if (dp.PrintPreisanteile && dp.PrintAvgPreis)
            {
                abkzList.Add(dp.Preisanteil1Kennzeichen);
                abkzList.Add(dp.Preisanteil2Kennzeichen);
            }

            multiColumnData.Add(new MultiColumnData(abkzList.ToList(), true, null));

            if (dp.PrintAvgPreis)
            {
                var mColData = new List<string>();
                if (printEp)
                    mColData.Add(spSim.MittelPreis?.GetGesamtpreisString(dp, decimal.One) ?? new PreisClass().GetGesamtpreisString(dp, decimal.One));
                if (dp.PrintPositionspreis)
                    mColData.Add(spAlt.MittelPreis?.GetGesamtpreisString(dp, decimal.One) ?? new PreisClass().GetGesamtpreisString(dp, decimal.One));
                if (dp.PrintPreisanteile)
                {
                    // Shares come from spAlt when position prices are printed, otherwise from
                    // spSim. Their fallback is the total string of an empty PreisClass.
                    if (dp.PrintPositionspreis)
                    {
                        mColData.Add(spAlt.MittelPreis?.GetPreisanteilString(1, dp, decimal.One) ?? new PreisClass().GetGesamtpreisString(dp, decimal.One));
                        mColData.Add(spAlt.MittelPreis?.GetPreisanteilString(2, dp, decimal.One) ?? new PreisClass().GetGesamtpreisString(dp, decimal.One));
                    }
                    else
                    {
                        mColData.Add(spSim.MittelPreis?.GetPreisanteilString(1, dp, decimal.One) ?? new PreisClass().GetGesamtpreisString(dp, decimal.One));
                        mColData.Add(spSim.MittelPreis?.GetPreisanteilString(2, dp, decimal.One) ?? new PreisClass().GetGesamtpreisString(dp, decimal.One));
                    }
                }
                multiColumnData.Add(new MultiColumnData(mColData.ToList(), true, backColor));
            }

            if (dp.PrintDevPreis)
            {
                var dColData = new List<string>();
                if (printEp)
                    dColData.Add(ConvertUtils.DecimalToString(spSim.PreisStreuungResult, dp.NfpPreise));
                if (dp.PrintPositionspreis)
                    dColData.Add(ConvertUtils.DecimalToString(spAlt.PreisStreuungResult, dp.NfpPreise));
                if (dp.PrintPreisanteile && dp.PrintAvgPreis)
                {
                    // Blank placeholders keep the deviation column aligned with the two share rows
                    // of the abbreviation and average columns.
                    dColData.Add(string.Empty);
                    dColData.Add(string.Empty);
                }

                multiColumnData.Add(new MultiColumnData(dColData.ToList(), true, backColor));
            }
            if (dp.PrintMinPreis)
            {
                var minData = new List<string>();
                if (printEp)
                    minData.Add(ConvertUtils.DecimalToString(spSim.MinPreis, dp.NfpPreise));
                if (dp.PrintPositionspreis)
                    minData.Add(ConvertUtils.DecimalToString(spAlt.MinPreis, dp.NfpPreise));
                if (dp.PrintPreisanteile && dp.PrintAvgPreis)
                {
                    // Same placeholders as in the deviation column, keeping the row counts equal.
                    minData.Add(string.Empty);
                    minData.Add(string.Empty);
                }

                multiColumnData.Add(new MultiColumnData(minData.ToList(), true, backColor));
            }
            return multiColumnData;
        }

        /// <summary>
        /// Produces one row per SchaetzErgebnisPreis. The first column holds one blank string per
        /// row to match the abbreviation column, and no column gets a back colour.
        /// </summary>
        public static List<MultiColumnData> SetKostenschaetzungSumPreis(List<SchaetzErgebnisPreis> sep, DruckParamsPositionLvKosten dp)
        {
            var result = new List<MultiColumnData> { new(sep.Select(_ => "").ToList(), false, null) };
            if (dp.PrintAvgPreis)
                result.Add(new MultiColumnData(sep.Select(s => s.MittelPreis.GetGesamtpreisString(dp)).ToList(), false, null));

            if (dp.PrintDevPreis)
                result.Add(new MultiColumnData(sep.Select(s => ConvertUtils.DecimalToString(s.PreisStreuung, dp.NfpPreise)).ToList(), false, null));

            if (dp.PrintMinPreis)
                result.Add(new MultiColumnData(sep.Select(s => ConvertUtils.DecimalToString(s.MinPreis, dp.NfpPreise)).ToList(), false, null));

            return result;
        }

        protected override ZusammenstellungHeaderDataCollection CreateZusammenstellungen()
        {
            var posData = GetZusammenstellungPositionenFromPrintPositionen(Positions, Sp);
            var zusHeaders = new ZusammenstellungHeaderDataCollection();
            foreach (var pd in posData)
            {
                // Each header starts at 1 row and gets 2 when the summary for its level is
                // enabled.
                int zusRowCnt = 1;
                // Outside cost group mode, the row count depends on the position type. Types not
                // listed keep 1.
                if (!_dp.PrintByKgs)
                {
                    if (pd.Typ == PosTyp.Hg)
                        zusRowCnt = _dp.PrintHgZusammenstellung ? 2 : 1;
                    else if (pd.Typ == PosTyp.Og)
                        zusRowCnt = _dp.PrintOgZusammenstellung ? 2 : 1;
                    else if (pd.Typ == PosTyp.Lg)
                        zusRowCnt = _dp.PrintLgZusammenstellung ? 2 : 1;
                    else if (pd.Typ == PosTyp.Ulg)
                        zusRowCnt = _dp.PrintUlgZusammenstellung ? 2 : 1;
                    else if (pd.Typ == PosTyp.UUlg)
                        zusRowCnt = _dp.PrintL3Zusammenstellung ? 2 : 1;
                    else if (pd.Typ == PosTyp.UuUlg)
                        zusRowCnt = _dp.PrintL4Zusammenstellung ? 2 : 1;
                }
                else
                {
                    // In cost group mode, only cost group levels 1 and 2 can get a second row;
                    // other levels keep 1.
                    var kostengruppe = KostengruppenManager.GetKostengruppe(pd.Kostengruppe);
                    zusRowCnt = kostengruppe.Level switch { 1 => _dp.PrintKgL1Zusammenstellung ? 2 : 1,
                        2 => _dp.PrintKgL2Zusammenstellung ? 2 : 1,
                        _ => zusRowCnt };
                }
                zusHeaders.Add(new ZusammenstellungHeaderData(pd.Id, posData, zusRowCnt, this, _dp));
            }
            // The end summary is always appended last, built from a second position collection
            // requested with the extra true flag.
            zusHeaders.Add(
                CreateEndZusammenstellung(
                    GetZusammenstellungPositionenFromPrintPositionen(Positions, Sp, true)
                )
            );
            return zusHeaders;
        }
            
        private ZusammenstellungHeaderData CreateEndZusammenstellung(PositionDataCollection zusPositions)
        {
            // Id -1 marks the end summary. It gets 7 rows when the end summary is enabled and 1
            // otherwise, and is then filled with taxes and prices from Cks.
            var endZusHeader = new ZusammenstellungHeaderData(
                -1, zusPositions, _dp.SettingsEndZus.PrintEndZusammenstellung ? 7 : 1, this, _dp);
            endZusHeader.InitEndZusammenstellungHeader(Dc.Config.Taxes, Cks, Msp.CalcGroup as Variantengruppe, _dp, Resource);
            return endZusHeader;
        }
    }
}
