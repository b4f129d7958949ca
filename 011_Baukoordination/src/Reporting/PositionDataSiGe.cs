/*
 * Turns one SiGe project item into a print row for the position reports. The constructor reads the
 * item, its print parameters and its rich-text settings from a SiGePosDataInit. It maps the item's
 * hierarchy (Bauteil, Leistung, Gefaehrdung, Massnahme) onto the generic Og/Lg/Ulg/PosNumber
 * fields. Text, Bestimmungen, documents and LV positions are filled according to flags in the
 * print parameters. Time data and the company in charge are filled only for main project items.
 * GetSiGePrintPositions later filters these rows out of a mixed collection for the report bands.
 */
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.Reporting.DataTypes;
using System.Collections.Generic;
using System.Linq;
using Baukoordination.DataTypes;
using DevExpress.XtraRichEdit;
using static Baukoordination.DataTypes.SiGeItemProjektMain;

namespace Baukoordination.Reporting
{
    public class PositionDataSiGe : PositionData
    {
        public List<string> Bestimmungen { get; set; }
        public List<string> Unterlagen { get; set; }
        public List<string> LvPos { get;set; }
        /// <summary>
        /// The innermost filled level labels the entry: with Og="2" and Lg, Ulg empty the result is
        /// "2: Stichwort"; with Lg="3" and Ulg empty it is "3: Stichwort"; with Ulg="4" it is "4:
        /// Stichwort"; if all three are empty the result is "".
        /// </summary>
        public override string StichwortTableOfContent => 
                !string.IsNullOrEmpty(Og) && string.IsNullOrEmpty(Lg) && string.IsNullOrEmpty(Ulg) ? $"{Og}: {Stichwort}" :
                !string.IsNullOrEmpty(Lg ) && string.IsNullOrEmpty(Ulg) ? $"{Lg}: {Stichwort}": 
                string.IsNullOrEmpty(Ulg) ? "":$"{Ulg}: {Stichwort}";

        public List<string> BauzeitenShort { get; set; }
        public string Hinweise { get; set; }

        public List<SiGePrintGewerk> Gewerke;
        public List<SiGeZeit> Zeiten;

        public SiGeZeit ZeitGesamt;
        public string Beauftragt { get; set; }

        public SiGeItem.ContentType ContentType { get; set; }

