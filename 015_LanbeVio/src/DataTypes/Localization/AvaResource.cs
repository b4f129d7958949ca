/*
 * Looks up print text by key in a first and a second language collection, and builds header, title
 * and label strings for printed output from it. The constructor loads both collections from the
 * resource files named in the print params and stores the output type. GetString is the core
 * lookup that every other method calls. It returns the first language, the second, or both joined
 * by " / ". The stored output type also decides when a debug warning is raised for a resource and
 * hides the currency header for Stammdaten.
 */
using System;
using System.Text;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using Currency = LanbeVio.DataTypes.Localization.Currency;

namespace LanbeVio.DataTypes.Localization {
    [Serializable]
    public class AvaResource {
        /// <summary>
        /// Receives lookup warnings. It is null after the parameterless constructor, and GetString
        /// calls it with ?. so a missing sink only silences warnings.
        /// </summary>
        private readonly AvaError _ae;

        public PrintTranslationCollection TpCollection;
        public PrintTranslationCollection TpCollectionSecondLanguage;
        public PrintOutputType Ptt;

        /// <summary>
        /// For deserialization
        /// </summary>
        public AvaResource() { }

        public AvaResource(PrintOutputType ptt, DruckParams dp, AvaError ae) {
            _ae = ae;
            Ptt = ptt;
            TpCollection = LocalizationManager.GetResourceFile(dp.ResourceFile).Content;
            TpCollectionSecondLanguage = LocalizationManager.GetResourceFile(dp.ResourceFileSecondLanguage).Content;
        }

