using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static LanbeVio.FileOperations.Dtr.A2063.Def.AMBLA2063;
using static LanbeVio.FileOperations.Dtr.A2063.Def.RechnungA2063MitBody;

namespace LanbeVio.FileOperations.Dtr.A2063;

/// <summary>
/// Behandelt reservierte Bezeichner gemäß ÖNORM A 2063-1, 7.2.3:
/// Konstanten dürfen nicht definiert und Funktionsnamen nicht als Variable verwendet werden;
/// vorkommende Definitionen werden deshalb entfernt bzw. umbenannt, alle Verweise in
/// ungeprüften Rechenansätzen werden nachgezogen.
/// <para>
/// Der <see cref="Vorlauf"/> sammelt zuerst alle Variablen des LV und vergibt einmalig
/// die Ersatznamen; anschließend werden die Rechenansätze geprüft und umbenannt.
/// </para>
/// </summary>
public static class A2063ReservedVariables
{
	/// <summary>
	/// Only this constant is matched ignoring case, so "pi" and "Pi" are treated as constants too,
	/// while the other constants must match exactly.
	/// </summary>
	private const string ConstantPi = "PI";

	/// <summary>
	/// Konstanten (ÖNORM A 2063-1, 7.2.3); Groß-/Kleinschreibung wird beachtet.
	/// </summary>
	private static readonly HashSet<string> ConstantsCaseSensitive = ["AG", "AR", "NG", "NR"];

	/// <summary>
	/// Funktionsnamen und reservierte Bezeichner (ÖNORM A 2063-1, 7.2.3).
	/// Werden sie als Variable verwendet, muss umbenannt werden.
	/// </summary>
	private static readonly HashSet<string> RenameRequired =
	[
		"SIN", "COS", "TAN", "COT",
		"ARCSIN", "ARCCOS", "ARCTAN", "ARCCOT", "EXP", "LG", "LN",
		"W", "ABS", "AND", "OR", "NOT", "If", "Select", "Contains", "Timespan", "ExistsInList", "Exists", "Z",
	];

	/// <summary>
	/// Null or empty names are never constants, so callers can pass GetVar results for items
	/// without a variable.
	/// </summary>
	public static bool IsConstant(string name)
		=> !string.IsNullOrEmpty(name) && (string.Equals(name, ConstantPi, StringComparison.OrdinalIgnoreCase) || ConstantsCaseSensitive.Contains(name));

	/// <summary>
	/// The set uses the default ordinal comparer, so "sin" or "if" do not match; only the exact
	/// spellings listed require renaming.
	/// </summary>
	public static bool IsRenameRequired(string name)
		=> !string.IsNullOrEmpty(name) && RenameRequired.Contains(name);

	/// <summary>
	/// Prüft und bereinigt die LV-Daten (gemeinsame Hilfsberechnung,
	/// AMBL-Hilfsberechnungen, Positions-Variablen und -Berechnungen):
	/// konstante Definitionen werden entfernt, reservierte Bezeichner als Ziel werden
	/// umbenannt und Verweise angepasst.
	/// </summary>
	public static List<Meldung> Process(RechnungA2063 rechnung)
	{
		List<Meldung> meldungen = [];

		// 1) Vorlauf: Sammeln aller Variablen über alle Rechenansätze des LV und
		//    Vergabe eindeutiger Ersatznamen für reservierte Bezeichner.
		MbA2063Hilfsberechnung globaleHb = (rechnung as RechnungA2063MitBody)?.hd?.hb;
		// A missing AMBL list is treated as empty so the collection and application loops still
		// run.
		List<AMBLA2063> ambl = rechnung.listAMBL ?? [];

		// All variables must be collected before any replacement name is chosen, otherwise a new
		// name could collide with a variable that appears later in the file.
		Vorlauf vorlauf = new();

		if (globaleHb != null)
			vorlauf.Collect(globaleHb.Berechnung);

		foreach (var a in ambl)
		{
			foreach (var z in a.hilfsberechnungen ?? [])
				vorlauf.Collect(Items(z));

			foreach (var pz in a.p_zeilen ?? [])
			{
				vorlauf.Collect(pz.p?.variable);
				vorlauf.Collect(pz.p_korrigiert?.variable);
				foreach (var z in pz.zeilen ?? [])
					vorlauf.Collect(Items(z));
			}
		}

		// Complete assigns replacement names in order of first appearance, so the same input
		// always yields the same names regardless of where a definition is later renamed.
		vorlauf.Complete();

		// 2) Anwendung: Prüfung und Bereinigung der globalen Hilfsberechnung,
		//    AMBL-Hilfsberechnungen, Positions-Variablen und -Berechnungen.
		if (globaleHb != null)
			vorlauf.Apply("Globale Hilfsberechnung", globaleHb.Berechnung, meldungen);

		foreach (var a in ambl)
		{
			// The AMBL number prefixes the messages so the user can tell which AMBL a reserved
			// name came from.
			ApplyZeilen(vorlauf, $"{a.nr} Hilfsberechnung", a.hilfsberechnungen, meldungen);

			foreach (var pz in a.p_zeilen ?? [])
			{
				// Empty position variables are skipped; RenamePositionVariable returns null for a
				// constant, which removes the variable from the position.
				if (!string.IsNullOrEmpty(pz.p?.variable))
					pz.p.variable = vorlauf.RenamePositionVariable(a.nr, pz.p.variable, meldungen);

				if (!string.IsNullOrEmpty(pz.p_korrigiert?.variable))
					pz.p_korrigiert.variable = vorlauf.RenamePositionVariable(a.nr, pz.p_korrigiert.variable, meldungen);

				ApplyZeilen(vorlauf, a.nr, pz.zeilen, meldungen);
			}
		}

		return meldungen;
	}

