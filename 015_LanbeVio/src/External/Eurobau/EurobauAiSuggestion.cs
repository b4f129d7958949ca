namespace LanbeVio.External.Eurobau;

/// <summary>
/// Result of pairing AI hits with catalog positions: Shown holds at most one pair per position
/// number, the two counts hold the hits dropped for lacking calc data or a matching position.
/// </summary>
public record EurobauAiSuggestionResult(

    List<(EurobauPosition Position, EurobauAiPosition Hit)> Shown,

    int NoCalcCount,
    
    int NotInDataCount
);

public static class EurobauAiSuggestion
{
    // Singular place to change the sort direction or symmetric tie-breakers.
    internal const int DistanceSortDirection = 1;

    // Only hits of the loaded lbh version are kept — PosNr is not unique across
    // versions, so without this filter a hit could pair against a same-numbered
    // position from an unrelated catalog.
    public static EurobauAiPositionCol FilterToLbVersion(EurobauAiPositionCol hits, string lbVersion)
    {
        var result = new EurobauAiPositionCol();

        // A blank version keeps nothing, so every hit is dropped rather than all of them passing
        // unfiltered.
        if (string.IsNullOrWhiteSpace(lbVersion))
            return result;

        foreach (var hit in hits.Where(hit => string.Equals(hit.Lbh?.Trim(), lbVersion.Trim(), StringComparison.OrdinalIgnoreCase)))
            result.Add(hit);

        // Rebuild the index after bulk adds so lookups by Index see the filtered hits.
        result.UpdateIndex();
        return result;
    }

    public static EurobauAiSuggestionResult Partition(EurobauAiPositionCol hits, string loadedLbVersion, EurobauPositionCol positions)
    {
        var shown     = new List<(EurobauPosition Position, EurobauAiPosition Hit)>();
        var noCalc    = 0;
        var notInData = 0;

        // Hits are visited closest first, so when a position number repeats, the hit with the
        // smallest distance is the one kept.
        foreach (var hit in FilterToLbVersion(hits, loadedLbVersion).OrderBy(hit => (decimal)hit.Distance * DistanceSortDirection))
        {
            // No calc data for this row, so there is nothing to pair against.
            if (hit.HasCalc == 0) { noCalc++; continue; }

            // Position numbers are trimmed before lookup; a null PosNr counts as not in data.
            if (!positions.Contains(hit.PosNr?.Trim())) { notInData++; continue; }

            // A later, more distant hit for an already shown position is skipped without counting
            // toward either total.
            if (shown.Any(item => string.Equals(item.Position.Index, hit.PosNr!.Trim(), StringComparison.OrdinalIgnoreCase)))
                continue;

            shown.Add((positions[hit.PosNr!.Trim()], hit));
        }

        return new EurobauAiSuggestionResult(shown, noCalc, notInData);
    }
}
