using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Text.Image;
using System;
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Mb
{
	/// <summary>
	/// Represents a line that assigns a quantity to a position, which may carry an address, LZ and
	/// TSR number. Its result is the sum of the assigned lines' results, recomputed by
	/// UpdateResult, which also refreshes each child first. A position lost on import keeps its
	/// imported index and is shown with a missing marker. Copies and updates share the referenced
	/// position object.
	/// </summary>
	public class MblPosition : MbLine
	{
		protected decimal PosResult;

		protected Pos.Position PosRef;

		protected string AkzNumber;

		protected string LzNumber;

		protected int TsrNumber;

		protected List<MbLine> AssignedLines;
		public decimal PosResultImported;
		public string ImportedPositionIndex;
		/// <summary>
		/// The parameterless and (pos, akzNumber) constructors leave AssignedLines null, so
		/// SetAssignedLines(null) has to create the list before lines are added.
		/// </summary>
		public bool IsVirtualSumLine;

		public MblPosition()
		{
		}

		public MblPosition(MblPosition mt, bool keepAssignedLines = false)
			: base(mt)
		{
			PosRef = mt.PosRef;
			PosResult = mt.PosResult;
			AkzNumber = mt.AkzNumber;
			LzNumber = mt.LzNumber;
			TsrNumber = mt.TsrNumber;
			if (keepAssignedLines)
			{
				// With keepAssignedLines the copy shares the same list object, so adding to one
				// adds to both.
				AssignedLines = mt.AssignedLines;
			}
			else
			{
				AssignedLines = new List<MbLine>();
			}

			ImportedPositionIndex = mt.ImportedPositionIndex;
			PosResultImported = mt.PosResultImported;
			IsVirtualSumLine = mt.IsVirtualSumLine;
		}

		public override void Update(MbLine mbl)
		{
			if (mbl is not MblPosition mbP)
			{
				return;
			}

			base.Update(mbP);
			PosRef = mbP.PosRef;
			PosResult = mbP.PosResult;
			AkzNumber = mbP.AkzNumber;
			LzNumber = mbP.LzNumber;
			TsrNumber = mbP.TsrNumber;
			// The assigned list is shared, not copied, and the imported index and imported result
			// are not taken over.
			AssignedLines = mbP.AssignedLines;
			IsVirtualSumLine = mbP.IsVirtualSumLine;
		}

		public override MbLine Copy()
		{
			return new MblPosition(this);
		}

		public override List<MbLine> GetAssignedLines()
		{
			return AssignedLines;
		}

		public MblPosition(Pos.Position pos, string akzNumber)
		{
			PosRef = pos;
			AkzNumber = akzNumber;
		}

		public override MbLineType LType => MbLineType.Position;

		public override string Text
		{
			get
			{
				string text = "";
				if (PosRef != null)
				{
					// For a LeistungsPosition every '*' in the keyword is replaced by its
					// Stichwortluecke text.
					text = PosRef.PrintPosNumber(false, "Z", false) + ": " + (PosRef is LeistungsPosition peisPos && PosRef.Stichwort != null ? peisPos.Stichwort.Replace("*", peisPos.Stichwortluecke) : PosRef.Stichwort);
				}
				else if (!string.IsNullOrEmpty(ImportedPositionIndex))
				{
					text = string.Format("[FEHLT] {0}", PosIndexToPosNumber(ImportedPositionIndex));
				}

				return text;
			}
		}

		private static string PosIndexToPosNumber(string posIndex)
		{
			string result;
			int index = posIndex.IndexOf('.');
			if (index >= 4)
			{
				// Removes the two characters that start four places before the first dot, e.g.
				// "1234567.89" has its dot at 7, so "45" is removed to give "12367.89"; an index
				// with fewer than four characters before the dot is returned unchanged.
				result = posIndex.Remove(index - 4, 2);
			}
			else
			{
				result = posIndex;
			}

			return result;
		}

		public override decimal GetResult(bool ignoreUpdatedValues = false)
		{
			return Math.Round(PosResult, 3, MidpointRounding.AwayFromZero);
		}

		public void SetResult(decimal result)
		{
			PosResult = result;
		}

		public override string GetEinheit(bool ignoreUpdatedValues = false)
		{
			return PosRef == null ? "" : EinheitClass.ToString(PosRef.Einheit, true);
		}

		public override string GetLz(bool ignoreUpdatedLines = false)
		{
			return LzNumber;
		}

		public void SetLz(string lz)
		{
			LzNumber = lz;
		}

		public virtual int GetTsrNumber(bool ignoreUpdatedLines = false)
		{
			return TsrNumber;
		}

		public void SetTsrNumber(int tsr)
		{
			TsrNumber = tsr;
		}

		public override Pos.Position GetPosRef(bool ignoreUpdatedLines = false)
		{
			return PosRef;
		}

		public virtual void SetPosRef(Pos.Position posRef)
		{
			PosRef = posRef;
		}

		public override bool IsEqual(IAvaCollectionItem item)
		{
			// The position is compared by reference, so two lines pointing to equal but distinct
			// positions are not equal.
			return item is not MblPosition mbp
				? false
				: base.IsEqual(mbp) && ReferenceEquals(PosRef, mbp.PosRef) && PosResult == mbp.PosResult && AkzNumber == mbp.AkzNumber && LzNumber == mbp.LzNumber && TsrNumber == mbp.TsrNumber;
		}

		public override string GetAkz(bool ignoreUpdatedLines = false)
		{
			return AkzNumber ?? "";
		}

		public void SetAkz(string akz)
		{
			AkzNumber = akz;
		}

		public override bool IsEmpty()
		{
			return PosRef == null && PosResult == 0;
		}

		public virtual bool IsDuplicate(MblPosition mbl)
		{
			return ReferenceEquals(GetPosRef(), mbl.GetPosRef()) && GetAkz() == mbl.GetAkz() && GetLz() == mbl.GetLz() && GetVar() == mbl.GetVar();
		}

		public override void UpdateResult(Mengenberechnung mb, bool ignoreUpdatedValue, AvaError ae)
		{
			decimal sum = 0;
			if (AssignedLines != null)
			{
				foreach (MbLine mbl in AssignedLines)
				{
					// Subtotal and comment lines contribute nothing and are not recalculated.
					if (mbl.LType == MbLineType.Zwischensumme || mbl.LType == MbLineType.Kommentar)
					{
						continue;
					}

					try
					{
						mbl.UpdateResult(mb, ignoreUpdatedValue, ae);
					}
					catch (Exception e)
					{
						// An exception from one child is reported under that child's prefix and
						// the loop goes on, so the sum still includes the remaining lines.
						ae.OnError(mbl.Prefix, ErrorType.Error, e.Message);
					}

					// A child is left out only when this line is not an original line, the child
					// is an original line, and the child's updated line is the child itself; in
					// every other case its rounded result is added.
					if (Correction.Type == MblCorrection.LineType.OriginalLine
						|| mbl.Correction.Type != MblCorrection.LineType.OriginalLine
						|| !ReferenceEquals(mbl.GetUpdatedMbl(), mbl))
					{
						// The child's result is read with the calculation's IgnoreUpdatedValues
						// flag rather than the ignoreUpdatedValue argument.
						sum += Math.Round(mbl.GetResult(mb.IgnoreUpdatedValues), 3, MidpointRounding.AwayFromZero);
					}
				}
			}

			PosResult = sum;
		}

		public override void SetAssignedLines(MbLine mbl)
		{
			if (mbl == null)
			{
				AssignedLines = new List<MbLine>();
				return;
			}

			AssignedLines.Add(mbl);
		}
	}
}
