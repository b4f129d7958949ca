/*
 * Temporarily expands every title, element formula, formula and auxiliary calculation line, and
 * records each line's earlier Collapsed or IsExpanded value as a restore action. The lines change
 * as soon as the constructor runs. Disposing replays the restore actions, so a using block returns
 * the lines to their previous state.
 */
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Mb;

public sealed class MbExportExpansionState : IDisposable
{
	private readonly List<Action> _restore = [];

	public MbExportExpansionState(IEnumerable<MbLine> lines)
	{
		foreach (var line in lines) {
			switch(line) {
				case MblTitel mblTitel:
					var collapsed = mblTitel.Collapsed;
					_restore.Add(() => mblTitel.Collapsed = collapsed);
					mblTitel.Collapsed = false;
					break;
				// Element formulas are matched before MblFormel because MblElementFormel derives
				// from it.
				case MblElementFormel mblElementFormel:
					var elementExpanded = mblElementFormel.IsExpanded;
					_restore.Add(() => mblElementFormel.IsExpanded = elementExpanded);
					mblElementFormel.IsExpanded = true;
					break;
				case MblFormel mblFormel:
					var formulaExpanded = mblFormel.IsExpanded;
					_restore.Add(() => mblFormel.IsExpanded = formulaExpanded);
					mblFormel.IsExpanded = true;
					break;
				case MblHilfsberechnung mblHilfsberechnung:
					var auxiliaryExpanded = mblHilfsberechnung.IsExpanded;
					_restore.Add(() => mblHilfsberechnung.IsExpanded = auxiliaryExpanded);
					mblHilfsberechnung.IsExpanded = true;
					break;
			}
		}
	}

	public void Dispose()
	{
		foreach (var action in _restore) {
			action();
		}
		// Clearing the actions keeps a second Dispose from applying stale values again.
		_restore.Clear();
	}
}
