/*
 * Checks whether a Zusatzauftrag may be removed from the project data and removes it: only one
 * with a nonzero number and no references, held in the collection, is removed, after which the
 * index is rebuilt.
 */
using LanbeVio.DataTypes.Abre;

namespace LanbeVio.Logics;

public static class LogicAbreData
{
    public static bool CanRemoveZusatzauftrag(AbreProjectData abreData, Zusatzauftrag za, out int referenceCount)
    {
        referenceCount = abreData.GetZusatzauftragReferenceCount(za);
        return za is { Number: not 0 } && referenceCount == 0;
    }

    public static bool RemoveZusatzauftragFromPositions(AbreProjectData abreData, Zusatzauftrag za)
    {
        if (!CanRemoveZusatzauftrag(abreData, za, out _) || !abreData.ZusatzauftragCol.Contains(za))
            return false;

        abreData.ZusatzauftragCol.Remove(za);
        abreData.ZusatzauftragCol.UpdateIndex();
        return true;
    }
}
