/*
 * AusmassBerechnung is a Mengenberechnung whose title and error prefix depend on its Type and its
 * Parent. For the global helper type, Parent is cast to AuswertungsZeitraum; for the other listed
 * types it is cast to AbreAmBl, and a Parent of the other kind throws InvalidCastException.
 * Recalculation and reassembly refresh the error prefix first, and title lookups rebuild the
 * title. Two maps record how much each AmBl number contributed to a line index, one for original
 * values and one for current values. AddAmBr appends another calculation's lines, and
 * ApplyCorrectedAmBrOnOriginalAmBr merges a corrected calculation into this one as replacement
 * lines.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;

namespace LanbeVio.DataTypes.Abre.Mb;
public class AusmassBerechnung : Mengenberechnung
{
	/// <summary>
	/// Maps a line index to (AmBl number → summed value) for original values; AddMergeOriginInfo
	/// fills it when original is true.
	/// </summary>
	private readonly Dictionary<string, Dictionary<string, decimal>> _amBlOriginMap;
	/// <summary>
	/// Same shape as _amBlOriginMap, but filled with current values when original is false.
	/// </summary>
	private readonly Dictionary<string, Dictionary<string, decimal>> _amBlOriginMapCurrent;
	public MblAbreTitel Title;
	/// <summary>
	/// Typed as object because its kind depends on Type; every cast in this class assumes the
	/// matching kind.
	/// </summary>
	public object Parent;
	public AusmassBerechnung(MbType type, object parent) : base(type)
	{
		Title = new MblAbreTitel();
		Parent = parent;
		_amBlOriginMap = [];
		_amBlOriginMapCurrent = [];
	}
	/// <summary>
	/// Rebuilds Title from the current Parent on each call, so a renamed AmBl shows up at once; any
	/// Type not listed gets an empty title and number.
	/// </summary>
	public void SetTitle()
	{
		switch (Type)
		{
			case MbType.AbrechnungGlobaleHilfsberechnung:
				Title.Title = "Hilfsberechnungen";
				Title.TitleNumber = $"AZ {(AuswertungsZeitraum)Parent}";
				break;
			case MbType.AbrechnungHilfsberechnung:
				Title.Title = "Hilfsberechnungen - " + ((AbreAmBl)Parent).AmBlName;
				Title.TitleNumber = ((AbreAmBl)Parent).AmBlNumber;
				break;
			case MbType.Abrechnung:
				Title.Title = ((AbreAmBl)Parent).AmBlName;
				Title.TitleNumber = ((AbreAmBl)Parent).AmBlNumber;
				break;
			default:
				Title.Title = "";
				Title.TitleNumber = "";
				break;
		}
		Title.PrintText = Title.Title;
	}

	/// <summary>
	/// The prefix is set before the base call so that errors reported to ae during recalculation
	/// carry the parent's index.
	/// </summary>
	public override void ReCalculate(AvaError ae)
	{
		SetMbErrorPrefix();
		base.ReCalculate(ae);
	}

	protected override void ReAssemble(int currentLineNumber, AvaError ae, Mengenberechnung hilfsBerechnung, Mengenberechnung globaleHilfsberechnung)
	{
		SetMbErrorPrefix();
		base.ReAssemble(currentLineNumber, ae, hilfsBerechnung, globaleHilfsberechnung);
	}

    /// <summary>
    /// For example, Abrechnung with parent Index "3" gives "3: ". For types not listed, the title
    /// fields are emptied and MbErrorPrefix keeps whatever value it already had.
    /// </summary>
    private void SetMbErrorPrefix()
    {
		switch (Type)
        {
			case MbType.AbrechnungGlobaleHilfsberechnung:
				// There is no space after "AZ", so Index 2 yields "AZ2 Hilfsberechnung: ".
				MbErrorPrefix = "AZ" + ((AuswertungsZeitraum)Parent).Index + "";
				MbErrorPrefix += " Hilfsberechnung: ";
				break;
			case MbType.AbrechnungHilfsberechnung:
				MbErrorPrefix = ((AbreAmBl)Parent).Index;
				MbErrorPrefix += " Hilfsberechnung: ";
				break;
			case MbType.Abrechnung:
				MbErrorPrefix = ((AbreAmBl)Parent).Index + ": ";
				break;
			default:
				Title.Title = "";
				Title.TitleNumber = "";
				break;
		}
	}
	protected override MbLine GetLatestTitle()
	{
		SetTitle();
		return Title;
	}
	protected override AvaCollection<MbLine> GetCollectionConstructor()
	{
		return new AusmassBerechnung(Type, Parent);
	}
	/// <summary>
	/// Each line goes through Copy into a scratch collection, skipping the empty key when
	/// IgnoreEmptyKeyInCopy is set; the result then takes over that Dictionary and keeps the same
	/// Parent reference.
	/// </summary>
	public override AvaCollection<MbLine> ItemCopy()
	{
		AusmassBerechnung result = new AusmassBerechnung(Type, Parent);
		AusmassBerechnung forTitleOnly = new AusmassBerechnung(Type, Parent);
		foreach (KeyValuePair<string, MbLine> mblPr in Dictionary)
		{
			if (IgnoreEmptyKeyInCopy && mblPr.Key == "") continue;
			forTitleOnly.Add(Copy(mblPr.Value));
		}
		result.SetTitle();
		result.Dictionary = forTitleOnly.Dictionary;
		return result;
	}
	/// <summary>
	/// unneccesary because the Managereintrag swaps .Text
	/// </summary>
	/// <returns></returns>
	public override string ToString()
	{
		SetTitle();
		return Title.Text;
	}

	/// <summary>
	/// Repeated calls for the same index and AmBl number add up, e.g. 2.5 then 1.5 gives 4.0.
	/// </summary>
	public void AddMergeOriginInfo(string index, string amBlNumber, decimal value, bool original)
	{
		Dictionary<string, Dictionary<string, decimal>> amBlOriginMap = original ? _amBlOriginMap : _amBlOriginMapCurrent;
		if (!amBlOriginMap.ContainsKey(index))
		{
			amBlOriginMap.Add(index, new Dictionary<string, decimal>());
		}
		if (!amBlOriginMap[index].TryAdd(amBlNumber, value))
		{
			amBlOriginMap[index][amBlNumber] += value;
		}
	}

	/// <summary>
	/// Returns an empty string when the index was never recorded in the chosen map; otherwise
	/// returns comma-separated entries.
	/// </summary>
	public string GetMergeInfo(string index, bool original, bool amBlNumber, bool amBlName, bool amBlResult, AbreAmBlCollection amBlCol)
	{
		string result = "";
		if ((original ? _amBlOriginMap : _amBlOriginMapCurrent).TryGetValue(index, out Dictionary<string, decimal> amBls))
		{
			result = string.Join(", ", GetAmBlDisplayValue(amBls, amBlNumber, amBlName, amBlResult, amBlCol));
		}
		return result;
	}

	/// <summary>
	/// With number "01", name "Wand" and value 4, all flags give "01 - Wand: 4", and only
	/// amBlResult gives "4" once the leading ": " is trimmed. Names are read from amBlCol by AmBl
	/// number.
	/// </summary>
	private static string[] GetAmBlDisplayValue(Dictionary<string, decimal> value, bool amBlNumber, bool amBlName, bool amBlResult, AbreAmBlCollection amBlCol)
	{
		List<string> result = [];
		foreach (KeyValuePair<string, decimal> keyValuePair in value)
		{
			string amBlNumberDisplay = amBlNumber ? keyValuePair.Key : null;
			string amBlNameDisplay = amBlName ? amBlCol[keyValuePair.Key].AmBlName : null;
			string amBlResultDisplay = amBlResult ? $": {keyValuePair.Value}" : "";
			string formattedEntry;
			if (amBlNumber && amBlName)
			{
				formattedEntry = $"{amBlNumberDisplay} - {amBlNameDisplay}{amBlResultDisplay}";
			}
			else if (amBlName)
			{
				formattedEntry = $"{amBlNameDisplay}{amBlResultDisplay}";
			}
			else if (amBlNumber)
			{
				formattedEntry = $"{amBlNumberDisplay}{amBlResultDisplay}";
			}
			else
			{
				formattedEntry = amBlResultDisplay.TrimStart(':', ' ');
			}
			result.Add(formattedEntry);
		}
		return [.. result];
	}

	public void AddAmBr(AusmassBerechnung amBrCurrent)
	{
		// Numbering continues after the last existing line, or starts at 1 when this calculation
		// is empty.
		int lastLineNumber = Dictionary.Values.LastOrDefault()?.LineNumber ?? 0;
		foreach (MbLine line in amBrCurrent)
			AddLine(line, ++lastLineNumber);
	}

	/// <summary>
	/// The first pass marks every own line as an original line, keeps the last line number and maps
	/// each position's referenced index to its line. In the second pass, each position line decides
	/// whether its block changed. changedPos and positionLineNumber carry over between iterations,
	/// so non-position lines follow the most recent position decision: in changed blocks they are
	/// inserted or appended as replacement lines, and in unchanged blocks they overwrite the
	/// same-indexed line.
	/// </summary>
	public void ApplyCorrectedAmBrOnOriginalAmBr(AusmassBerechnung amBrCurrent)
	{
		Dictionary<string, int> positionLines = [];
		bool changedPos = false;
		string posIndex = "";
		int positionLineNumber = 0;
		int currentLineNumber = 0;
		foreach (MbLine mblOriginal in this)
		{
			mblOriginal.Correction.Type = MblCorrection.LineType.OriginalLine;
			currentLineNumber = mblOriginal.LineNumber;
			if (mblOriginal is MblPosition mblOriginalPos)
			{
				// Positions without a reference are recorded under the empty key.
				positionLines[mblOriginalPos.GetPosRef()?.Index ?? ""] = mblOriginalPos.LineNumber;
			}
		}
		foreach (MbLine mblCurrent in amBrCurrent)
		{
			if (mblCurrent is MblPosition mblCurrentPos)
			{
				if (mblCurrentPos.GetPosRef() == null)
				{
					// A position without a reference is skipped entirely, so the lines after it
					// keep the previous block's decision.
					continue;
				}

				// The "_" suffix never matches first-pass keys, only blocks already opened in this
				// pass, so later lines of a changed block continue at its anchor.
				posIndex = mblCurrentPos.GetPosRef().Index + "_";
				if (positionLines.TryGetValue(posIndex, out int value))
				{
					changedPos = true;
					positionLineNumber = value;
				}
				else
				{
					// The block counts as changed when the position is missing here, differs, or
					// has different assigned lines.
					changedPos = !Contains(mblCurrentPos.Index) || !this[mblCurrentPos.Index].IsEqual(mblCurrentPos) ||
						!mblCurrentPos.IsAssignedLinesEqual(this[mblCurrentPos.Index].GetAssignedLines());
					if (changedPos)
					{
						// The anchor is the last assigned line of the original position with the
						// same reference; otherwise it is the end of the list.
						positionLineNumber = Contains(mblCurrentPos.GetPosRef().Index) ? (this[mblCurrentPos.GetPosRef().Index].GetAssignedLines().LastOrDefault()?.LineNumber ?? currentLineNumber) : currentLineNumber;
						positionLines.Add(posIndex, positionLineNumber);
					}
					else
					{
						// For an unchanged block the suffix is dropped, so the key does not match
						// an opened block.
						posIndex = (mblCurrentPos.GetPosRef())?.Index + "";
					}
				}
			}
			//changed PosBlock
			if (changedPos)
			{
				// When the anchor is the end, the line is appended. Otherwise it is inserted at
				// the anchor and the end counter grows by one, because the list got one line
				// longer.
				if (positionLineNumber == currentLineNumber)
				{
					mblCurrent.Correction.Type = MblCorrection.LineType.ReplaceLine;
					AddLine(mblCurrent, ++currentLineNumber);
				}
				else
				{
					mblCurrent.Correction.Type = MblCorrection.LineType.ReplaceLine;
					InsertLine(mblCurrent, positionLineNumber, true);
					currentLineNumber++;
				}
				// Moves the anchor past the inserted line so the next line of the block lands
				// after it, and stores the new anchor for this block.
				positionLineNumber++;
				if (positionLines.ContainsKey(posIndex))
				{
					positionLines[posIndex] = positionLineNumber;
				}
			}
			else if (Contains(mblCurrent.Index))
			{
				// Replaces the line in place and clears its correction marking.
				this[mblCurrent.Index] = mblCurrent;
				this[mblCurrent.Index].Correction.Reset();
			}
		}
	}
}
