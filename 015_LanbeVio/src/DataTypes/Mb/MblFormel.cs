/*
 * Defines the correction marker for a line, a formula line and an element formula line. A formula
 * line holds either a free formula or a catalog Formel. A free formula's Rechenansatz text is
 * evaluated by LogicMb against the calculation's variables. A catalog formula has its values
 * filled from referenced variables before Calculate runs, and either way the result is rounded to
 * three decimals. InitReferencedLines resolves the names a formula uses into referenced lines, and
 * UpdateReferences rewrites those names from that map. The element formula is always free and
 * evaluates against its own mass code values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Properties;

namespace LanbeVio.DataTypes.Mb;

public class MblCorrection {
    public enum LineType {
        Normal,
        OriginalLine,
        ReplaceLine,

        // Names the billing module (010) uses.
        Correction,
        NewLine,
        NoChanges,
        RemoveLine,
        Strikeout,
    }

    public LineType Type;
    public bool IsTextChanged; //auch Z-nachtrag, a2063
    public bool IsResultChanged;
    public bool IsLzChanged; //Position: EH; Akz: LZ
    public bool IsEhChanged; //Position: EH; ErgebnisMb: EH
    public bool IsAkzChanged; //Position: AK
    public bool IsVarChanged;

    public MblCorrection() {
        Reset();
    }

    public MblCorrection(MblCorrection mc) {
        Type = mc.Type;
        IsTextChanged = mc.IsTextChanged;
        IsResultChanged = mc.IsResultChanged;
        IsLzChanged = mc.IsLzChanged;
        IsEhChanged = mc.IsEhChanged;
        IsAkzChanged = mc.IsAkzChanged;
        IsVarChanged = mc.IsVarChanged;
    }

    public void Reset() {
        Type = LineType.Normal;
        IsTextChanged = IsResultChanged = IsLzChanged = IsEhChanged = IsAkzChanged = IsVarChanged = false;
    }

    /// <summary>
    /// OriginalLine prints as "Strikeout". Otherwise the text has one letter per set flag in fixed
    /// order, so a changed text and result give "TR".
    /// </summary>
    public override string ToString() {
        if (Type == LineType.OriginalLine) {
            return "Strikeout";
        }
        var sb = new System.Text.StringBuilder();
        if (IsTextChanged) {
            sb.Append('T');
        }
        if (IsResultChanged) {
            sb.Append('R');
        }
        if (IsLzChanged) {
            sb.Append('L');
        }
        if (IsEhChanged) {
            sb.Append('E');
        }
        if (IsAkzChanged) {
            sb.Append('A');
        }
        if (IsVarChanged) {
            sb.Append('V');
        }
        return sb.ToString();
    }

    /// <summary>
    /// Empty means the Normal type with no flag set, which is the state Reset produces.
    /// </summary>
    public bool IsEmpty() {
        return IsEqual(new MblCorrection());
    }

    public bool IsEqual(MblCorrection mc) {
        return Type == mc.Type &&
               IsTextChanged == mc.IsTextChanged &&
               IsResultChanged == mc.IsResultChanged &&
               IsLzChanged == mc.IsLzChanged &&
               IsEhChanged == mc.IsEhChanged &&
               IsAkzChanged == mc.IsAkzChanged &&
               IsVarChanged == mc.IsVarChanged;
    }
}

public class MblElementFormel : MblFormel {
	#region Fields + Properties

	public LanbeVio.DataTypes.Elements.InsertedElement RefElement;
	public LanbeVio.DataTypes.Elements.ElementPosition RefElementPosition;

	/// <summary>
	/// Joins the element name and the position index with "|". A missing element or position leaves
	/// its part empty.
	/// </summary>
	public string EpFormelId => RefElement?.BaseElement?.Name + "|" + RefElementPosition?.Index;

	public MassenCodeComponentCollection McValues;

	public override string GetLineNumberOutput(MbType mbType) {
		// The expand marker appears only when the first mass code entry has more than one
		// component.
		return LineNumberToOutputString(LineNumber, mbType) + (McValues.Count > 0 && McValues.First().Components.Count > 1 ? (IsExpanded ? " (-)" : " (+)") : "");
	}

	#endregion

	#region Constructor

	/// <summary>
	/// Always a free formula that starts collapsed.
	/// </summary>
	public MblElementFormel() : base(true) {
		McValues = new MassenCodeComponentCollection();
		IsExpanded = false;
	}

	public override MbLineType LType => MbLineType.Element;

	public MblElementFormel(MblElementFormel mf) : base(mf) {
		RefElement = mf.RefElement;
		RefElementPosition = mf.RefElementPosition;
		// The copy gets its own McValues collection.
		McValues = (MassenCodeComponentCollection)mf.McValues.ItemCopy();
		IsExpanded = mf.IsExpanded;
		Comment = mf.Comment;
	}

	#endregion

	#region Methods

	#region Overrride Virtual

	public override MbLine Copy() {
		return new MblElementFormel(this);
	}

	public override void Update(MbLine mbl) {
		if (mbl is not MblElementFormel mblef) return;
		base.Update(mbl);
		RefElement = mblef.RefElement;
		RefElementPosition = mblef.RefElementPosition;
        // Unlike the copy constructor, this shares the other line's McValues collection.
        McValues = mblef.McValues;
        IsExpanded = mblef.IsExpanded;
		Comment = mblef.Comment;
	}

	public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae) {
		if(IsFreieFormel) {
            // Evaluates against the element's own mass code values rather than the calculation's
            // variables, so ignoreUpdatedValue has no effect. A null result becomes 0, and
            // rounding happens in GetResult.
            FormulaResult = LogicMb.CalculateAnsatz(mb.MbErrorPrefix + LineNumber, FormulaContent, McValues.ToFormulaVariableCollection(), ae) ?? 0;
		}
	}

	public override decimal GetResult(bool ignoreUpdatedValues = false) {
		return Math.Round(FormulaResult, 3, MidpointRounding.AwayFromZero);
	}

	public override bool IsEqual(IAvaCollectionItem item) {
		if (item is not MblElementFormel ef) return false;
        // Also requires the very same element and element position objects.
        return base.IsEqual(ef) && RefElement == ef.RefElement && RefElementPosition == ef.RefElementPosition;
    }

    #endregion

    #endregion
}

public class MblFormel : MbLine, IMblFormel {
	#region Fields + Properties

    public bool IsExpanded;

    public Formel Formula{ get; set; }

	public decimal FormulaResult { get; set; }

	public string Comment { get; set; }

	public string FormulaContent {
		get {
			return Formula is FormelFrei fFormel ? fFormel.Rechenansatz : string.Empty;
		}
		set {
			if (Formula is FormelFrei fFormel) {
				fFormel.Rechenansatz = value;
			}
		}
	}

	public bool IsFreieFormel => Formula is FormelFrei;

	public override Dictionary<string, MbLine> GetReferencedLines() { return _referencedLines ?? []; }

	private Dictionary<string, MbLine> _referencedLines;

	public string PrintStorage1;
	public string PrintStorage2;
	public bool IsTemporary = false;

	#endregion

	#region Constructor

	/// <summary>
	/// Passing false leaves Formula null until a catalog formula is assigned.
	/// </summary>
	public MblFormel(bool ff) {
        if(ff) {
			Formula = new FormelFrei();
        }
		Comment = "";
	}

	public MblFormel(MbA2063FormelErgebnis fe) {
		if (fe.Formula != null) {
            Formula = fe.Formula.Copy();
        }
		SetVar(fe.Variable);
		Comment = fe.Anmerkung;
		IsTemporary = false;
		IsExpanded = false;
	}

	public MblFormel(MblFormel mf) : base(mf) {
		Formula = mf.Formula?.Copy();
		FormulaResult = mf.FormulaResult;
		Comment =  mf.Comment;
		IsTemporary = mf.IsTemporary;
		IsExpanded = mf.IsExpanded;
	}

	public MblFormel(MblHilfsberechnung mhb) : base(mhb) {
		Formula = mhb.Formula?.Copy();
		FormulaResult = mhb.FormulaResult;
		Comment =  mhb.Comment;
		IsTemporary = false;
		IsExpanded = mhb.IsExpanded;
	}

	protected MblFormel(MbLine mb) : base(mb) {
	}

	#endregion

	#region Methods

	#region Overrride Virtual

	public override void Update(MbLine mbl) {
		if (mbl is not MblFormel mblf) return;
		base.Update(mbl);
		Formula = mblf.Formula?.Copy();
		FormulaResult = mblf.FormulaResult;
		Comment = mblf.Comment;
	}

	public override MbLine Copy() {
		return new MblFormel(this);
	}

	public override MbLineType LType => MbLineType.Formel;

    public override string Text {
        get {
			if (Formula is FormelFrei)
                return Formula.ToString();
			// Catalog formulas show their text followed by the quoted display name.
			return Formula?.ToString() + " '" + Formula?.DisplayName + "'";
        }
	}

	public override decimal GetResult(bool ignoreUpdatedValues = false) {
		return Math.Round(FormulaResult, 3, MidpointRounding.AwayFromZero);
	}

	public override string GetLineNumberOutput(MbType mbType) {
		string res = base.GetLineNumberOutput(mbType);
		if (Formula is FormelFrei) {
			return res;
		}
        // Only catalog formulas get the expand marker, and here it has no leading space.
        return res + (IsExpanded ? "(-)" : "(+)");
	}

	public override string GetKommentar(bool ignoreUpdatedValues = false) {
		return Comment == null ? "" : Comment;
	}

	public string CommentOld {
        get {
			// Rebuilds fixed-width comment fields: the first line is padded or cut to 6 characters
			// and each further line to 9. This matches the comment columns that MbFileIn reads
			// from main and continuation lines.
			if (!IsFreieFormel || string.IsNullOrEmpty(Comment)) {
                return "";
			}
			var sb = new System.Text.StringBuilder();
	        bool fl = true;
            foreach (string line in Comment.Split('\n')) {
                sb.Append(ConvertUtils.StringToExactLength(line, fl ? 6 : 9));
                fl = false;
            }
			return sb.ToString();
		}
	}

    public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae) {
		if (IsFreieFormel) {
			// ignoreUpdatedValue selects the original variable values instead of the updated ones.
			// A failed evaluation yields 0.
			FormulaResult = LogicMb.CalculateAnsatz(mb.MbErrorPrefix + LineNumber, FormulaContent, ignoreUpdatedValue ? mb.VariablesOriginal : mb.Variables, ae) ?? 0;
			FormulaResult = Math.Round(FormulaResult, 3, MidpointRounding.AwayFromZero);
			return;
		}
		var variables = ignoreUpdatedValue ? mb.VariablesOriginal : mb.Variables;
		bool calculationError = false;
		// Each value bound to a variable takes that variable's current value. An IntMb gets the
		// truncated integer, so 2.7 becomes 2, and other value kinds are not filled here.
		foreach (var value in Formula.GetValues().Where(value => !string.IsNullOrEmpty(value?.VariableId))) {
			if(!variables.Contains(value.VariableId)) {
				ae.OnError(mb.MbErrorPrefix + LineNumber, ErrorType.Error, "Referenzierte Variable {0} nicht gefunden", value.VariableId);
				calculationError = true;
			} else {
                var v = variables[value.VariableId].GetValue();
                switch (value) {
                    case DecimalMb mbval:
                        mbval.Value = v;
                        break;
                    case IntMb mbval:
                        mbval.Value = (int) v;
                        break;
                }
            }
        }

		// A single missing variable sets the result to 0 without calculating.
		if(calculationError) {
			FormulaResult = 0;
			return;
		}
		var val = Formula.Calculate();
		// A null multiplier counts as 1. Rounding is away from zero, so 1.2345 becomes 1.235.
		FormulaResult = Math.Round(val * (Formula.HasMultiplier() ? Formula.Multiplikator.Value ?? 1 : 1), 3, MidpointRounding.AwayFromZero);
	}

	public override void InitReferencedLines(Mengenberechnung mb, Mengenberechnung hilfsberechnung, Mengenberechnung globaleHilfsberechnung, AvaError ae) {
		// Rewrites names from the previous reference map before that map is replaced.
		UpdateReferences(mb.Type, ae);
		// Catalog formulas pass their distinct variable names joined with "+", such as "A+B", so
		// they resolve the same way as free formula text.
		string s = IsFreieFormel ? FormulaContent : string.Join("+", Formula.GetValues().Where(value => !string.IsNullOrEmpty(value?.VariableId)).Select(value => value.VariableId).Distinct());
		_referencedLines = LogicMb.GetReferences(GetLineNumberOutput(mb.Type), LineNumber, s, mb, hilfsberechnung, globaleHilfsberechnung, ae);
	}

	public override void SetReferencedLines(Dictionary<string, MbLine> lines) {
		_referencedLines = lines;
	}

	public override void UpdateReferences(MbType type, AvaError ae) {
		if (IsFreieFormel) {
			FormulaContent = LogicMb.UpdateReferences(Index, FormulaContent, type, _referencedLines, ae);
		} else {
			// Each distinct variable-bound value has its name rewritten through the current
			// reference map.
			foreach (var value in Formula.GetValues().Where(value => !string.IsNullOrEmpty(value?.VariableId)).Distinct()) {
				value.VariableId = LogicMb.UpdateReferences(Index, value.VariableId, type, _referencedLines, ae);
			}
		}
	}

	public override bool IsReferencingVar(MbLine mbl) {
		// Looks for this exact line object among the resolved references. Returns false before
		// InitReferencedLines or SetReferencedLines has run.
		return _referencedLines != null && _referencedLines.ContainsValue(mbl);
	}

	public override bool IsEqual(IAvaCollectionItem item) {
		if (item is not MblFormel mb) return false;
        return base.IsEqual(mb) && Text == mb.Text;
    }

    public override bool IsEmpty() {
        if (Formula != null) {
            // A catalog formula never counts as empty. A free formula is empty when its text holds
            // only newlines, spaces and zeros, such as "0 0".
            return IsFreieFormel && (string.IsNullOrEmpty(FormulaContent) ||
                                     FormulaContent.All(c => c is '\n' or ' ' or '0'));
        }

        return true;
    }

    #endregion

    public void SetCurrentAkz(string akz) {
		_currentAkz = akz;
    }

	public void SetCurrentLz(string lz) {
		_currentLz = lz;
	}

    /// <summary>
    /// AKZ and LZ are set from outside through SetCurrentAkz and SetCurrentLz, and read back as
    /// empty text when unset.
    /// </summary>
    public override string GetAkz(bool ignoreUpdatedLines = false) {
		return _currentAkz ?? "";
    }

	public override string GetLz(bool ignoreUpdatedLines = false) {
		return _currentLz ?? "";
	}

	private string _currentAkz;
	private string _currentLz;

	#endregion
}
