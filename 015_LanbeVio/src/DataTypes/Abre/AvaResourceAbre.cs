/*
 * Builds the localized text pieces printed on invoice reports: retention lines, order-volume
 * change notes, internal and external invoice-number headings, restriction titles for proof copies
 * and invoice titles. Each method assembles its result from strings that the inherited GetString
 * returns for fixed keys, plus values read from the invoice or restriction passed in. The
 * constructor loads the resource file contents for the primary and the second language from the
 * print parameters. None of the methods here keep state between calls.
 */
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.Logics;
using LanbeVio.Reporting.Layout;
using System;
using System.Linq;
using System.Text;

namespace LanbeVio.DataTypes.Abre
{
    public class AvaResourceAbre : AvaResource
    {
        /// <summary>
        /// Both resource collections are looked up through LocalizationManager using the file names
        /// in dp; ptt is handed to the base constructor and also assigned to Ptt here.
        /// </summary>
        public AvaResourceAbre(PrintOutputType ptt, DruckParams dp, AvaError ae) : base(ptt, dp, ae)
        {
            Ptt = ptt;
            TpCollection = LocalizationManager.GetResourceFile(dp.ResourceFile).Content;
            TpCollectionSecondLanguage = LocalizationManager.GetResourceFile(dp.ResourceFileSecondLanguage).Content;
        }

        /// <summary>
        /// Returns an empty string when no retention is configured. Otherwise the text is the
        /// negated percentage, a label, the "von" text and the base amount. Schlussrechnung,
        /// Teilschlussrechnung and Einzelrechnung use the Haftungsruecklass label and every other
        /// invoice type uses the Deckungsruecklass label. For example, RuecklassValue 5 with
        /// VonNetto gives "-5% " followed by the label, the "von" text between spaces and the
        /// net-sum text.
        /// </summary>
        public string GetRuecklassText(Rechnung r)
        {
            StringBuilder stb = new StringBuilder();
            if (r.Settings.Ruecklass == Logics.Calculations.CalcEnums.RuecklassCalculation.None)
                return "";

            stb.Append($"-{r.Settings.RuecklassValue}% ");
            stb.Append(r is Schlussrechnung || r is Teilschlussrechnung || r is Einzelrechnung? GetString("Rechnung_Haftungsruecklass"):GetString("Rechnung_Deckungsruecklass"));
            stb.Append($" {GetString("von")} ");
            // Only the three listed calculation modes append a base text; any other non-None mode
            // leaves the string ending after the "von" text and its trailing space.
            if (r.Settings.Ruecklass== Logics.Calculations.CalcEnums.RuecklassCalculation.VonBrutto)
                stb.Append(GetString("Rechnung_RechnungssummeBrutto"));
            else if (r.Settings.Ruecklass == Logics.Calculations.CalcEnums.RuecklassCalculation.VonNetto)
                stb.Append(GetString("Rechnung_RechnungssummeNetto"));
            else if (r.Settings.Ruecklass == Logics.Calculations.CalcEnums.RuecklassCalculation.VonHauptauftragBrutto)
                stb.Append(GetString("Rechnung_SummeHauptauftrag"));

            return stb.ToString();
        }

        /// <summary>
        /// Returns an empty string for zero. Otherwise the absolute value is formatted with
        /// layout.NfpMengen after an explicit sign. For example, -3.5 becomes "-", then 3.5 in that
        /// format, then "% " and the comparison text.
        /// </summary>
        public string GetAuftragsvolumenChange(decimal percent, LayoutParams layout)
        {
            StringBuilder stb = new StringBuilder();
            if (percent == 0)
                return "";

            // The sign is added here, so the number is formatted without its own sign.
            if (percent < 0)
                stb.Append('-');
            else
                stb.Append('+');

            stb.Append(ConvertUtils.DecimalToString(Math.Abs(percent), layout.NfpMengen));
            stb.Append("% ");
            stb.Append(GetString("Rechnung_ComparedToHauptauftrag"));
            return stb.ToString();
        }

        /// <summary>
        /// A null or empty number yields an empty string, so no heading is printed; otherwise the
        /// number is appended directly to the heading text with no separator.
        /// </summary>
        public string GetInternalRechnungsnummer(string rn)
        {
            if (string.IsNullOrEmpty(rn))
                return "";
            else
                return GetString("Heading_RechnungsnummerIntern") + rn;
        }

