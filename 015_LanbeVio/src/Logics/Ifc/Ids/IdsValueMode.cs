/*
 * Three value modes: Simple (0, the default), List and Numeric.
 */
namespace LanbeVio.Logics.Ifc.Ids
{

    public enum IdsValueMode
    {
        Simple,
        List,
        Numeric
    }

}