        public PositionDataSiGe(SiGePosDataInit posPosDataInit)
        {
            // If the print parameters are not SiGe parameters, every property stays at its
            // default, so the lists are null.
            if (posPosDataInit.Dp is not DruckParamsPositionSiGe pSiGe) { return; }
            // pm is null unless the parameters are the Massnahmen variant; the property pattern
            // further down handles that null.
            DruckParamsPositionSiGeMassnahmen pm = pSiGe as DruckParamsPositionSiGeMassnahmen;

            SiGeItemProjekt pps = posPosDataInit.Sip;

            Resource = posPosDataInit.Resource;

            ContentType = posPosDataInit.Sip.CTyp;
            Typ = ContentTypeToType(posPosDataInit.Sip.CTyp);
            PosIndex = "";
            Level = posPosDataInit.Sip.Level;
            Hg = "";
            Og = pps.Bauteil != null ? pps.Bauteil.Nummer : "";
            OgWithText = pps.Bauteil != null ? $"{"BT"} {pps.Bauteil.Nummer}: {pps.Bauteil.Bezeichnung}" : "";
            Lg = posPosDataInit.Sip.HierachicalNumber.Leistung.ToString();
            Ulg = posPosDataInit.Sip.HierachicalNumber.Gefaehrdung.ToString();
            // The separator is emitted only when there is a Gefaehrdung number to follow the
            // Leistung number.
            DotBetweenLgAndUlg = !string.IsNullOrEmpty(Ulg) ? "." : "";

            // The Massnahme number carries its own leading dot, so a Massnahme 5 appends ".5"
            // after the Lg.Ulg part, and an empty number appends nothing.
            PosNumber = string.IsNullOrEmpty(posPosDataInit.Sip.HierachicalNumber.Massnahme.ToString()) ? "" :  $".{posPosDataInit.Sip.HierachicalNumber.Massnahme}";
            PosSign = "";
            MehrfachKz = posPosDataInit.Sip.Mfv;
            IsWesentlich = false;
            FormFeed = false;

            PrintPosNumber = posPosDataInit.Sip.Index;
            LbNumber = LbBezeichnung = "";
            Stichwort = posPosDataInit.Sip.Text;

            if (pSiGe.StichwortCapitalized)
            {
                Stichwort = Stichwort.ToUpper();
            }

            Menge = "";
            Pv = "";
            Zz = "";
            Einheit = "";
            HasEinheit = false;
            IsVorbemerkung = false;

            // && binds tighter than ||, so Leistung rows get data only with PrintFirmen,
            // Gefaehrdung rows only with PrintGefahren, and Massnahme rows always.
            if (posPosDataInit.Sip.CTyp == SiGeItem.ContentType.Leistung && pSiGe.PrintFirmen ||
                posPosDataInit.Sip.CTyp == SiGeItem.ContentType.Gefaehrdung && pSiGe.PrintGefahren||
                posPosDataInit.Sip.CTyp == SiGeItem.ContentType.Massnahme)
            {
                Bestimmungen = posPosDataInit.Sip.PrimaryDataList.ToStringList();
            }
            else
            {
                // An empty list instead of null keeps consumers from needing a null check.
                Bestimmungen = new List<string>();
            }
            Unterlagen = posPosDataInit.Sip.Unterlagen.ToStringList();
            // The pattern is false when pm is null, so plain parameters print LV positions without
            // their Stichwort.
            LvPos = posPosDataInit.Sip.LvPosList.ToStringList(pm is { PrintLvPositionenStichwort: true });
            //Texte Richedit-Controls auffüllen und direktes Stylesheet einfügen
            Langtext = LanbeVio.AvaText.Global.InternalToDevXRtf(posPosDataInit.Reds, posPosDataInit.Sip.LText, posPosDataInit.Pp);
            Hinweise = LanbeVio.AvaText.Global.InternalToDevXRtf(posPosDataInit.Reds, posPosDataInit.Sip.Hinweise, posPosDataInit.PpHinweis);

            // The constructor leaves Gewerke empty; it must stay non-null because the
            // Betroffenheitsliste reads its Count.
            Gewerke = new List<SiGePrintGewerk>();
            // Only main items get time data; for all other items ZeitGesamt, Zeiten and
            // BauzeitenShort stay null, so the Fristenliste must not be built for them.
            if (posPosDataInit.Sip is SiGeItemProjektMain psip)
            {
                Beauftragt = psip.GetCompanyInCharge.Name;
                // The total row takes its title from the "Heading_DateGesamt" resource. It carries
                // the single period's remark only when there is exactly one Bauzeit, because
                // single periods are not listed separately in that case.
                ZeitGesamt = new SiGeZeit(psip.StartDate.ToShortDateString(), psip.EndDate.ToShortDateString(), psip.Duration,Resource.GetString("Heading_DateGesamt"), psip.Bauzeit.Count==1? psip.Bauzeit.First().Anmerkung:"");
                Zeiten = new List<SiGeZeit>();
                BauzeitenShort = new List<string>();
                if (pSiGe.PrintZeitraumShort)
                {
                    BauzeitenShort.Add($"{ZeitGesamt.Start} - {ZeitGesamt.Ende}");
                }
                foreach (var zeit in psip.Bauzeit)
                {
                    Zeiten.Add(new SiGeZeit(
                        zeit.StartDate.ToShortDateString(), 
                        zeit.EndDate.ToShortDateString(),
                        zeit.Duration,
                        zeit.Parent.BauteilDisplay,
                        zeit.Anmerkung));
                }
            }
        }

        /// <summary>
        /// Massnahme and any unlisted content type both map to Grundposition, so a new content type
        /// prints as a plain position.
        /// </summary>
        private static PosTyp ContentTypeToType(SiGeItem.ContentType typ)
        {
            switch (typ)
            {
                case SiGeItem.ContentType.Bauteil:
                    {
                        return PosTyp.Og;
                    }
                case SiGeItem.ContentType.Leistung:
                    {
                        return PosTyp.Lg;
                    }
                case SiGeItem.ContentType.Gefaehrdung:
                    {
                        return PosTyp.Ulg;
                    }
                case SiGeItem.ContentType.Massnahme:
                    {
                        return PosTyp.Grundposition;
                    }
                default:
                    {
                        return PosTyp.Grundposition;
                    }
            }
        }

        /// <summary>
        /// Keeps the collection's order and drops every entry that is not a SiGe row, so the report
        /// binds only to objects that have a ContentType column.
        /// </summary>
        public static List<PositionDataSiGe> GetSiGePrintPositions(PositionDataCollection positionPrint)
        {
            List<PositionDataSiGe> allPositions = new List<PositionDataSiGe>();
            foreach (PositionData pos in positionPrint)
            {
                if (pos is PositionDataSiGe posPos)
                {
                    allPositions.Add(posPos);
                }
            }

            return allPositions;
        }
    }
}
