/*
 * Translates the program's LvType to and from the type enums of the A2063, B2062 and GAEB
 * definitions, and picks the LvType that an export writes or an import expects for a program
 * module. Every mapping falls back to a fixed value for unlisted input instead of failing.
 */
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;

namespace LanbeVio.FileOperations.Dtr
{
    public static class LvTypeHelper
    {
        /// <summary>
        /// One-to-one for the ten listed values; any other A2063 type becomes Ausschreibung.
        /// </summary>
        public static LvType LvTypeFromA2063LvType(A2063.Def.LvTypeA2063 lvType)
        {
            switch (lvType)
            {
                case A2063.Def.LvTypeA2063.Ausschreibung:
                    return LvType.Ausschreibung;
                case A2063.Def.LvTypeA2063.Angebot:
                    return LvType.Angebot;
                case A2063.Def.LvTypeA2063.Entwurf:
                    return LvType.Entwurf;
                case A2063.Def.LvTypeA2063.Kostenschaetzung:
                    return LvType.Kostenschaetzung;
                case A2063.Def.LvTypeA2063.Alternativangebot:
                    return LvType.Alternativangebot;
                case A2063.Def.LvTypeA2063.Abaenderungsangebot:
                    return LvType.Abaenderungsangebot;
                case A2063.Def.LvTypeA2063.Vertrag:
                    return LvType.Vertrag;
                case A2063.Def.LvTypeA2063.Abrechnung:
                    return LvType.Abrechnung;
                case A2063.Def.LvTypeA2063.Zusatzangebot:
                    return LvType.Zusatzangebot;
                case A2063.Def.LvTypeA2063.Vertragsanpassung:
                    return LvType.Vertragsanpassung;
                default:
                    return LvType.Ausschreibung;
            }
        }

        /// <summary>
        /// Inverse of LvTypeFromA2063LvType for the same ten values, so those round-trip unchanged;
        /// others, such as LvDaten, become Ausschreibung.
        /// </summary>
        public static A2063.Def.LvTypeA2063 A2063LvTypeFromLvType(LvType lvType)
        {
            switch (lvType)
            {
                case LvType.Ausschreibung:
                    return A2063.Def.LvTypeA2063.Ausschreibung;
                case LvType.Angebot:
                    return A2063.Def.LvTypeA2063.Angebot;
                case LvType.Entwurf:
                    return A2063.Def.LvTypeA2063.Entwurf;
                case LvType.Kostenschaetzung:
                    return A2063.Def.LvTypeA2063.Kostenschaetzung;
                case LvType.Alternativangebot:
                    return A2063.Def.LvTypeA2063.Alternativangebot;
                case LvType.Abaenderungsangebot:
                    return A2063.Def.LvTypeA2063.Abaenderungsangebot;
                case LvType.Vertrag:
                    return A2063.Def.LvTypeA2063.Vertrag;
                case LvType.Abrechnung:
                    return A2063.Def.LvTypeA2063.Abrechnung;
                case LvType.Zusatzangebot:
                    return A2063.Def.LvTypeA2063.Zusatzangebot;
                case LvType.Vertragsanpassung:
                    return A2063.Def.LvTypeA2063.Vertragsanpassung;
                default:
                    return A2063.Def.LvTypeA2063.Ausschreibung;
            }
        }

        /// <summary>
        /// Only three types are mapped; everything else becomes Angebot, whereas the A2063 mappings
        /// fall back to Ausschreibung. ProgramModulToLvTypeExport already turns Kostenschaetzung
        /// into Angebot and Abrechnung into Vertrag for B2063, so those reach this method as
        /// directly mapped values.
        /// </summary>
        public static B2062.Def.LvType B2063LvTypeFromLvType(LvType lvType)
        {
            switch (lvType)
            {
                case LvType.Ausschreibung:
                    return B2062.Def.LvType.Ausschreibung;
                case LvType.Angebot:
                    return B2062.Def.LvType.Angebot;
                case LvType.Vertrag:
                    return B2062.Def.LvType.Vertrag;
                default:
                    return B2062.Def.LvType.Angebot;
            }
        }

