using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Lb;
using LanbeVio.Logics.Parser;

namespace LanbeVio;

/// <summary>
/// Values every part of the program reads without a DataControl at hand: the folders of the
/// installation and of the user's data, the number formats and the settings of the program
/// configuration that the data types use, the text variables and the loaded Leistungsbücher.
/// </summary>
public static class Globals
{
    #region folders that follow from the installation

    /// <summary>Working folder in the user's temp path.</summary>
    public static string PathWork => Path.Combine(Path.GetTempPath(), ProductConfig.Instance.TmpFolderName);
    public static string PathWorkSpiegel => Path.Combine(PathWork, "Spiegel");
    public static string PathWorkGrafik => Path.Combine(PathWork, "Grafik");
    public static string PathWorkGrafikTemp => Path.Combine(PathWork, "GrafikTemp");
    public static string PathWorkDocuments => Path.Combine(PathWork, "Dokumente");
    public static string PathWorkM3d => Path.Combine(PathWork, "M3d");
    public static string PathWorkSiGe => Path.Combine(PathWork, "SiGe");

    /// <summary>Folder of the configuration files in the user's application data.</summary>
    public static string PathLocal => ConfigLoadHandler.GetConfigPath();
    public static string PathAvaLink => Path.Combine(PathLocal, ProductConfig.Instance.AvaLinkFolderName);
    public static string PathHelpLocal => Path.Combine(PathLocal, "Help");
    public static string PathBackup => Path.Combine(PathLocal, ProductConfig.Instance.BackupFolderName);

    /// <summary>Folder of the files shipped with the program.</summary>
    public static string PathProgramAvaLink => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AVALink");
    public static string PathDictionaryDe => Path.Combine(PathProgramAvaLink, "de_DE.dic");
    public static string PathDictionaryDeGrammar => Path.Combine(PathProgramAvaLink, "de_DE.aff");
    public static string PathDictionaryAt => Path.Combine(PathProgramAvaLink, "de_AT.dic");
    public static string PathDictionaryAtGrammar => Path.Combine(PathProgramAvaLink, "de_AT.aff");

    #endregion

    #region folders of the user's data, set by SystemConfig.InitGlobalPaths

    public static string PathArchive;
    public static string PathBkIndex;
    public static string PathCompanies;
    public static string PathElements;
    public static string PathPrices;
    public static string PathProjects;
    public static string Path3dMassen;
    public static string PathResources;
    public static string PathSiGe;
    public static string PathTemplates;
    public static string PathCalculation;
    public static string PathTexts;

    #endregion

    #region settings of the program configuration

    public static NumberFormatParams NfpMengen = NumberFormatParams.DefaultMengenParams();
    public static NumberFormatParams NfpPreise = NumberFormatParams.DefaultPreiseParams();
    public static NumberFormatParams NfpMb = NumberFormatParams.DefaultMbParams();

    public static int MbLineStart = 1;
    public static int MbLineJump = 1;
    public static int AmBlLineStart = 1;
    public static int AmBlLineJump = 1;

    public static TextBoxFormatParams TbFormat;

    public static bool PosNumberDotAfterSuper1 = true;
    public static bool PosNumberDotAfterSuper2 = true;
    public static bool PosNumberDotAfterSub1 = true;
    public static bool PosNumberDotAfterSub2;

    #endregion

    /// <summary>Text variables that reports and texts resolve.</summary>
    public static TextVariables Tv = new();

    /// <summary>The Leistungsbücher loaded by the program.</summary>
    public static LeistungsbuchCollection LbDictionary = new();

    /// <summary>Counter of the pictures embedded in the texts of the open project.</summary>
    public static int InternalImageCount;

    /// <summary>
    /// Sets what does not depend on any configuration; runs once at program start before the
    /// DataControl is made.
    /// </summary>
    public static void InitGlobalStatic()
    {
        Tv = new TextVariables();
        LbDictionary = new LeistungsbuchCollection();
        InternalImageCount = 0;
    }

    /// <summary>
    /// Takes over the settings of the program configuration.
    /// </summary>
    public static void InitVariables(ProgramConfig prg)
    {
        if (prg == null) return;
        MbLineStart = prg.MbLineStart;
        MbLineJump = prg.MbLineJump;
        AmBlLineStart = prg.AmBlLineStart;
        AmBlLineJump = prg.AmBlLineJump;
        TbFormat = prg.UiTbFormat;
        if (prg.DefaultFontSettings != null)
        {
            NfpMengen = prg.DefaultFontSettings.NfpMengen ?? NfpMengen;
            NfpPreise = prg.DefaultFontSettings.NfpPreise ?? NfpPreise;
        }
        if (prg.PosNumberFormatting != null)
        {
            PosNumberDotAfterSuper1 = prg.PosNumberFormatting.DotAfterSuper1;
            PosNumberDotAfterSuper2 = prg.PosNumberFormatting.DotAfterSuper2;
            PosNumberDotAfterSub1 = prg.PosNumberFormatting.DotAfterSub1;
            PosNumberDotAfterSub2 = prg.PosNumberFormatting.DotAfterSub2;
        }
        KalkGlobals.InitDigits(prg);
        Tv.UserVariablesGlobal = prg.UserVariables;
    }

    /// <inheritdoc cref="InitVariables"/>
    public static void InitGlobals(ProgramConfig prg) => InitVariables(prg);
}
