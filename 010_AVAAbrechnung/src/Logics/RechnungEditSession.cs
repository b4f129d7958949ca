/*
 * Records an invoice's state when editing starts so that changes can be detected and undone. It
 * keeps a copy of the invoice and, for a Teilschlussrechnung, the TSR number of every
 * MblAbrePosition line on the measurement sheets. HasChanges compares both against the current
 * state, and TryDiscard restores them after confirmation.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AVAAbrechnung.Logics;

public sealed class RechnungEditSession
{
    private readonly Rechnung _rechnung;
    private readonly Rechnung _original;
    private readonly Dictionary<MblAbrePosition, int> _tsrAssignments;

    public RechnungEditSession(Rechnung rechnung, AbreProjectData abreData)
    {
        _rechnung = rechnung;
        _original = rechnung.Copy();

        _tsrAssignments = rechnung is Teilschlussrechnung
            ? abreData.AmBlCol.SelectMany(blatt => blatt.AmBr)
                .OfType<MblAbrePosition>()
                .ToDictionary(line => line, line => line.GetTsrNumber())
            : [];
    }

    public bool HasChanges =>
        !_rechnung.IsEqual(_original) ||
        _tsrAssignments.Any(entry => entry.Key.GetTsrNumber() != entry.Value);

    public bool TryDiscard(Func<bool> confirmDiscard)
    {
        // The confirmation is asked only when there are changes; without changes the restore still
        // runs and true is returned.
        if (HasChanges && !confirmDiscard())
            return false;

        _rechnung.Update(_original);
        foreach (var kvp in _tsrAssignments)
            kvp.Key.SetTsrNumber(kvp.Value);

        return true;
    }
}
