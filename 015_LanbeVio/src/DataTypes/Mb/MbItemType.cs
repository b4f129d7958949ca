/*
 * Four item kinds; Teilergebnis is zero, so it is the default.
 */
namespace LanbeVio.DataTypes.Mb;

public enum MbItemType
{
    Teilergebnis,
    Ergebnis,
    Hilfsergebnis,
    Kommentar
}
