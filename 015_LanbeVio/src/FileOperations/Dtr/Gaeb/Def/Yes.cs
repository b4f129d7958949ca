/*
 * An enum with one member, Yes, whose value is 0.
 */
namespace LanbeVio.FileOperations.Dtr.Gaeb.Def
{
    public enum Yes { Yes }

}
