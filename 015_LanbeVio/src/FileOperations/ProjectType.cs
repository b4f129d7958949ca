namespace LanbeVio.FileOperations;

/// <summary>
/// Kind of project being opened.
/// </summary>
public enum ProjectType
{
    ProjectMain,
    ProjectTemplate,
    ProjectImport,
    BackupRestore
}
