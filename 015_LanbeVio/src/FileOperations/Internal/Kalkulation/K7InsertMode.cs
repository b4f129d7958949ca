/*
 * Three insert modes; None is 0 and so the default value.
 */
namespace LanbeVio.FileOperations.Internal.Kalkulation
{

    public enum K7InsertMode
    {
        None,
        Insert,
        Replace,
    }

}
