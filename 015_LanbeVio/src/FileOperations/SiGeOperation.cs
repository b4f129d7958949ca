namespace LanbeVio.FileOperations;

/// <summary>
/// Values are explicit and out of declaration order, so the numbers, not the order, identify an
/// operation; OpenTemplate is 23 although it is declared after RestoreProject 25.
/// </summary>
public enum SiGeOperation
{
    None,
    LoadProject = 20,
    NewProject = 22,
    RestoreProject = 25,
    OpenTemplate = 23,

    // Other names the callers use for the same operations; a file handed over from outside is
    // opened like any project file.
    New = NewProject,
    Load = LoadProject,
    LoadTemplate = OpenTemplate,
    OpenExternal = LoadProject,
}
