/*
 * Prepares the data for an order-style position list report: it narrows the positions, builds the
 * layout and fills extra price columns for each printed position. The constructor requires the
 * print parameters to be DruckParamsPositionLvAuftrag and keeps them in _dp, which InitLayout,
 * FilterPositions and AfterInitPositions all read. AfterInitPositions builds the column headers
 * first, then the price cells of each position from Clv, then the summaries. Clv is switched to
 * the second currency only while the second-currency summaries are built.
 */
using System;
using System.Collections.Generic;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Logics;
using LanbeVio.Properties;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.Layout;
using LanbeVio.Reporting.Logics;

namespace LanbeVio.Reporting.ReportData
{
    public class PositionReportDataLvAuftrag : PositionReportDataLv
    {
        #region Felder

        /// <summary>
        /// Same object as the base Dp, typed so that order-specific flags such as PrintPreisleiste
        /// can be read.
        /// </summary>
        private readonly DruckParamsPositionLvAuftrag _dp;
        private readonly PositionReportParamsLv _prp;

        #endregion

        #region Konstruktoren

        public PositionReportDataLvAuftrag(PositionReportParamsLv prp) : base(prp)
        {
            _dp = Dp as DruckParamsPositionLvAuftrag;

            // If Dp is of any other parameter type, the as cast yields null and construction stops
            // here.
            if (_dp == null)
            {
                throw new ArgumentNullException(Resources.PositionReportData_ExceptionInvalidConfigLoaded);
            }

            _prp = prp;
        }

        #endregion

        #region Methoden

        public override void InitLayout()
        {
            // Besides the filtered positions, the layout gets the highest price value Clv reports
            // and the report's price-basis date.
            var layout = new LayoutParamsPositionLvAuftrag(new PosNumberPrintStructure(Positions, _dp.PrintOgUnited),
                   new PrintLayoutData(this, null, Positions, Config, _dp, Clv.GetMaxPreisReportValue()) { PreisbasisDate = _prp.PreisbasisDate }, _dp, Resource);
            layout.MengeEinheit.SetLengthPrefix(MengeEinheit.Values);
            Layout = layout;
        }

        protected override void FilterPositions()
        {
            var oldPos = Positions;
            Positions = new PositionCollection();

            foreach (var pos in oldPos)
            {
                // Keeps every position whose type orders below Grundposition, and otherwise only
                // positions that have a unit set.
                if (pos.Typ < PosTyp.Grundposition || LanbeVio.DataTypes.Pos.Attributes.EinheitClass.IsSet(pos.Einheit))
                {
                    Positions.Add(pos);
                }
            }

            ///Alle Nebenleistungen müssen entfernt werden, wenn sie keine Menge haben
            Positions = Positions.RemoveNoMengenGroupsFromPosCollection(Msp, _dp.PrintUnusedPositions);
        }

        protected override void AfterInitPositions()
        {
            base.AfterInitPositions();

            //Offsetspalten bestimmen
            MultiColHeader = new List<MultiColumnData>();

            // Headers follow the cell order built for each position below: one column per price
            // share, then unit price, then position price. With four Preisanteile the headers are
            // the labels for shares 1 to 3, an empty label, then the two price labels.
            if (_dp.PrintPreisleiste)
            {
                if (_dp.PrintPreisanteile && Preisanteile > 1)
                {
                    for (int i = 0; i < Preisanteile; i++)
                    {
                        switch (i)
                        {
                            case 0:
                                MultiColHeader.Add(new MultiColumnData(Dp.Preisanteil1Kennzeichen));
                                break;
                            case 1:
                                MultiColHeader.Add(new MultiColumnData(Dp.Preisanteil2Kennzeichen));
                                break;
                            case 2:
                                MultiColHeader.Add(new MultiColumnData(Dp.Preisanteil3Kennzeichen));
                                break;
                            default:
                                MultiColHeader.Add(new MultiColumnData(""));
                                break;
                        }
                    }
                }

                MultiColHeader.Add(new MultiColumnData(Dp.EinheitspreisKennzeichen));
                MultiColHeader.Add(new MultiColumnData(Dp.PositionspreisKennzeichen));
            }
            
            foreach (var pos in Positions)
            {
                // Positions without an entry in PositionsPrint, or without a unit, get no price
                // cells.
                if (PositionsPrint.Contains(pos.PosIndex) && LanbeVio.DataTypes.Pos.Attributes.EinheitClass.IsSet(pos.Einheit))
                {
                    // When Clv holds no stored price for the position's index, a fresh
                    // PositionPreis for the position is used instead.
                    var preis = Clv.ContainsPreis(pos.PosIndex)

                        ? Clv.GetPreis(pos, false, true)

                        : new LanbeVio.DataTypes.Preis.PositionPreis(pos);

                    PositionsPrint[pos.PosIndex].Zz = "";
                    PositionsPrint[pos.PosIndex].Pv = "";

                    var multi = new List<MultiColumnData>();

                    if (_dp.PrintPreisanteile && Preisanteile > 1)
                    {
                        for (int i = 0; i < Preisanteile; i++)
                        {
                            multi.Add(new MultiColumnData(preis.GetPreisanteilString(i + 1, _dp, 1, false)));
                        }
                    }
                    
                    // The unit-price cell passes 1 as the multiplier. The position-price cell
                    // passes the position's sum from Msp rounded to two places, so 12.3456 becomes
                    // 12.35.
                    multi.Add(new MultiColumnData(preis.GetGesamtpreisString(_dp, 1, false)));

                    multi.Add(new MultiColumnData(preis.GetGesamtpreisString(_dp, Math.Round(pos.GetSum(Msp), 2), false)));

                    PositionsPrint[pos.PosIndex].MultiData = multi;
                }
            }

            // Built while Clv is still in the primary currency.
            Zusammenstellungen = CreateZusammenstellungen();

            if (_dp.PrintSecondCurrency && _dp.PrintSecondCurrencySum)
            {
                Clv.SetSecondCurrencyActive(true);
                ZusammenstellungenCur2 = CreateZusammenstellungen();
            }

            // Reset in every case, so later readers of Clv see the primary currency again.
            Clv.SetSecondCurrencyActive(false);

            // The language of the date string follows PrintSecondLanguage.
            Preisbasis = Resource.GetPreisbasisDateString(PreisbasisDate,
                _dp.PrintSecondLanguage ? PrintResourceLanguage.Second : PrintResourceLanguage.First);
        }

        #endregion
    }
}
