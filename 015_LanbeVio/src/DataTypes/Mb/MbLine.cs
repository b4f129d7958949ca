/*
 * Abstract base for one line of a quantity calculation. A line is identified by a line number plus
 * an optional extender, and it carries a variable name, correction flags and references to a
 * billing entry, an AZ and a position. Many members are virtual defaults that return empty text,
 * zero or no referenced lines, and the formula, position, subtotal and other subclasses override
 * them. Callers use these members for result computation, reference handling and correction
 * tracking without knowing the concrete type.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Mb
{
	public abstract class MbLine : IFormulaLineItem, IAvaCollectionItem
	{
		public int LineNumber { get; set; }

		public int LineExtender { get; set; }

		public string Index => LineNumberToIndex(LineNumber, LineExtender);

		public virtual string LineNrInternal => LineNumber.ToString();

		public string Prefix => "Z" + Index + ": ";

		public string Type => LType.Name;

		public abstract MbLineType LType { get; }

		public abstract string Text { get; }

		public MblCorrection Correction;
		public bool ShowErgebnis
		{
			get
			{
				return LType == MbLineType.Formel || LType == MbLineType.Element
					|| LType == MbLineType.Position
					|| LType == MbLineType.Hilfsberechnung || LType == MbLineType.Zwischensumme;
			}
		}

		public virtual bool IsCreatedByCorrection => false;

		private string _var;

		public object AmBlReference;
		public string AzReference;
		public Pos.Position PosReference;

		protected MbLine()
		{
			_var = "";
			Correction = new MblCorrection();
		}

		/// <summary>
		/// Copies the line number, variable and references, and gives the copy its own correction
		/// flags. LineExtender is not copied, so the copy starts at 0.
		/// </summary>
		protected MbLine(MbLine l)
		{
			LineNumber = l.LineNumber;
			Correction = new MblCorrection(l.Correction);
			_var = l._var;
			AmBlReference = l.AmBlReference;
			AzReference = l.AzReference;
			PosReference = l.PosReference;
		}

		/// <summary>
		/// Copies the same fields as the copy constructor, while this line keeps its own extender.
		/// </summary>
		public virtual void Update(MbLine l)
		{
			LineNumber = l.LineNumber;
			Correction = new MblCorrection(l.Correction);
			_var = l._var;
			AmBlReference = l.AmBlReference;
			AzReference = l.AzReference;
			PosReference = l.PosReference;
		}

		public static string LineNumberToIndex(int ln, int le = 0)
		{
			return ln.ToString("00000000") + (le == 0 ? "" : le.ToString("0000"));
		}

		public static string LineNumberToOutputString(int ln, MbType mbType)
		{
			if (mbType == MbType.Ausschreibung)
			{
				return (Globals.MbLineJump * (ln - 1) + Globals.MbLineStart).ToString();
			}
			else if (mbType == MbType.Abrechnung || mbType == MbType.AbrechnungGlobaleHilfsberechnung || mbType == MbType.AbrechnungHilfsberechnung)
			{
				return (Globals.AmBlLineJump * (ln - 1) + Globals.AmBlLineStart).ToString();
			}

			return ln.ToString();
		}

		public virtual string GetVar(bool ignoreUpdatedLines = false)
		{
			return _var;
		}

		public void SetVar(string var)
		{
			_var = var;
		}

		public virtual string GetPrintText()
		{
			return Text;
		}

		public virtual string GetEinheit(bool ignoreUpdatedLines = false)
		{
			return "";
		}

		public virtual string GetAkz(bool ignoreUpdatedLines = false)
		{
			return "";
		}

		public virtual string GetLz(bool ignoreUpdatedLines = false)
		{
			return "";
		}

		public virtual decimal GetResult(bool ignoreUpdatedValues = false)
		{
			return 0;
		}

		public virtual string GetKommentar(bool ignoreUpdatedValues = false)
		{
			return "";
		}

		public string GetText(bool ignoreUpdatedValues = false)
		{
			// Takes the text of the updated replacement line unless original values are requested.
			// The base GetUpdatedMbl returns this line itself.
			return ignoreUpdatedValues ? Text : GetUpdatedMbl().Text;
		}

		public virtual Dictionary<string, MbLine> GetReferencedLines()
		{
			return new Dictionary<string, MbLine>();
		}

		public virtual void SetReferencedLines(Dictionary<string, MbLine> lines)
		{
		}

		public virtual void UpdateReferences(MbType type, AvaError ae)
		{
		}

		public virtual Pos.Position GetPosRef(bool ignoreUpdatedLines = false)
		{
			return null;
		}

		public virtual void SetCorrectionStatus(Mengenberechnung mb, AvaError ae)
		{
			Correction = new MblCorrection();
		}

		/// <summary>
		/// Renumbering clears the extender, so the line gets a plain index.
		/// </summary>
		public virtual void SetNewLineNumber(int ln)
		{
			LineNumber = ln;
			LineExtender = 0;
		}

		public virtual bool IsEqual(IAvaCollectionItem mli)
		{
			// Base equality compares only the line number and the variable name. Subclasses add
			// their own content checks.
			return mli is not MbLine mbl ? false : LineNumber == mbl.LineNumber && _var == mbl._var;
		}

		public abstract MbLine Copy();
		public virtual bool NoContent()
		{
			return string.IsNullOrEmpty(Text);
		}

		public abstract bool IsEmpty();

		public virtual void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae)
		{
		}

		public virtual void InitReferencedLines(Mengenberechnung mb, Mengenberechnung hilfsberechnung, Mengenberechnung globaleHilfsberechnung, AvaError ae)
		{
		}

		public virtual string GetLineNumberOutput(MbType mbType)
		{
			return LineNumberToOutputString(LineNumber, mbType);
		}

		public virtual bool IsReferencingVar(MbLine mblVar)
		{
			return false;
		}

		public virtual List<MbLine> GetAssignedLines()
		{
			return new List<MbLine>();
		}

		public bool SetKommentar(string comment)
		{
			// Writes the comment into the field each type uses, which is Title for subtotals, and
			// returns false for every other type. The casts rely on LType matching the concrete
			// class.
			if (LType == MbLineType.Formel)
			{
				((MblFormel)this).Comment = comment;
			}
			else if (LType == MbLineType.Kommentar)
			{
				((MblKommentar)this).Comment = comment;
			}
			else if (LType == MbLineType.Element)
			{
				((MblElementFormel)this).Comment = comment;
			}
			else if (LType == MbLineType.Zwischensumme)
			{
				((MblZwischensumme)this).Title = comment;
			}
			else
			{
				if (LType != MbLineType.Hilfsberechnung)
				{
					return false;
				}
				((MblHilfsberechnung)this).Comment = comment;
			}
			return true;
		}

		public virtual void SetAssignedLines(MbLine mbl)
		{
		}

		public override string ToString()
		{
			// Produces text such as "12|text|V: A", and the variable part is left out when no
			// variable is set.
			return LineNrInternal + "|" + Text + (string.IsNullOrEmpty(GetVar()) ? "" : "|V: " + GetVar());
		}

		public virtual MbLine GetUpdatedMbl()
		{
			return this;
		}


		public virtual void RemoveUpdatedLine()
		{
		}

		public virtual void SetUpdatedMbl(MbLine mbl, AvaError ae)
		{
			// Passes this line's variable and number to the replacement so it stands in this
			// line's place.
			mbl.SetVar(GetVar());
			mbl.LineNumber = LineNumber;
		}

		public bool IsAssignedLinesEqual(List<MbLine> assignedLines)
		{
			// The lists are equal only when they have the same count and IsEqual holds pairwise in
			// the same order.
			List<MbLine> mbLines = GetAssignedLines();
			if (assignedLines.Count != mbLines.Count)
			{
				return false;
			}

			for (int i = 0; i < assignedLines.Count; i++)
			{
				if (!assignedLines[i].IsEqual(mbLines[i]))
				{
					return false;
				}
			}

			return true;
		}
	}
}
