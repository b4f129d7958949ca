/*
 * Builds one row of a Soll/Ist comparison report for a position. The constructor first fills the
 * shared position fields, then looks up the SollIstPosInfo for the position's PosIndex in Csi and
 * formats its amounts and percentages as strings. When Csi is null or holds no entry for that
 * index, every comparison property stays null and IstPercentValue stays 0.
 */
using System;

using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;

using AVAAbrechnung.Logics.Calculation;
using AVAAbrechnung.Reporting.InitData;

namespace AVAAbrechnung.Reporting.DataTypes
  {
    public class PositionDataSollIst : PositionData
      {
        public string SollMenge { get; set; }
        public string SollMengeEstimated { get; set; }
        public string DifferenzBetrag { get; set; }
        public string SollBetrag { get; set; }
        public string IstPercent { get; set; }
        public decimal IstPercentValue { get; set; }
        public string IstBetrag { get; set; }
        public string Einheitspreis { get; set; }
        public string DifferenzBetragGesamtPercent { get; set; }
		
        public PositionDataSollIst(PosDataInitPositionsSollIst pdiRechnung)
          : base(pdiRechnung)
          {
            Level = pdiRechnung.Pos.GetLevel();
            FormFeed = pdiRechnung.Pos.Seitenvorschub;
            SetTextIndexPart(pdiRechnung.Pos, null);
            SetPosIndexPart(pdiRechnung.Pos, pdiRechnung.Positions, Resource);
            SetStichwort(pdiRechnung.Pos, pdiRechnung.Pt);
            Einheit = LanbeVio.DataTypes.Pos.Attributes.EinheitClass.ToString(pdiRechnung.Pos.Einheit);
            HasEinheit = LanbeVio.DataTypes.Pos.Attributes.EinheitClass.IsSet(pdiRechnung.Pos.Einheit);
            // The lookup is keyed by PosIndex, and Contains guards the indexer, so a position
            // without an entry leaves all comparison fields unset.
            if (pdiRechnung.Csi != null && pdiRechnung.Csi.PosInfoCol.Contains(PosIndex))
              {
                SollIstPosInfo spi = pdiRechnung.Csi.PosInfoCol[PosIndex];

                // Quantities and the unit price are filled only for positions with an Einheit;
                // without one they stay null, while the Betrag fields below are still set.
                if (HasEinheit)
                  {
                    MengeValue = spi.IstMenge;
                    Menge = ConvertUtils.DecimalToString(spi.IstMenge, Dp.NfpMengen);
                    Einheitspreis = ConvertUtils.DecimalToString(spi.PreisDecimal, Dp.NfpPreise);
                    SollMenge = ConvertUtils.DecimalToString(spi.SollMenge, Dp.NfpMengen);
                    SollMengeEstimated = ConvertUtils.DecimalToString(spi.SollMengeEstimated, Dp.NfpMengen);
                  }

                SollBetrag = ConvertUtils.DecimalToString(spi.SollBetrag, Dp.NfpPreise);
                IstBetrag = ConvertUtils.DecimalToString(spi.IstBetrag, Dp.NfpPreise);
					
                // The Ist percentage is set for positions without an Einheit, or when SollMenge is
                // positive. With an Einheit and a SollMenge of 0, IstPercent stays null and
                // IstPercentValue stays 0.
                if (!HasEinheit || spi.SollMenge > 0)
                  {
                    // Percentages use the Mengen number format with a literal percent sign
                    // appended.
                    IstPercent = ConvertUtils.DecimalToString(spi.IstPercent, Dp.NfpMengen) + "%";
                    IstPercentValue = spi.IstPercent;
                  }

                DifferenzBetrag = ConvertUtils.DecimalToString(spi.DifferenzBetrag, Dp.NfpPreise);
                DifferenzBetragGesamtPercent = ConvertUtils.DecimalToString(spi.GesamtPercent, Dp.NfpMengen) + "%";
              }
          }
      }
  }