	/// <summary>
	/// Order matters: constant rows are dropped first so they are neither renamed nor reported
	/// twice, definitions are renamed next, and references are adjusted last using the complete
	/// rename map.
	/// </summary>
	private static void ApplyZeilen(Vorlauf vorlauf, string prefix, List<A2063.Def.AMBLA2063.Zeile> zeilen, List<Meldung> meldungen)
	{
		if (zeilen == null)
			return;

		// konstante Definitionen entfernen
		zeilen.RemoveAll(z => Vorlauf.IsConstantDefinition(prefix, Items(z), meldungen));

		// Definitionen (Ziel) umbenennen
		foreach (var item in zeilen.SelectMany(Items))
			vorlauf.RenameDefinition(prefix, item, meldungen);

		// Verweise in den Rechenansätzen anpassen
		foreach (var item in zeilen.SelectMany(Items))
			vorlauf.RenameReferences(item);
	}

	/// <summary>
	/// Benennt Bezeichner in einem Rechenansatz gemäß <paramref name="renameMap"/> um.
	/// Bezeichner, denen eine öffnende Klammer folgt, sind Funktionsaufrufe und bleiben
	/// unverändert, ebenso Text in Anführungszeichen.
	/// </summary>
	internal static string RenameIdentifiers(string rechenansatz, IReadOnlyDictionary<string, string> renameMap)
	{
		if (string.IsNullOrEmpty(rechenansatz) || renameMap.Count == 0)
			return rechenansatz;

		StringBuilder sb = new(rechenansatz.Length + 8);
		int pos = 0;

		while (pos < rechenansatz.Length)
		{
			char c = rechenansatz[pos];

			// Quoted text is copied unchanged up to the matching quote; an unclosed quote copies
			// the rest of the string, so names inside strings are never renamed.
			if (c == '\'' || c == '"')
			{
				int end = rechenansatz.IndexOf(c, pos + 1);
				int endPos = end < 0 ? rechenansatz.Length : end + 1;
				sb.Append(rechenansatz, pos, endPos - pos);
				pos = endPos;
				continue;
			}

			if (IsIdStart(c))
			{
				int start = pos;

				// An identifier always consumes all its letters, digits and underscores, so "SIN2"
				// is never split and matched as "SIN".
				while (pos < rechenansatz.Length && IsIdPart(rechenansatz[pos]))
					pos++;

				string ident = rechenansatz[start..pos];

				// A name followed by "(" (after optional whitespace) is a function call; "SIN(x)"
				// keeps SIN while a variable "SIN * 2" is renamed.
				sb.Append(renameMap.TryGetValue(ident, out var newName) && !IsFollowedByParen(rechenansatz, pos)
					? newName : ident);

				continue;
			}

			sb.Append(c);
			pos++;
		}

		return sb.ToString();
	}

