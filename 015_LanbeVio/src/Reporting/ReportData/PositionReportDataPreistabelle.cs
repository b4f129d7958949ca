/*
 * Builds a price table report over position texts, using either estimated or calculated prices.
 * The constructor copies the matching price collection from the given Preistabelle and records the
 * price index and the table name. FilterPositions removes positions outside the LV, positions of
 * an unselected origin and, if requested, positions without a price. AfterInitPositions builds a
 * header row and one row of cells per printable position, keyed by its Id. The header and row
 * builders add columns in the same order, so each cell sits under its header, and the Type in the
 * print parameters decides which row builder runs.
 */
using System.Collections.Generic;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataPreistabelle : PositionReportDataPos
    {
        #region Eigenschaften

        /// <summary>
        /// Set only for estimated-price tables, from the price index text for the table's number of
        /// price shares.
        /// </summary>
        public string RightInfo { get; set; }

        public List<string> PreistabelleHeaderData;
        /// <summary>
        /// Rows are keyed by PositionData.Id, and the sorted dictionary keeps them in ascending Id
        /// order.
        /// </summary>
        public SortedDictionary<int, List<MultiColumnData>> PreistabelleData;//ParentRow, Row
        public SchaetzDatenPreisCollection PreisDictionaryEst;
        public KalkulierterPreisCollection PreisDictionaryCalc;
        public PreisIndex PreisIndex;
        public string PreisTableName;
        public LvProjectData Project;

        #endregion

        #region Felder

        private readonly DruckParamsPositionPreistabelle _dp;

        #endregion

        #region Konstruktoren

        public PositionReportDataPreistabelle(
            PositionReportParamsPos prp, LvProjectData project, Preistabelle prt, PreisIndex preisIndex) :
            base(prp)
        {
            PreistabelleHeaderData = new List<string>();
            PreistabelleData = new SortedDictionary<int, List<MultiColumnData>>();

            Project = project;

            // The share count comes from the program configuration; InitLayout passes it on as
            // PaCount.
            Preisanteile = (int) Dc.Config.Preisanteile;

            // Only one of the two collections is filled, depending on whether the table is an
            // estimate or a calculation. The other stays null, and FilterPositions relies on that.
            if (prt is PreistabelleEst prtEst)
            {
                PreisDictionaryEst = (SchaetzDatenPreisCollection) prtEst.PreisDictionary.ItemCopy();

                RightInfo = preisIndex.ToString((int) prt.Preisanteile);
            }
            
            if (prt is PreistabelleCalc prtCalc)
            {
                PreisDictionaryCalc = (KalkulierterPreisCollection) prtCalc.PreisDictionary.ItemCopy();
            }
            
            PreisIndex = preisIndex;
            PreisTableName = prt.Name;
            
            // The as cast yields null for any other parameter type.
            _dp = Dp as DruckParamsPositionPreistabelle;
        }

        #endregion

        #region Methoden

        ///Filter aller Positionen, welche für die Ausgabe relevant sind
        protected override void FilterPositions()
        {
            var newPositions = new PositionstextCollection();

            foreach (var pos in Positions)
            {
                // With PrintOnlyLvPos set, positions whose TextIndex appears nowhere in the
                // project are dropped.
                if (_dp.PrintOnlyLvPos && Project.Positions.CountTextIndexInPositions(pos.TextIndex) == 0) continue; //Positionen, welch nur im aktuellen Dokument existieren
                
                /////LORSALOR-12488: Wir müssen die Herkunft überprüfen, falls Standardposition nicht gedruckt werden soll.
                if (!(_dp.PrintStandardpos && pos.Herkunft == PosHerkunft.Standard
                      || _dp.PrintZusatzpos && pos.IsZusatzposition
                      || _dp.PrintErgaenzungspos && pos.Herkunft == PosHerkunft.Ergaenzung)) continue;

                // Only the collection that was filled is checked; the null one never excludes a
                // position.
                if(_dp.PrintOnlyExistingPreise && ((PreisDictionaryEst != null && !PreisDictionaryEst.Contains(pos.TextIndex)) || (PreisDictionaryCalc != null && !PreisDictionaryCalc.Contains(pos.TextIndex)))) continue;

                newPositions.Add(pos);
            }

            // The repair runs after filtering because removed positions can break the group
            // structure.
            LogicItemLoad.RepairPositionStructureInStammdaten(Dc, newPositions, Ae);

            Positions = newPositions;
        }

        public override void InitLayout()
        {
            Layout = new LayoutParamsPositionPreistabelle(
                new PosNumberPrintStructure(Positions),
                new PrintLayoutData(Positions)
                {
                    PaCount = Preisanteile,
                    PreisIndexes = Dc.Config.PreisIndexes,
                    PreisanteilNames = Dc.Config.PreisanteilNames
                }, _dp, Resource);
        }

        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();

            PreistabelleHeaderData = SetHeaderData(_dp, Resource);

            foreach (var pd in PositionsPrint)
            {
                // Rows without a TextIndex are skipped.
                if (string.IsNullOrEmpty(pd.TextIndex))continue;

                // Optional positions are printed only when PrintUnusedPositions is set.
                if (!_dp.PrintUnusedPositions && pd.IsOptional) continue;

                // Only positions with a unit and a type after Grundposition get price rows.
                if (!pd.HasEinheit || pd.Typ <= PosTyp.Grundposition) continue;

                pd.Zz = "";
                pd.Pv = "";

                if (_dp.Type == Preistabelle.Type.Schaetzpreise)
                {
                    // SortedDictionary.Add throws if two print rows share an Id.
                    PreistabelleData.Add(pd.Id, SetPreistabelleEstData(pd, this, _dp));
                }
                else if (_dp.Type == Preistabelle.Type.KalkuliertePreise)
                {
                    PreistabelleData.Add(pd.Id, SetPreistabelleCalcData(pd, this, _dp));
                }
            }
        }

        /// <summary>
        /// Builds the column captions in the order the row builders fill their cells: unit,
        /// optional price shares, then the price columns for the table type. An estimate table with
        /// two price shares and all three price flags set yields six headers: Einheit, share 1,
        /// share 2, Mittelpreis, Preisstreuung, Mindestpreis.
        /// </summary>
        private List<string> SetHeaderData(DruckParamsPositionPreistabelle dp, LanbeVio.DataTypes.Localization.AvaResource resource)
        {
            var strList = new List<string> { resource.GetString("ColHeader_Einheit") };

            // Share columns appear only when there is more than one share. Labels exist for the
            // first three shares; any further shares get empty headers.
            if (dp.PrintPreisanteile && (int) Dc.Config.Preisanteile > 1)
            {
                for (int i = 0; i < (int) Dc.Config.Preisanteile; i++)
                {
                    switch (i)
                    {
                        case 0:
                            strList.Add(Dp.Preisanteil1Kennzeichen);
                            break;
                        case 1:
                            strList.Add(Dp.Preisanteil2Kennzeichen);
                            break;
                        case 2:
                            strList.Add(Dp.Preisanteil3Kennzeichen);
                            break;
                        default:
                            strList.Add("");
                            break;
                    }
                }
            }

            ////SP2.14.29.025: Headertext angepasst
            if (dp.Type == Preistabelle.Type.Schaetzpreise)
            {
                if (dp.PrintEinheitspreis)
                {
                    strList.Add(resource.GetString("ColHeader_Mittelpreis"));
                }

                if (dp.PrintDevPreis)
                {
                    strList.Add(resource.GetString("ColHeader_Preisstreuung"));
                }

                if (dp.PrintMinPreis)
                {
                    strList.Add(resource.GetString("ColHeader_Mindestpreis"));
                }
            }
            else if (dp.Type == Preistabelle.Type.KalkuliertePreise)
            {
                if (dp.PrintEinheitspreis)
                {
                    strList.Add(resource.GetString("ColHeader_Einheitspreis"));
                }
            }

            return strList;
        }


        /// <summary>
        /// Produces one estimate row: the unit cell, the share cells, then mean, spread and minimum
        /// price according to the flags. Every enabled column gets a cell even when no price
        /// exists, holding an empty list, so the row keeps the header's column count.
        /// </summary>
        private static List<MultiColumnData> SetPreistabelleEstData(PositionData pd, PositionReportDataPreistabelle data, DruckParamsPositionPreistabelle dp)
        {
            var multiData = new List<MultiColumnData>();

            // The as cast yields null both for entries that are not SchaetzDatenPreisVorlage and
            // for missing entries; either way the price cells come out empty.
            var vpd         = data.PreisDictionaryEst.Contains(pd.TextIndex) ? data.PreisDictionaryEst[pd.TextIndex] as SchaetzDatenPreisVorlage : null;
            var einheitList = new List<string>();

            if (!string.IsNullOrEmpty(pd.TextIndex) && pd.HasEinheit)
            {
                ///LORSALOR-5124: Fehler beim Ausdruck der Preistabelle: Hier sollte die selbe Methde wie in den Layouts für die Felder/Spalten verwendet werden
                einheitList.Add(pd.Einheit);//Abrufen der Einheitslabels nur in den Layoutparametern.
            }

            multiData.Add(new MultiColumnData(einheitList));

            if (dp.PrintPreisanteile && (int) data.Config.Preisanteile > 1)
            {
                for (int i = 0; i < (int)data.Config.Preisanteile; i++)
                {
                    var preisanteilList = new List<string>();

                    if (vpd != null)
                    {
                        // Shares are numbered from 1, so loop index 0 requests share 1. The values
                        // come from the mean price at the report's PreisIndex.
                        preisanteilList.Add(vpd.GetMittelPreis(data.PreisIndex).GetPreisanteilString(i + 1, dp, 1, false));
                    }
                    multiData.Add(new MultiColumnData(preisanteilList));
                }
            }

            if (dp.PrintEinheitspreis)
            {
                var epList = new List<string>();

                // Prices are formatted with the NfpPreise number format from the print parameters.
                if (vpd != null) epList.Add(vpd.GetMittelPreis(data.PreisIndex).Gesamtpreis.DecimalToString(dp.NfpPreise));

                multiData.Add(new MultiColumnData(epList));
            }

            if (dp.PrintDevPreis)
            {
                var epList = new List<string>();

                if (vpd != null) epList.Add(vpd.GetPreisstreuung(data.PreisIndex).DecimalToString(dp.NfpPreise));

                multiData.Add(new MultiColumnData(epList));
            }

            if (dp.PrintMinPreis)
            {
                var epList = new List<string>();

                if (vpd != null) epList.Add(vpd.GetMinPreis(data.PreisIndex).DecimalToString(dp.NfpPreise));

                multiData.Add(new MultiColumnData(epList));
            }

            return multiData;
        }

        /// <summary>
        /// Produces one calculated-price row: the unit cell, the share cells and the unit price.
        /// Cells stay empty where the collection has no price for the TextIndex.
        /// </summary>
        private static List<MultiColumnData> SetPreistabelleCalcData(PositionData pd, PositionReportDataPreistabelle data, DruckParamsPositionPreistabelle dp)
        {
            var multiData = new List<MultiColumnData>();

            var pp          = data.PreisDictionaryCalc.Contains(pd.TextIndex) ? data.PreisDictionaryCalc[pd.TextIndex] : null;
            var einheitList = new List<string>();

            if (!string.IsNullOrEmpty(pd.TextIndex) && pd.HasEinheit)
            {
                ///LORSALOR-5124: Fehler beim Ausdruck der Preistabelle: Hier sollte die selbe Methde wie in den Layouts für die Felder/Spalten verwendet werden
                einheitList.Add(pd.Einheit);//Abrufen der Einheitslabels nur in den Layoutparametern.
            }
            
            multiData.Add(new MultiColumnData(einheitList));

            if (dp.PrintPreisanteile && (int) data.Config.Preisanteile > 1)
            {
                for (int i = 0; i < (int) data.Config.Preisanteile; i++)
                {
                    var preisanteilList = new List<string>();

                    // i + 1 is passed because shares are numbered from 1.
                    if (pp != null) preisanteilList.Add(pp.GetPreisanteilString(i + 1, dp, 1, false));

                    multiData.Add(new MultiColumnData(preisanteilList));
                }
            }

            if (dp.PrintEinheitspreis)
            {
                var epList = new List<string>();

                if (pp != null)
                    epList.Add(pp.Gesamtpreis.DecimalToString(dp.NfpPreise));

                multiData.Add(new MultiColumnData(epList));
            }

            return multiData;
        }

        #endregion
    }
}
