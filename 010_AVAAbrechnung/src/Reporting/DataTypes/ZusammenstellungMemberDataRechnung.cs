/*
 * Builds one member row of an invoice Zusammenstellung, turning a position's prices into column
 * lists for printing. The constructor creates every list first, then fills the current price,
 * Umrechnungsprozente and Nachlass lines, and, when original values are to be printed, the
 * original prices as well. Original data is kept only where it differs: the original price column
 * is emptied when it equals the current one, and the original Umrechnungsprozente columns are
 * built only when their lines differ. The price methods look the position up in data.Clv by
 * PosIndex and use null when the index is empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.ReportData;
using AVAAbrechnung.Reporting.ReportData;

namespace AVAAbrechnung.Reporting.DataTypes
  {
    public class ZusammenstellungMemberDataRechnung : ZusammenstellungMemberData
      {
        /// <summary>
        /// Holds one entry per Preisanteil, an optional blank row and a final Gesamtpreis row, all
        /// built from the original price; it is emptied when it matches PreisMulti.
        /// </summary>
        public List<MultiColumnData> PreisMultiOriginal;
        /// <summary>
        /// Texts of the Umrechnungsprozente lines, in the same order as the strings inside each
        /// UmrechnungsprozenteMulti entry.
        /// </summary>
        public List<string> RowHeaderMultiPre;

        public NachlassInfo Umrechnungsprozente { get; set; }
        public NachlassInfo UmrechnungsprozenteOriginal { get; set; }
        public PrintEnums.UmrechnungDisplayMode UmrechnungDisplayMode { get; set; }
        public List<MultiColumnData> UmrechnungsprozenteMulti { get; set; }
        public List<MultiColumnData> UmrechnungsprozenteOriginalMulti { get; set; }

        public ZusammenstellungMemberDataRechnung(int listId, PositionData pos, PositionReportDataRechnung data, DruckParamsPositionAbrechnung dp)
          : base(ZusammenstellungMemberData.ToTypeNumStringPreisForm(pos, listId == -1), pos.Stichwort, pos.Level, data.Msp.CalcGroups)
          {
            ListId = listId;
            PosId = pos.Id;
            ParentPosId = pos.ParentId;
            Currency = dp.CurrencyPrint;
            BackColor = Color.Empty;

            // Only list -1 gets a position-specific background; every other list keeps
            // Color.Empty.
            if (listId == -1)
              {
                BackColor = GetBgColor(pos, dp);
              }

            // All lists must exist before the Add calls below, because those calls append to them.
            RowHeaderMulti = new List<string>();
            RowHeaderMultiPre = new List<string>();
            PreisMulti = new List<MultiColumnData>();
            PreisMultiOriginal = new List<MultiColumnData>();
            NachlassMulti = new List<MultiColumnData>();
            Nachlass = new NachlassInfo();
            Umrechnungsprozente = new NachlassInfo();
            UmrechnungsprozenteOriginal = new NachlassInfo();
            UmrechnungsprozenteMulti = new List<MultiColumnData>();
            UmrechnungsprozenteOriginalMulti = new List<MultiColumnData>();
            AddPreisLines(pos, data, dp, data.Preisanteile);
            AddUmrechnungsprozenteLines(pos, data, dp, data.Preisanteile);
            AddNachlassLines(listId, pos, data, dp, data.Preisanteile);

            if (dp.PrintOriginalValues)
              {
                AddPreisOriginalLines(pos, data, dp, data.Preisanteile);

                // The comparison runs after both columns are built, so an unchanged original is
                // replaced by an empty list rather than kept as a duplicate.
                if (MultiColumnData.IsEqual(PreisMulti, PreisMultiOriginal))
                  {
                    PreisMultiOriginal = new List<MultiColumnData>();
                  }
              }
          }

        protected void AddPreisOriginalLines(PositionData printPos, PositionReportData data, DruckParamsPosition dp, int preisPartCount)
          {
            Position pos = !String.IsNullOrEmpty(printPos.PosIndex) ? data.Clv.Positions[printPos.PosIndex] : null;
            PreisClass preis = data.GetPreis(pos, true);

            // Preis is overwritten with the original Gesamtpreis, which also becomes the last
            // entry of PreisMultiOriginal.
            Preis = preis.GetGesamtpreisString(dp, 1m, false);
            // Preisanteile are numbered from 1, hence i + 1. Example: a preisPartCount of 2 with
            // PrintPreisanteile set gives part 1, part 2, a blank row, then the total.
            for (int i = 0; i < preisPartCount; i++)
              {
                PreisMultiOriginal.Add(new MultiColumnData(new List<string>{ preis.GetPreisanteilString(i + 1, dp, 1m, false) }, false, BackColor));
              }

            // With print parameters of any other type, the cast yields null and no blank row is
            // added.
            DruckParamsPositionAbrechnung dpAbre = dp as DruckParamsPositionAbrechnung;
            if (dpAbre != null && dpAbre.PrintPreisanteile)
              {
                PreisMultiOriginal.Add(new MultiColumnData("")); // add an empty line for alignment with details
              }
            
            PreisMultiOriginal.Add(new MultiColumnData(new List<string>{ Preis }, false, BackColor));
          }
        
        private void AddUmrechnungsprozenteLines(PositionData printPos, PositionReportDataRechnung data, DruckParamsPositionAbrechnung dp, int preisPartCount)
          {
            Position pos = !String.IsNullOrEmpty(printPos.PosIndex) ? data.Clv.Positions[printPos.PosIndex] : null;
            // A missing position, or one without a Typ, is treated as PosTyp.None when the display
            // mode is chosen.
            PosTyp typ = (pos != null ? pos.Typ : null) ?? PosTyp.None;
            UmrechnungDisplayMode = PrintEnums.TypToUmrechnungDisplayMode(typ, dp);

            // With mode None, no lines are added and all Umrechnungsprozente lists stay empty.
            if (UmrechnungDisplayMode != PrintEnums.UmrechnungDisplayMode.None)
              {
                foreach (var line in data.GetUmrechnungsprozentePrint(pos, UmrechnungDisplayMode, dp, data.Resource))
                  {
                    Umrechnungsprozente.Lines.Add(new NachlassLine(line.Text, line.Price));
                  }

                foreach (var line in data.GetUmrechnungsprozentePrintOriginal(pos, UmrechnungDisplayMode, dp, data.Resource))
                  {
                    UmrechnungsprozenteOriginal.Lines.Add(new NachlassLine(line.Text, line.Price));
                  }

                // Each row holds part i + 1 of every line. Example: 3 lines and 2 parts give two
                // rows of three strings each.
                for (int i = 0; i < preisPartCount; i++)
                  {
                    List<string> preisPartStrings = new List<string>();
                    foreach (var line in Umrechnungsprozente.Lines)
                      {
                        preisPartStrings.Add(line.Price.GetPreisanteilString(i + 1, dp, 1m, false));
                      }

                    UmrechnungsprozenteMulti.Add(new MultiColumnData(preisPartStrings, false, null));

                    // Original rows are built only when the original lines differ from the current
                    // ones, and the check gives the same result on every pass. These rows get only
                    // part rows, with no blank or total row.
                    if (!NachlassLine.IsEqual(UmrechnungsprozenteOriginal.Lines, Umrechnungsprozente.Lines))
                      {
                        List<string> preisPartStringsOriginal = new List<string>();
                        foreach (var line in UmrechnungsprozenteOriginal.Lines)
                          {
                            preisPartStringsOriginal.Add(line.Price.GetPreisanteilString(i + 1, dp, 1m, false));
                          }

                        UmrechnungsprozenteOriginalMulti.Add(new MultiColumnData(preisPartStringsOriginal, false, null));
                      }
                  }

                // After the part rows come an optional blank row and a Gesamtpreis row, each with
                // one string per line, so every row lines up with RowHeaderMultiPre.
                List<string> preisPartStringsDummy = new List<string>();
                List<string> preisPartStringsGesamtpreis = new List<string>();
                foreach (var line in Umrechnungsprozente.Lines)
                  {
                    preisPartStringsGesamtpreis.Add(line.Price.GetGesamtpreisString(dp, 1m, false));
                    if (dp.PrintPreisanteile)
                      {
                        preisPartStringsDummy.Add("");
                      }
                  }
                // The blank row appears only when PrintPreisanteile is set and there is at least
                // one line.
                if (preisPartStringsDummy.Count > 0) // add an empty line for alignment with details
                  {
                    UmrechnungsprozenteMulti.Add(new MultiColumnData(preisPartStringsDummy, false, null));
                  }
                UmrechnungsprozenteMulti.Add(new MultiColumnData(preisPartStringsGesamtpreis, false, null));

                foreach (var line in Umrechnungsprozente.Lines)
                  {
                    RowHeaderMultiPre.Add(line.Text);
                  }
              }
          }
      }
  }
