/*
 * An entry pairs a start date and a referenced Leistungsteil with two percentages, PA1 and PA2,
 * which are kept rounded to two decimals away from zero. Its Index joins the eight-character date
 * string with the Leistungsteil index.
 */
using LanbeVio.DataTypes.Pos.Attributes;
using System;
using System.Linq;

namespace LanbeVio.DataTypes.Abre
{
	/// <summary>
	/// EntityClass: HV -> HV30 -> StartDate -> LT #
	/// </summary>
	public class UmrechnungsprozenteEntry : IAvaCollectionItem //EntityClass
	{
		/// <summary>
		/// Start Datum
		/// </summary>
		public AvaDateTime StartDate;
		/// <summary>
		/// Referenzierter LT #
		/// </summary>
		public Leistungsteil ReferenceLt;
		/// <summary>
		/// Änderungssatz
		/// </summary>
		private readonly decimal[] _percentChange;

		public UmrechnungsprozenteEntry() 
		{
			StartDate = null;
			ReferenceLt = null;
			// There are two slots: index 0 holds PA1 and index 1 holds PA2.
			_percentChange = new decimal[] { 0.00m, 0.00m };
		}
		public UmrechnungsprozenteEntry(UmrechnungsprozenteEntry pge)
		{
			// The copy constructor copies the date, shares the same Leistungsteil object and
			// rounds the percentages into a new array.
			StartDate = new AvaDateTime(pge.StartDate);
			ReferenceLt = pge.ReferenceLt;
			_percentChange = RoundPercentChange(pge._percentChange);
		}
		public string Index { get { return GetIndex(StartDate?.ToDateString8(), ReferenceLt?.Index); } }
		/// <summary>
		/// pa is 1-based and must be 1 or 2, otherwise the array access throws. A value of 2.345 is
		/// stored as 2.35.
		/// </summary>
		public void SetUrProzent(int pa, decimal value)
		{
			_percentChange[pa - 1] = Math.Round(value, 2, MidpointRounding.AwayFromZero);
		}
		public decimal GetUrProzent(int pa)
		{
			return _percentChange[pa - 1];
		}
		/// <summary>
		/// Returns the internal array itself, so a caller that writes to it changes this entry.
		/// </summary>
		public decimal[] GetUrArray()
		{
			return _percentChange;
		}

		public static string GetIndex(string startDate8, string lt)
		{
			return $"{startDate8}{lt}";
		}

		/// <summary>
		/// Leistungsteile are compared by Number rather than by reference, and percentages count as
		/// equal within 0.0001.
		/// </summary>
		public bool IsEqual(IAvaCollectionItem item)
		{
			if (item is not UmrechnungsprozenteEntry ur)
			{
				return false;
			}

			if (!AvaDateTime.IsEqual(StartDate, ur.StartDate))
				return false;

			if (ReferenceLt?.Number != ur.ReferenceLt?.Number)
				return false;

			if (this._percentChange.Length != ur._percentChange.Length)
				return false;

			for (int i = 0; i < this._percentChange.Length; i++)
			{
				if (Math.Abs(this._percentChange[i] - ur._percentChange[i]) > 0.0001m)
					return false;
			}
			return true;
		}

		/// <summary>
		/// An entry is empty when it has no Leistungsteil or when all its percentages are zero.
		/// </summary>
		public bool IsEmpty()
		{
			if (ReferenceLt != null)
			{
				return _percentChange.All(x => x == 0);
			}
			return true;
		}

		public string ToTitleString()
		{
			return $"{StartDate.ToDateString6("-")}, LT{ReferenceLt?.Number}";
		}

		public string ToValueString()
		{
			return $"PA1 {_percentChange[0]}, PA2 {_percentChange[1]}";
		}

		public override string ToString()
		{
			return ToTitleString() + ": " + ToValueString();
		}

		/// <summary>
		/// A null input yields two zero percentages.
		/// </summary>
		public static decimal[] RoundPercentChange(decimal[] input)
		{
			if (input == null) return new decimal[2]; // fallback-Wert

			return input.Select(x => Math.Round(x, 2, MidpointRounding.AwayFromZero)).ToArray();
		}
	}
}
