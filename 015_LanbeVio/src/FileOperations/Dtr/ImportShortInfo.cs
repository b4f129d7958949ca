/*
 * Collects summary values about an imported LV, JA or LG file in public fields that callers fill
 * piece by piece and then read directly. Metadata supplies the program system string and the
 * creation date. An invoice supplies its kind, its number and a position count. Either an LV or an
 * invoice structuring value is turned into a readable label. The methods share no state beyond
 * these fields and each overwrites only the fields it handles, so they can be called in any order.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.Config;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Validator;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Lb;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.DataTypes.Pos;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using System.IO;
using LanbeVio.FileOperations.Dtr.B2062;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;
using LanbeVio.FileOperations.Dtr.Internal;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.FileOperations.Dtr.A2063.Def;

namespace LanbeVio.FileOperations.Dtr
{
    /// <summary>
    /// Klasse mit einfachen Informationen zu einem LV, JA oder LG File
    /// </summary>
    public class ImportShortInfo
    {
        public string Norm;
        public string ProgramSystem;
        public string Gliederung;
        public string LvType;
        public AvaDateTime Datum;
        public int PosCount;
        public int LineCount;
        public int PreisCount;
        public string Angebotspreis;
		public int ParameterlistenCount;
        public int GliederungenCount;
        /// <summary>
        /// Number only in A2063 since B2063 supports all characters
        /// </summary>
        public bool HasNumericRechnungsnummer;
        public string Rechnungsart;
        public string Rechnungsnummer;
		
        public void FromMetadata(MetadatenA2063 md)
        {
            // Joins system and version with one space, so "X" and "2.1" give "X 2.1". An empty
            // version still leaves a trailing space.
            ProgramSystem = md.Programmsystem + " " + md.Programmversion;
            Datum = A2063.Helper.ToAvaDateTime(md.ErstelltAm);
        }


        public void InhaltFromRechnung(RechnungA2063 rechnungA2063)
        {
            Rechnungsart = rechnungA2063.art.ToString();
            // Only partial invoices carry a number; it is stored as its string form and flagged
            // numeric. PosCount is the total of p_zeilen counts over all listAMBL entries, e.g.
            // entries with 3 and 5 lines give 8.
            if (rechnungA2063 is AbschlagsRechnungA2063 ra)
            {
                HasNumericRechnungsnummer = true;
                Rechnungsnummer = ra.nr.ToString();
                PosCount = rechnungA2063.listAMBL.Sum(x => x.p_zeilen.Count);
            }

            // A single invoice takes no number, so Rechnungsnummer keeps whatever it held before.
            // Any other invoice type sets only Rechnungsart and leaves PosCount and the number
            // fields untouched.
            if (rechnungA2063 is EinzelRechnungA2063)
            {
                HasNumericRechnungsnummer = false;
                PosCount = rechnungA2063.listAMBL.Sum(x => x.p_zeilen.Count);
            }
        }

        public void GliederungFromLvGliederung(LvGliederungA2063 gld)
        {
            // Values outside the four known members clear the label to an empty string instead of
            // keeping an older one.
            switch (gld)
            {
                case LvGliederungA2063.GldHg:
                    Gliederung = "Standardgliederung (HG)";
                    break;
                case LvGliederungA2063.GldOg:
                    Gliederung = "Standardgliederung (OG)";
                    break;
                case LvGliederungA2063.GldLg:
                    Gliederung = "Standardgliederung (LG)";
                    break;
                case LvGliederungA2063.GldFrei:
                    Gliederung = "Freie Gliederung";
                    break;
                default:
                    Gliederung = "";
                    break;
            }
        }
        /// <summary>
        /// Uses the same labels as the LV structuring, so an invoice and an LV with the same kind
        /// display identically; unknown values also give an empty string.
        /// </summary>
        public void GliederungFromReGliederung(RechnungsGliederungA2063 rg)
        {
            switch (rg)
            {
                case RechnungsGliederungA2063.Hg:
                    Gliederung = "Standardgliederung (HG)";
                    break;
                case RechnungsGliederungA2063.Og:
                    Gliederung = "Standardgliederung (OG)";
                    break;
                case RechnungsGliederungA2063.Lg:
                    Gliederung = "Standardgliederung (LG)";
                    break;
                case RechnungsGliederungA2063.Frei:
                    Gliederung = "Freie Gliederung";
                    break;
                default:
                    Gliederung = "";
                    break;
            }
        }
    }
}