        /// <summary>
        /// If the first language is selected and the key is missing there, the key itself is
        /// returned at once and the second language is never tried, even for Both. With Second
        /// alone, a missing key gives an empty string. Example with Both: first "Datum" and second
        /// "Date" give "Datum / Date"; if both trim to the same text, only "Datum" is returned.
        /// </summary>
        public string GetString(string key, PrintResourceLanguage languageSelection = PrintResourceLanguage.First) {
            StringBuilder sb = new StringBuilder();

            if (languageSelection == PrintResourceLanguage.First || languageSelection == PrintResourceLanguage.Both) {
                if (TpCollection.Contains(key)) {
                    // Regierechnung is checked as Einzelrechnung and Teilschlussrechnung as
                    // Schlussrechnung, so resources tagged with those types don't warn for these
                    // output types.
                    PrintOutputType ptt = Ptt;
                    if (ptt == PrintOutputType.Regierechnung) ptt = PrintOutputType.Einzelrechnung;
                    if (ptt == PrintOutputType.Teilschlussrechnung) ptt = PrintOutputType.Schlussrechnung;

                    sb.Append(TpCollection[key].Value);
                    // Only a warning: the text is already appended. There is no warning when the
                    // current type is Common or the resource is tagged Common.
                    if (Ptt != PrintOutputType.Common && !TpCollection[key].OutTypes.Contains(ptt) && !TpCollection[key].OutTypes.Contains(PrintOutputType.Common)) {
                        _ae?.OnError("Resource_GetString", ErrorType.DebugWarning, "Resource '{0}' does not have current OutputType {1}", key, Ptt.ToString());
                    }
                } else {
                    return key;
                }
            }

            if (languageSelection == PrintResourceLanguage.Second || languageSelection == PrintResourceLanguage.Both) {
                // Compared against the whole builder content, which is empty when only Second is
                // selected, so in that case any found text is appended.
                if (TpCollectionSecondLanguage.Contains(key) && sb.ToString().Trim() != TpCollectionSecondLanguage[key].Value.Trim()) {
                    // The separator is added only when the first language already produced text.
                    if (sb.Length > 0) sb.Append(" / ");
                    sb.Append(TpCollectionSecondLanguage[key].Value);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Only PrintDate and Bearbeitungsstand produce text; every other mode returns "".
        /// Bearbeitungsstand uses adt's date when given and falls back to today. The optional time
        /// part always comes from the current clock, not from adt. When printTime is false, the
        /// result ends with a trailing space.
        /// </summary>
        public string GetDruckDateString(PrintDateMode printDate, bool printTime, AvaDateTime adt, PrintResourceLanguage language = PrintResourceLanguage.First) {
            string stringToPrint;
            var dateTimeToPrint = DateTime.Now;
            switch (printDate) {
                case PrintDateMode.PrintDate:
                    stringToPrint = GetString("PageHeader_DruckDatum", language);
                    break;
                case PrintDateMode.Bearbeitungsstand:
                    stringToPrint = GetString("PageHeader_Bearbeitungsstand", language);
                    if (adt != null) dateTimeToPrint = adt.ToDateTime();
                    break;
                default:
                    return "";
            }

            return $"{stringToPrint} {dateTimeToPrint.ToShortDateString()} {(printTime ? $"- {DateTime.Now:t}" : "")}";
        }

        /// <summary>
        /// A null preisbasis falls back to today's date.
        /// </summary>
        public string GetPreisbasisDateString(AvaDateTime preisbasis, PrintResourceLanguage language = PrintResourceLanguage.First) {
            //If no preisbasis was supplied apparently current datetime was used
            if (preisbasis == null) {
                preisbasis = new AvaDateTime(DateTime.Now, false);
            }
            return $"{GetString("PageHeader_Preisbasis", language)} {preisbasis.ToShortDateString()}";
        }

        /// <summary>
        /// A null deadline falls back to now. Unlike the price basis, it is formatted with
        /// ToDateTimeString rather than the short date.
        /// </summary>
        public string GetAngebotsfristDateString(AvaDateTime angebotsfrist, PrintResourceLanguage language = PrintResourceLanguage.First) {
            if (angebotsfrist == null) {
                angebotsfrist = new AvaDateTime(DateTime.Now, false);
            }
            return $"{GetString("PageHeader_Angebotsfrist", language)} {angebotsfrist.ToDateTimeString()}";
        }

        /// <summary>
        /// Only a BieterSpiegel gets the numbered prefix and the variant suffix; any other bidder
        /// gives its name, and null gives "". The bidder number fills {0} of the prefix template.
        /// If the formatted prefix already contains the name, the name alone replaces it; otherwise
        /// the name is appended. Both languages are used when dp.PrintSecondLanguage is set.
        /// </summary>
        public string GetBieterVariantenLine(BieterClass bieter, Variantengruppe vg, DruckParams dp) {
            if (bieter is BieterSpiegel b) {
                var str = string.Format(GetString("Heading_BieterPrefix", dp.PrintSecondLanguage ? PrintResourceLanguage.Both : PrintResourceLanguage.First), b.BieterNumber);
                if (str.Contains(b.Name)) {
                    str = b.Name;
                } else {
                    str += b.Name;
                }
                var varTitle = GetVarTitleLv(vg, true, dp.PrintSecondLanguage ? PrintResourceLanguage.Both : PrintResourceLanguage.First);
                return str + " - " + varTitle;
            }
            return bieter?.Name ?? "";
        }

        /// <summary>
        /// With exactly one tax, the line is "+ " plus that rate and label, and taxId and
        /// taxGroupSums are ignored. Otherwise taxId is a key into taxGroupSums and an index into
        /// taxes, so it must be valid for both. "zu" is a fixed literal.
        /// </summary>
        public string GetTaxTitleString(TaxCollection taxes, int taxId, System.Collections.Generic.Dictionary<int, string> taxGroupSums, NumberFormatParams nfpMengen, PrintResourceLanguage language = PrintResourceLanguage.First) {
            if (taxes.Count == 1) {
                return "+ " + ConvertUtils.DecimalToString(taxes[0].Value, nfpMengen) + GetString("Zusammenstellung_Prozent_Umsatzsteuer", language);
            }
            return taxGroupSums[taxId] + " zu " + ConvertUtils.DecimalToString(taxes[taxId].Value, nfpMengen) + GetString("Zusammenstellung_Prozent_Umsatzsteuer", language);
        }

        /// <summary>
        /// Stammdaten output gets no currency header. With two currencies, the template receives
        /// the first appearance, the second appearance and their ratio. For example, EUR at 1 and
        /// CHF at 1.1 give 1.1.
        /// </summary>
        public string GetCurrencyHeaderString(Currency firstCurrency, Currency secondCurrency, DruckParams dp, PrintResourceLanguage language = PrintResourceLanguage.First) {
            if (Ptt == PrintOutputType.Stammdaten) return "";
            if (secondCurrency == null) {
                return string.Format(GetString("PageHeader_Waehrung", language), firstCurrency.PrintAppearance);
            }
            return string.Format(GetString("PageHeader_ZweiWaehrungen", language),
                firstCurrency.PrintAppearance,
                secondCurrency.PrintAppearance,
                ConvertUtils.DecimalToString(Currency.GetCurrencyRatio(firstCurrency, secondCurrency), dp.NfpMengen, 4));
        }

        /// <summary>
        /// Positions at UUlg or any later enum value share the POS label; a type that matches no
        /// case gives "".
        /// </summary>
        public string GetPosTypeString(PosTyp pt, PrintResourceLanguage language = PrintResourceLanguage.First) {
            if (pt == PosTyp.Hg) return GetString("PosNr_HG", language);
            if (pt == PosTyp.Og) return GetString("PosNr_OG", language);
            if (pt == PosTyp.Lg) return GetString("PosNr_LG", language);
            if (pt == PosTyp.Ulg) return GetString("PosNr_ULG", language);
            if (pt >= PosTyp.UUlg) return GetString("PosNr_POS", language);
            return "";
        }

        /// <summary>
        /// A null group means the normal execution heading. The Bezeichnung is added in parentheses
        /// only when it is non-empty and differs from Index. For example, Index "2" with "Holz"
        /// gives "prefix 2 (Holz)", but Bezeichnung "2" gives "prefix 2".
        /// </summary>
        public string GetVarTitleLv(ICalcGroup cg, bool longPrefix = false, PrintResourceLanguage language = PrintResourceLanguage.First) {
            if (cg == null) return GetString("Heading_Normalausfuehrung", language);
            var propText = GetString(longPrefix ? "Heading_VariantePrefix" : "Heading_Variantengruppe", language);
            if (string.IsNullOrEmpty(cg.GetBezeichnung()) || cg.GetBezeichnung() == cg.Index) {
                return $"{propText} {cg.Index}";
            }
            return $"{propText} {cg.Index} ({cg.GetBezeichnung()})";
        }

        /// <summary>
        /// Always uses the first language only; unknown print types give "".
        /// </summary>
        public string GetSiGeTitle(SiGePrintType printType) {
            switch (printType) {
                case SiGePrintType.Massnahmenplan:
                    return GetString($"Title_SiGeMassnahmen");
                case SiGePrintType.GemeinsameMassnahmen:
                    return GetString($"Title_GemeinsameMassnahmen");
                case SiGePrintType.ZukuenftigeMassnahmen:
                    return GetString($"Title_MassnahmenFuture");
                default:
                    return "";
            }
        }
    }
}
