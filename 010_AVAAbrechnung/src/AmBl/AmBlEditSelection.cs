using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Mb;
using System.Collections.Generic;

namespace AVAAbrechnung.AmBl;

/// <summary>
/// compile a list of lines during selection in the edit CD control
/// </summary>
public static class AmBlEditSelection
{
    /// <summary>
    /// Replaces each title with its assigned position lines and keeps all other lines as they are.
    /// The first occurrence wins, so duplicates are dropped and the original order is kept.
    /// </summary>
    public static List<MbLine> ExpandTitles(IEnumerable<MbLine> selectedLines)
    {
        List<MbLine> result = [];
        foreach (var line in selectedLines)
        {
            // The title line itself is never added to the result.
            if (line is MblAbreTitel title)
            {
                foreach (var item in title.GetAssignedLines())
                {
                    // only add positions, HILFSBERECHNUNG titles should not be added
                    if (item is MblAbrePosition && !result.Contains(item))
                    {
                        result.Add(item);
                    }
                }
            }
            else
            {
                if (!result.Contains(line))
                {
                    result.Add(line);
                }
            }
        }
        return result;
    }
}
