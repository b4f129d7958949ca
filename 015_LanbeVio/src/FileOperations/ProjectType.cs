namespace LanbeVio.FileOperations;

/// <summary>
/// Kind of project being opened.
/// </summary>
public enum ProjectType
{
    ProjectMain,
    ProjectTemplate,
    ProjectImport,
    BackupRestore,
    SiGe,

    // Other names the callers use for the same kinds.
    Projekt = ProjectMain,
    Template = ProjectTemplate,
    Lv = ProjectImport,
    SiGe_Risikoanalyse = SiGe
}
