/*
 * Builds the printable data for one position in invoice-style reports, from either of two init
 * objects. Both constructors fill the same members in the same order: level and Seitenvorschub
 * flag, text and position index parts, Stichwort and Einheit, then MengeValue and its formatted
 * Menge string, and finally Langtext and Kommentar. They differ in where MengeValue comes from and
 * in whether Positionslücken are passed to SetLangtextAndKommentar.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.Logics;
using LanbeVio.Reporting.DataTypes;

using AVAAbrechnung.Reporting.InitData;

namespace AVAAbrechnung.Reporting.DataTypes
  {
    public class PositionDataRechnung : PositionData
      {
        public PositionDataRechnung(PosDataInitPositionsRechnung pRechnung)
          : base(pRechnung)
          {
            Level = pRechnung.Pos.GetLevel();
            FormFeed = pRechnung.Pos.Seitenvorschub;
						
            SetTextIndexPart(pRechnung.Pos, pRechnung.VbList);
            SetPosIndexPart(pRechnung.Pos, pRechnung.Positions, Resource);
            SetStichwort(pRechnung.Pos, pRechnung.Pt);
				
            Einheit = EinheitClass.ToString(pRechnung.Pos.Einheit);
            HasEinheit = EinheitClass.IsSet(pRechnung.Pos.Einheit);
				
            // MengeValue is assigned only for AbrePosition instances. For any other position type
            // it keeps the value it had after the base constructor, and Menge below formats that
            // value.
            AbrePosition posAbre = pRechnung.Pos as AbrePosition;
            if (posAbre != null)
              {
                // A missing IstMenge counts as 0; otherwise the sum is taken for the position's
                // Einheit.
                MengeValue = posAbre.IstMenge != null ? posAbre.IstMenge.GetSum(pRechnung.Pos.Einheit, pRechnung.Msp) : 0;
              }

            // Menge is formatted after MengeValue is decided, so the string and the number always
            // agree.
            Menge = ConvertUtils.DecimalToString(MengeValue, Dp.NfpMengen);
            SetLangtextAndKommentar(pRechnung.Pos, pRechnung.Pt, null, pRechnung.Reds, pRechnung.Pp, null);
          }

        public PositionDataRechnung(PosDataInitPositionsAbreLv pLv)
          : base(pLv)
          {
            Level = pLv.Pos.GetLevel();
            FormFeed = pLv.Pos.Seitenvorschub;

            SetTextIndexPart(pLv.Pos, pLv.VbList);
            SetPosIndexPart(pLv.Pos, pLv.AbreData.Positions, Resource);
            SetStichwort(pLv.Pos, pLv.CurrentPt);
				
            Einheit = EinheitClass.ToString(pLv.Pos.Einheit);
            HasEinheit = EinheitClass.IsSet(pLv.Pos.Einheit);
				
            AbrePosition posAbre = pLv.Pos as AbrePosition;
            if (posAbre != null)
              {
                // The estimated Sollmenge is used only when UseEstimatedSollmengen is set and an
                // estimate exists; otherwise Menge is summed over AuftragList, and a null Menge
                // gives 0. Example: with the flag set but SollMengeEstimated null, the value falls
                // through to the Menge sum.
                MengeValue = pLv.UseEstimatedSollmengen && posAbre.SollMengeEstimated != null ? posAbre.SollMengeEstimated.Value :
                             posAbre.Menge == null ? 0 : posAbre.Menge.GetSum(pLv.AuftragList, null, null);
              }

            Menge = ConvertUtils.DecimalToString(MengeValue, Dp.NfpMengen);
            // Unlike the invoice constructor, this one passes the Positionslücken found for the
            // position instead of null.
            SetLangtextAndKommentar(pLv.Pos, pLv.CurrentPt, pLv.GetPositionsluecken(pLv.Pos, null), pLv.Reds, pLv.Pp, null);
          }
      }
  }
