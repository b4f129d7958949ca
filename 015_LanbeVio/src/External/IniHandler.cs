/*
 * Writes the directory paths and a few settings that the older external programs read into an ini
 * file in the AVALink folder. Kalkulation, Kostenkontrolle and Mengenberechnung each call
 * SetOldProgramIniFile before launching their program. Path keys go to the "pfade" section, and
 * program settings go to the "sydanix" and "SydanixAVA_30" sections.
 */
using LanbeVio.Config.Output;
using LanbeVio.FileOperations.OldInternal;
using LanbeVio.Logics;
using System.IO;

namespace LanbeVio.External
{
    public static class IniHandler
    {
        /// <summary>
        /// Path and setting keys are overwritten on every call, so they always reflect the current
        /// Globals and config.
        /// </summary>
        public static void SetOldProgramIniFile(DataControl dc)
        {
            var iniFile = new IniFile(GetAvaLinkIniPath());

            iniFile.Write("programme", "AVALink", "pfade");
            iniFile.Write("projekte", Globals.PathProjects, "pfade");
            iniFile.Write("preise", Globals.PathPrices, "pfade");
            iniFile.Write("work", Globals.PathWork, "pfade");
            iniFile.Write("Texte", Globals.PathTexts, "pfade");
            iniFile.Write("BkIndex", Globals.PathBkIndex, "pfade");
            iniFile.Write("sige", Globals.PathSiGe, "pfade");
            iniFile.Write("kalkulation", Globals.PathCalculation, "pfade");
            iniFile.Write("Startmodul", "5", "sydanix");

            // Only the first configured tax is written, with two decimals. With an empty tax list
            // the key is left as it was in the file.
            if (dc.Config.Taxes.Count > 0)
                iniFile.Write("UMSATZSTEUER", dc.Config.Taxes[0].Value.DecimalToString(NumberFormatParams.DefaultInternalFormatParams(), 2), "sydanix");

            iniFile.Write("CopyCHMWork", dc.ConfigSys.UseLocalHelp ? "2" : "0", "sydanix");

            // The auto-update keys are written only when absent, so values already in the file are
            // kept.
            if (!iniFile.KeyExists("AutoUpdateFlag", "SydanixAVA_30"))
                iniFile.Write("AutoUpdateFlag", "0", "SydanixAVA_30");
            if (!iniFile.KeyExists("AutoUpdateTime", "SydanixAVA_30"))
                iniFile.Write("AutoUpdateTime", "0", "SydanixAVA_30");
        }

        /// <summary>
        /// Resolves the path of the <c>SYDANIX.ini</c> used by the old programs in the AVALink folder.
        /// </summary>
        /// <remarks>The directory is created on demand.</remarks>
        public static string GetAvaLinkIniPath()
        {
            var iniPath = Path.Combine(Globals.PathAvaLink, "SYDANIX.ini");
            var iniDir = Path.GetDirectoryName(iniPath);
            // GetDirectoryName yields null or empty for a root path; in that case no directory is
            // created.
            if (!string.IsNullOrEmpty(iniDir))
                Directory.CreateDirectory(iniDir);
            return iniPath;
        }
    }
}