	/// <summary>
	/// Only ASCII letters start an identifier, so umlauts and other non-ASCII letters are copied
	/// one character at a time and never matched.
	/// </summary>
	private static bool IsIdStart(char c) => (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c == '_';
	private static bool IsIdPart(char c) => IsIdStart(c) || (c >= '0' && c <= '9');

	private static bool IsFollowedByParen(string s, int pos)
	{
		while (pos < s.Length && char.IsWhiteSpace(s[pos]))
			pos++;

		return pos < s.Length && s[pos] == '(';
	}

	/// <summary>
	/// Both the original and the corrected item of a row are returned; missing entries are dropped,
	/// so other row types give an empty list.
	/// </summary>
	private static List<MbA2063Item> Items(AMBLA2063.Zeile z)
	{
		List<MbA2063Item> list = [];

		switch (z)
		{
			case Zeile_a a:
				list.Add(a.a);
				list.Add(a.a_korrigiert);
				break;
			case Zeile_h h:
				list.Add(h.h);
				list.Add(h.h_korrigiert);
				break;
			case Zeile_t t:
				list.Add(t.t);
				list.Add(t.t_korrigiert);
				break;
		}

		list.RemoveAll(x => x == null);
		return list;
	}

	/// <summary>
	/// Only formula and partial results carry a variable; every other item gives null and is
	/// ignored by the collection and constant checks.
	/// </summary>
	private static string GetVar(MbA2063Item item)
		=> item switch
		{
			MbA2063FormelErgebnis f => f.Variable,
			MbA2063TeilErgebnis t => t.Variable,
			_ => null,
		};

	private static void SetVar(MbA2063Item item, string name)
	{
		switch (item)
		{
			case MbA2063FormelErgebnis f:
				f.Variable = name;
				break;
			case MbA2063TeilErgebnis t:
				t.Variable = name;
				break;
		}
	}

	/// <summary>
	/// Meldung mit Meldungstyp, Formattext und Argumenten; wird über <see cref="Report"/>
	/// an die Fehlerbehandlung weitergegeben.
	/// </summary>
	public readonly record struct Meldung(string Prefix, MsgTypeId Type, string Format, object[] Args)
	{
		/// <summary>
		/// Only Error becomes Fehler; Warning and every other type are reported as Hinweis.
		/// </summary>
		public void Report(AvaError ae)
			=> ae.OnError(Prefix, Type == MsgTypeId.Error ? ErrorType.Error : ErrorType.Information, Format, Args);
	}

	/// <summary>
	/// Vorlauf über alle Rechenansätze des LV: Sammeln aller Variablen, Vergabe der
	/// Ersatznamen für reservierte Bezeichner, Bereinigung und Umbenennung.
	/// </summary>
	public sealed class Vorlauf
	{
		private readonly List<string> _usedVariables = [];
		/// <summary>
		/// This keeps first-appearance order, which a HashSet would not guarantee, and Complete
		/// depends on it.
		/// </summary>
		private readonly List<string> _reservedInOrder = [];
		private readonly Dictionary<string, string> _renameMap = [];
		/// <summary>
		/// Names whose renaming failed once are remembered so the attempt is not repeated and each
		/// occurrence still reports the error.
		/// </summary>
		private readonly HashSet<string> _notRenamable = [];

		/// <summary>Vergebene Umbenennungen reserviert → Ersatzname.</summary>
		public IReadOnlyDictionary<string, string> RenameMap => _renameMap;

		public void Collect(string name)
		{
			if (string.IsNullOrEmpty(name) || IsConstant(name))
				return;

			if (!_usedVariables.Contains(name))
				_usedVariables.Add(name);

			if (IsRenameRequired(name) && !_reservedInOrder.Contains(name))
				_reservedInOrder.Add(name);
		}

		public void Collect(IEnumerable<MbA2063Item> items)
		{
			foreach (MbA2063Item item in items)
				Collect(GetVar(item));
		}

		/// <summary>
		/// Vergibt den Ersatznamen für jede gesammelte rename-pflichtige Variable
		/// in der Reihenfolge ihres Auftretens.
		/// </summary>
		public void Complete()
		{
			foreach (string name in _reservedInOrder)
				TryGetNewName(name, out _);
		}

		/// <summary>
		/// Liefert den eindeutigen Ersatznamen; ein einmal vergebener Name wird
		/// wiederverwendet.
		/// </summary>
		private bool TryGetNewName(string name, out string newName)
		{
			if (_renameMap.TryGetValue(name, out newName))
				return true;

			if (_notRenamable.Contains(name))
				return false;

			// The name is registered as used before RenameVariable runs so it is part of the list
			// that new names are checked against.
			Collect(name);
			newName = Mengenberechnung.RenameVariable(_usedVariables, name, out bool renamed);

			if (!renamed)
			{
				_notRenamable.Add(name);
				return false;
			}

			// Each reserved name gets exactly one replacement, which is reused for every
			// definition and reference across the whole LV.
			_renameMap.Add(name, newName);
			return true;
		}

		public static bool IsConstantDefinition(string prefix, IEnumerable<MbA2063Item> items, List<Meldung> meldungen)
		{
			foreach (MbA2063Item item in items)
			{
				string name = GetVar(item);
				if (A2063ReservedVariables.IsConstant(name))
				{
					meldungen.Add(new Meldung(prefix, MsgTypeId.Error,
						"Variable {0} ist als Konstante reserviert (ÖNORM A 2063-1, 7.2.3), die Zeile wurde nicht übernommen!", [name]));

					// One constant in either the original or the corrected item is enough to drop
					// the whole row.
					return true;
				}
			}

			return false;
		}

		public void RenameDefinition(string prefix, MbA2063Item item, List<Meldung> meldungen)
		{
			string name = GetVar(item);
			string newName = RenameVariableName(prefix, name, meldungen);

			if (newName != name)
				SetVar(item, newName);
		}

		public string RenamePositionVariable(string prefix, string name, List<Meldung> meldungen)
		{
			if (!IsConstant(name))
				return RenameVariableName(prefix, name, meldungen);

			meldungen.Add(new Meldung(prefix, MsgTypeId.Error,
				"Variable {0} ist als Konstante reserviert (ÖNORM A 2063-1, 7.2.3) und wurde bei der Position entfernt!", [name]));

			return null;
		}

		private string RenameVariableName(string prefix, string name, List<Meldung> meldungen)
		{
			if (!IsRenameRequired(name))
				return name;

			// If no replacement can be found the old name stays in place and an error is reported
			// instead of a warning.
			if (!TryGetNewName(name, out string newName))
			{
				meldungen.Add(new Meldung(prefix, MsgTypeId.Error,
					"Variable {0} ist ein reservierter Bezeichner und konnte nicht automatisch umbenannt werden!", [name]));

				return name;
			}

			meldungen.Add(new Meldung(prefix, MsgTypeId.Warning,
				"Variable {0} ist ein reservierter Bezeichner (ÖNORM A 2063-1, 7.2.3) und wurde zu {1} umbenannt!", [name, newName]));

			return newName;
		}

		/// <summary>
		/// Ersetzt Verweise auf umbenannte Variablen im Rechenansatz eines Items,
		/// sofern es eine ungeprüfte Formel (<see cref="FormelFrei"/>) enthält.
		/// </summary>
		public void RenameReferences(MbA2063Item item)
		{
			// When nothing was renamed, formulas are not scanned at all.
			if (_renameMap.Count == 0)
				return;

			if (item is MbA2063FormelErgebnis erg && erg.Formula is FormelFrei frei)
				frei.Rechenansatz = RenameIdentifiers(frei.Rechenansatz, _renameMap);
		}

		/// <summary>
		/// Prüft, bereinigt und benennt eine <paramref name="berechnung"/> gegen diesen
		/// Vorlauf; Verweise in ungeprüften Formeln werden mit <see cref="RenameReferences"/> angepasst.
		/// </summary>
		public void Apply(string prefix, List<MbA2063Item> berechnung, List<Meldung> meldungen)
		{
			if (berechnung == null)
				return;

			berechnung.RemoveAll(item => IsConstantDefinition(prefix, [item], meldungen));

			foreach (MbA2063Item item in berechnung)
				RenameDefinition(prefix, item, meldungen);

			foreach (MbA2063Item item in berechnung)
				RenameReferences(item);
		}
	}
}