        /// <summary>
        /// Only six types have their own GAEB value; the rest, such as Abrechnung or Zusatzangebot,
        /// get the same D80 as LvDaten.
        /// </summary>
        public static Gaeb.Def.DP LvTypeToGaeb(LvType type)
        {
            switch (type)
            {
                case LvType.LvDaten:
                    return Gaeb.Def.DP.D80;
                case LvType.Entwurf:
                    return Gaeb.Def.DP.D81;
                case LvType.Ausschreibung:
                    return Gaeb.Def.DP.D83;
                case LvType.Angebot:
                    return Gaeb.Def.DP.D84;
                case LvType.Kostenschaetzung:
                    return Gaeb.Def.DP.D82;
                case LvType.Vertrag:
                    return Gaeb.Def.DP.D86;

                default:
                    return Gaeb.Def.DP.D80;
            }
        }

        public static LvType ProgramModulToLvTypeExport(ProgramModule programMode, DataExchangeFileFormat fileFormat)
        {
            // Ausschreibung is the starting value, and it is kept for AbisInternal, Kalkulation
            // and any module without a case.
            var lvType = LvType.Ausschreibung;

            // AbisInternal returns before the module is examined, so every module exports it as
            // Ausschreibung.
            if (fileFormat == DataExchangeFileFormat.AbisInternal)
                return lvType;

            switch (programMode)
            {
                case ProgramModule.Ausschreibung:
                    lvType = LvType.Ausschreibung;
                    break;
                case ProgramModule.Mengenberechnung:
                    lvType = LvType.Entwurf;
                    break;
                case ProgramModule.Anbotlegung:
                    lvType = LvType.Angebot;
                    break;
                case ProgramModule.Angebotspruefung:
                    lvType = LvType.Vertrag;
                    // The SydanixExcel format is exported as Angebot from this module instead of
                    // Vertrag.
                    if (fileFormat == DataExchangeFileFormat.AbisExcel)
                        lvType = LvType.Angebot;
                    break;
                case ProgramModule.Kostenschaetzung:
                    lvType = LvType.Kostenschaetzung;
                    // Example: Kostenschaetzung with B2063 or AbisExcel gives Angebot; with
                    // GaebXml or A2063 it stays Kostenschaetzung.
                    if (fileFormat == DataExchangeFileFormat.B2063 || fileFormat == DataExchangeFileFormat.AbisExcel)
                        lvType = LvType.Angebot;
                    break;
                case ProgramModule.Abrechnung:
                    // Example: Abrechnung with GaebXml gives Vertrag, with AbisExcel gives
                    // Angebot, and with A2063 stays Abrechnung.
                    lvType = LvType.Abrechnung;
                        
                    // Exchange formats export a settlement as Vertrag and SydanixExcel as
                    // Angebot; other formats keep Abrechnung.
                    if (fileFormat == DataExchangeFileFormat.B2063 ||
                        fileFormat == DataExchangeFileFormat.Gaeb2000 ||
                        fileFormat == DataExchangeFileFormat.Gaeb90 ||
                        fileFormat == DataExchangeFileFormat.GaebXml)
                        lvType = LvType.Vertrag;
                    else if (fileFormat == DataExchangeFileFormat.AbisExcel)
                        lvType = LvType.Angebot;
                    break;
                case ProgramModule.Kalkulation:
                    break;
            }

            return lvType;
        }

        /// <summary>
        /// Gives the type an import is read as for each module, which need not match what that
        /// module exports: Anbotlegung exports Angebot but imports Ausschreibung, Angebotspruefung
        /// exports Vertrag but imports Angebot, and Abrechnung exports Abrechnung but imports
        /// Vertrag. Unlike the export mapping, it ignores the file format.
        /// </summary>
        public static LvType ProgramModulToLvTypeImport(ProgramModule programMode)
        {
            switch (programMode)
            {
                case ProgramModule.Ausschreibung:
                    return LvType.Ausschreibung;
                case ProgramModule.Mengenberechnung:
                    return LvType.Entwurf;
                case ProgramModule.Anbotlegung:
                    return LvType.Ausschreibung;
                case ProgramModule.Angebotspruefung:
                    return LvType.Angebot;
                case ProgramModule.Kostenschaetzung:
                    return LvType.Ausschreibung;
                case ProgramModule.Abrechnung:
                    return LvType.Vertrag;
            }
            // Kalkulation and any unlisted module fall through to Ausschreibung.
            return LvType.Ausschreibung;
        }
    }
}
