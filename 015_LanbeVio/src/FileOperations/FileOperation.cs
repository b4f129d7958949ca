/*
 * Operations with explicit values; None is zero and the rest start at 20.
 */
#nullable disable
namespace LanbeVio.FileOperations;

public enum FileOperation
{
    None = 0,
    LoadProject = 20,
    ImportProject = 21,
    NewProject = 22,
    RestoreProject = 25
}