        /// <summary>
        /// Follows the same rule as the internal variant, using the external heading key.
        /// </summary>
        public string GetExternalRechnungsnummer(string rn)
        {
            if (string.IsNullOrEmpty(rn))
                return "";
            else
                return GetString("Heading_RechnungsnummerExternal") + rn;
        }

        /// <summary>
        /// Without a restriction, or with an empty one, only the proof-copy title is returned.
        /// Otherwise each non-null restriction list adds a part after that title, separated by ",
        /// ", in the order AZ, AKZ, LZ, positions.
        /// </summary>
        public string GetRechnungsTitleString(RechnungRestriction rr)
        {
            if (rr == null || rr.IsEmpty())
                return GetString("Title_Pruefexemplar");

            StringBuilder stb = new StringBuilder();

            stb.Append(GetString("Title_Pruefexemplar"));

            if (rr.AllowedAz != null)
            {
                if (stb.Length > 0)
                    stb.Append(", ");

                // A single AZ is shown on its own. Several AZ are shown as a range from the first
                // to the last element in list order, so the elements in between are not named; for
                // example, entries 1, 2, 3 print as 1 "bis" 3.
                if (rr.AllowedAz.Count == 1)
                {
                    stb.Append(GetString("Rechnung_AZ_Short"));
                    stb.Append(' ');
                    stb.Append(rr.AllowedAz.First());
                }
                else
                {
                    stb.Append(GetString("Rechnung_AZ_Short"));
                    stb.Append(' ');
                    stb.Append(rr.AllowedAz.First());
                    stb.Append(' ');
                    stb.Append(GetString("bis"));
                    stb.Append(' ');
                    stb.Append(GetString("Rechnung_AZ_Short"));
                    stb.Append(' ');
                    stb.Append(rr.AllowedAz.Last());
                }
            }
            if (rr.AllowedAkz != null)
            {
                if (stb.Length > 0)
                    stb.Append(", ");

                // A single AKZ uses the singular label; several use the list label, followed by
                // all values joined with ", ".
                if (rr.AllowedAkz.Count == 1)
                {
                    stb.Append(GetString("Rechnung_AKZ_Short"));
                    stb.Append(": ");
                    stb.Append(rr.AllowedAkz.First());
                }
                else
                {
                    stb.Append(GetString("Rechnung_AKZList_Short"));
                    stb.Append(": ");
                    stb.Append(String.Join(", ", rr.AllowedAkz));
                }
            }

            if (rr.AllowedLz != null)
            {
                if (stb.Length > 0)
                    stb.Append(", ");

                if (rr.AllowedLz.Count == 1)
                {
                    stb.Append(GetString("Rechnung_LZ_Short"));
                    stb.Append(':');
                    stb.Append(rr.AllowedLz.First());
                }
                else
                {
                    stb.Append(GetString("Rechnung_LZList_Short"));
                    stb.Append(": ");
                    stb.Append(string.Join(", ", rr.AllowedLz));
                }
            }
            // Position restrictions add only a fixed text; the individual positions are not
            // listed.
            if (rr.AllowedPositions != null)
            {
                if (stb.Length > 0)
                    stb.Append(", ");

                stb.Append(GetString("Rechnung_Pos_Restriction"));
            }

            return stb.ToString();
        }

        /// <summary>
        /// Maps the invoice type to its title. Abschlagsrechnung and Schlussrechnung titles get the
        /// SplitId appended after a space when one is set, and any type not handled here returns an
        /// empty string.
        /// </summary>
        public string GetTitle(Rechnung r)
        { 
            if (r.RechnungsTyp == ReType.Einzelrechnung)
                return GetString("Title_Einzelrechnung");
            else if (r.RechnungsTyp == ReType.Regierechnung)
                return GetString("Title_Regierechnung");
            else if (r.RechnungsTyp == ReType.Abschlagsrechnung)
            {
                var title = GetString("Title_Abschlagsrechnung");
                if (!string.IsNullOrEmpty(r.SplitId))
                    title += " " + r.SplitId;

                return title;
            }
            else if (r.RechnungsTyp == ReType.Schlussrechnung)
            {
                var title = GetString("Title_Schlussrechnung");
                if (!string.IsNullOrEmpty(r.SplitId))
                    title += " " + r.SplitId;

                return title;
            }
            else if (r.RechnungsTyp == ReType.Teilschlussrechnung)
                return GetString("Title_Teilschlussrechnung");

            return "";
        }
    }
}
