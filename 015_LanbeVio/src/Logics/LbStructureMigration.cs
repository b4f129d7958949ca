/*
 * Re-slices position numbers into a new outline structure of per-level lengths, keeping each
 * number's concatenated characters unchanged. TryCreateIndex splits and validates one entry, and
 * TryNormalize writes that result into the entry in place. Prepare checks a whole set of entries
 * against the current and the new structure and collects the changes in a Plan; Apply writes the
 * new parts and Restore writes the saved ones back. Failures are reported through AvaError rather
 * than exceptions, and a null Plan means ae reported failure.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;

namespace LanbeVio.Logics;

public static class LbStructureMigration
{
	/// <summary>
	/// Level order used throughout: indexes 0–4 are the group levels, 5 is Grundposition and 6 is
	/// Folgeposition, matching GetParts and the parts array in TryCreateIndex.
	/// </summary>
	private static readonly PosTyp[] Types =
	[
		PosTyp.Lg, PosTyp.Ulg, PosTyp.UUlg, PosTyp.UuUlg, PosTyp.UuuUlg,
		PosTyp.Grundposition, PosTyp.Folgeposition
	];

	public sealed class Plan
	{
		/// <summary>
		/// Previous is a copy taken when the entry is added, so Restore can undo Apply after the
		/// item has been mutated.
		/// </summary>
		private readonly List<(TextIndexClass Item, TextIndexClass Previous, TextIndexClass Index)> _entries = [];
		public int ChangedCount => _entries.Count;

		internal void Add(TextIndexClass item, TextIndexClass index)
		{
			// Items whose seven parts already match the new index are skipped, so ChangedCount
			// counts only real changes.
			if (!GetParts(item).SequenceEqual(GetParts(index)))
				_entries.Add((item, new TextIndexClass(item), index));
		}

		public void Apply()
		{
			foreach ((TextIndexClass item, _, TextIndexClass index) in _entries)
				ApplyIndex(item, index);
		}

		public void Restore()
		{
			foreach ((TextIndexClass item, TextIndexClass previous, _) in _entries)
				ApplyIndex(item, previous);
		}
	}

	public static bool TryCreateIndex(TextIndexClass source, LbStructure structure, out TextIndexClass result, out string error)
	{
		result = null;
		error = "";

		// These types have no number to re-slice and come back as an unchanged copy.
		if (source.Typ == PosTyp.Hg || source.Typ == PosTyp.Og || source.Typ == PosTyp.LbBestimmungen || source.Typ == PosTyp.None)
		{
			result = new TextIndexClass(source);
			return true;
		}

		if (!string.IsNullOrEmpty(source.OverflowGarbage))
		{
			error = "Die Positionsnummer enthält überzählige Zeichen und muss manuell korrigiert werden.";
			return false;
		}

		int[] lengths = structure.GetStructureArray();
		if (lengths.Any(length => length < 0 || length > 9))
		{
			error = "Die Stellenzahlen der Gliederung müssen zwischen 0 und 9 liegen.";
			return false;
		}

		string flat = string.Concat(GetParts(source));
		// Positions get a fixed level: 6 for Folgeposition, 5 for other types ordered at or above
		// Grundposition. Group headings are placed by their length below.
		int target = source.Typ == PosTyp.Folgeposition ? 6 :
			source.Typ >= PosTyp.Grundposition ? 5 : -1;
		if (target < 0)
		{
			int total = 0;
			// A heading lands at the first non-empty level whose running sum equals its length.
			// For example, lengths 2,1,1 and number 012 stop at level 1, because 2+1=3.
			for (int level = 0; level < 5; level++)
			{
				total += lengths[level];
				if (lengths[level] > 0 && total == flat.Length)
				{
					target = level;
					break;
				}
			}
		}
		// Rejects numbers that match no level boundary, such as a heading that would fall on a
		// zero-length level or become a position.
		if (target < 0 || lengths[target] == 0 || lengths.Take(target + 1).Sum() != flat.Length)
		{
			error = $"Die Nummer {flat} ({source.Typ.FullDisplay}) passt nicht zur Zielgliederung. Eine Gruppenüberschrift darf nicht entfallen oder zur Leistungsposition werden.";
			return false;
		}

		string[] parts = new string[7];
		int pos = 0;
		for (int i = 0; i < parts.Length; i++)
		{
			// Cuts flat into consecutive slices. For example, lengths 2,2,0,0,0,2,1 and
			// Grundposition 010203 give 01, 02, three empty parts, 03, and an empty Folgeposition.
			parts[i] = i <= target ? flat.Substring(pos, lengths[i]) : "";
			if (i > target)
				continue;

			pos += lengths[i];
			var item = structure.GetItem(Types[i]);
			// A digit needs AllowNumbers, an upper-case letter AllowUpper and a lower-case letter
			// AllowLower. Any other character needs AllowSpecialSigns.
			if (parts[i].Any(c => char.IsDigit(c) ? !item.AllowNumbers :
				char.IsUpper(c) ? !item.AllowUpper :
				char.IsLower(c) ? !item.AllowLower : !item.AllowSpecialSigns))
			{
				error = $"Struktur {Types[i].FullDisplay}: Die Zeichen in '{parts[i]}' sind in der Zielgliederung nicht zulässig.";
				return false;
			}
		}

		// Leistungsbuch, Herkunft and UngeteiltePosition are carried over from source; only the
		// number parts are new.
		result = new TextIndexClass(
			source.Leistungsbuch,
			parts[0], parts[1], source.Herkunft, parts[2], parts[3], parts[4],
			parts[5], parts[6], source.UngeteiltePosition);
		return true;
	}

	public static bool TryNormalize(TextIndexClass source, LbStructure structure, AvaError ae)
	{
		if (!TryCreateIndex(source, structure, out TextIndexClass index, out string error))
		{
			ae.OnError(source.PrintPrefix(false, "Z"), ErrorType.Error, error);
			return false;
		}

		// The TextIndex must stay the same for these types; if re-slicing would alter it, source
		// is left untouched.
		if (source.Typ >= PosTyp.Lg && source.Typ != PosTyp.LbBestimmungen && source.TextIndex != index.TextIndex)
		{
			ae.OnError(source.PrintPrefix(false, "Z"), ErrorType.Error,
				"Der interne Positionsschlüssel würde sich ändern. Die Positionsnummer muss manuell zugeordnet werden.");
			return false;
		}

		ApplyIndex(source, index);
		return true;
	}

	/// <summary>
	/// Only the seven number parts and OverflowGarbage are copied; all other fields of target keep
	/// their values.
	/// </summary>
	public static void ApplyIndex(TextIndexClass target, TextIndexClass index)
	{
		target.Leistungsgruppe = index.Leistungsgruppe;
		target.Unterleistungsgruppe = index.Unterleistungsgruppe;
		target.UUnterleistungsgruppe = index.UUnterleistungsgruppe;
		target.UuUnterleistungsgruppe = index.UuUnterleistungsgruppe;
		target.UuuUnterleistungsgruppe = index.UuuUnterleistungsgruppe;
		target.Grundpositionsnummer = index.Grundpositionsnummer;
		target.Folgepositionsnummer = index.Folgepositionsnummer;
		target.OverflowGarbage = index.OverflowGarbage;
	}

	internal static string[] GetParts(TextIndexClass index)
		=> [
			index.Leistungsgruppe, index.Unterleistungsgruppe, index.UUnterleistungsgruppe,
			index.UuUnterleistungsgruppe, index.UuuUnterleistungsgruppe, index.Grundpositionsnummer,
			index.Folgepositionsnummer
		];

	public static Plan Prepare(Leistungsbuch lb, LbStructure structure, IEnumerable<TextIndexClass> items, AvaError ae)
	{
		// Duplicates are removed by reference, so the same object is never planned twice.
		List<TextIndexClass> leistungsPositions = [.. items.Cast<TextIndexClass>().Distinct<TextIndexClass>(ReferenceEqualityComparer.Instance)];

		bool existingBoq = leistungsPositions.Any(item => item.Typ >= PosTyp.Lg && item.Typ != PosTyp.LbBestimmungen);
		// These structure-wide checks run first, and any failure returns null before individual
		// items are examined.
		if (existingBoq && lb.Structure.GetStructureTotalLength(PosTyp.Folgeposition) != structure.GetStructureTotalLength(PosTyp.Folgeposition))
			ae.OnError("LB-Gliederung", ErrorType.Error, "Bei einem bestehenden Leistungsbuch muss die Gesamtstellenzahl unverändert bleiben.");
		if (existingBoq && lb.Structure.GetStructureLength(PosTyp.Lg) != structure.GetStructureLength(PosTyp.Lg))
			ae.OnError("LB-Gliederung", ErrorType.Error, "Die Stellenzahl der Leistungsgruppe kann bei vorhandenen Positionen nicht geändert werden.");
		if (structure.GetStructureArray().Any(length => length < 0 || length > 9))
			ae.OnError("LB-Gliederung", ErrorType.Error, "Die Stellenzahlen der Gliederung müssen zwischen 0 und 9 liegen.");
		if (!ae.IsSuccessful(false))
			return null;

		Plan plan = new();
		// Every index that was re-sliced successfully is kept here, changed or not, for the
		// heading check below.
		List<TextIndexClass> indexes = [];
		foreach (TextIndexClass item in leistungsPositions)
		{
			ae.Ct.ThrowIfCancellationRequested();
			if (item.Typ < PosTyp.Lg || item.Typ == PosTyp.LbBestimmungen)
				continue;
			if (!TryCreateIndex(item, structure, out TextIndexClass index, out string error))
				ae.OnError(item.PrintPrefix(false, "Z"), ErrorType.Error, error);
			else if (item.TextIndex != index.TextIndex)
				ae.OnError(item.PrintPrefix(false, "Z"), ErrorType.Error,
					"Der interne Positionsschlüssel würde sich ändern. Die Umgliederung wurde abgebrochen.");
			else
			{
				plan.Add(item, index);
				indexes.Add(index);
			}
		}

		// Without a flexible structure, each group boundary that is new in the target needs an
		// existing heading for every prefix cut at it. For example, a new boundary at 4 and a
		// position 010203 require a heading 0102 of that level.
		if (!structure.AllowFlexibleStructure)
		{
			var oldBoundaries = Types.Take(5).Where(type => lb.Structure.GetStructureLength(type) > 0)
				.Select(lb.Structure.GetStructureTotalLength).ToHashSet();
			foreach (var type in Types.Take(5).Where(type => structure.GetStructureLength(type) > 0 && !oldBoundaries.Contains(structure.GetStructureTotalLength(type))))
			{
				int length = structure.GetStructureTotalLength(type);
				var numbers = indexes.Where(item => item.Typ == type).Select(item => string.Concat(GetParts(item))).ToHashSet();
				var largerNumbers = indexes.Select(item => string.Concat(GetParts(item))).Where(number => number.Length > length)
					.Select(number => number[..length]).Distinct();
				foreach (string number in largerNumbers)
					if (!numbers.Contains(number))
						ae.OnError("LB-Gliederung", ErrorType.Error, $"Für die neue Gliederung fehlt die Gruppenüberschrift {number} ({type.FullDisplay}).");
			}
		}

		// Item and heading errors both block the Plan. Nothing has been modified yet, since only
		// Apply writes to the items.
		return ae.IsSuccessful(false) ? plan : null;
	}
}
