using System;
using System.Collections.Generic;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes;

namespace AVAKalkulation.DataTypes
{
	/// <summary>
	/// Zeile für Teil-/Zwischensummen im berechneten Kostenkonto
	/// </summary>
	public class CalcLineZwischensumme : CalcLine
	{
		/// <summary>
		/// Titel der Summen
		/// </summary>
		public string Title;
		/// <summary>
		/// Lohn Zwischensumme
		/// </summary>
		private decimal _lohn;
		public decimal Lohn
		{
			get
			{
				return LanbeVio.KalkGlobals.ApplyRounding(_lohn, LanbeVio.KalkGlobals.DigitsK7Preis);
			}
			set
			{
				_lohn = value;
			}
		}
		/// <summary>
		/// Sonstiges Zwischensumme
		/// </summary>
		private decimal _sonstiges;
		public decimal Sonstiges
		{
			get
			{
				return LanbeVio.KalkGlobals.ApplyRounding(_sonstiges, LanbeVio.KalkGlobals.DigitsK7Preis);
			}
			set
			{
				_sonstiges = value;
			}
		}
		/// <summary>
		/// Gesamt Zwischensumme
		/// </summary>
		public decimal Gesamt
		{
			get
			{
				return LanbeVio.KalkGlobals.ApplyRounding(Lohn +Sonstiges, LanbeVio.KalkGlobals.DigitsK7Preis);
			}
		}
		/// <summary>
		/// Bezeichnung zur Referenz in Bedarfsermittlung
		/// </summary>
		public string Variable;
		/// <summary>
		/// Liste der Rechenzeilenverweise, die in dieser Summe/Zwischensumme berechnet wird
		/// </summary>
		public List<CalcLine> AssignedLines;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public CalcLineZwischensumme()
			: base()
		{
			AssignedLines = new List<CalcLine>();
		}
		/// <summary>
		/// Konstruktor
		/// </summary>
		public CalcLineZwischensumme(CalcLineZwischensumme clz)
			: base()
		{
			// The copy constructor does not copy base CalcLine data, unlike the other line types.
			AssignValues(clz);
		}
		/// <summary>
		/// Update eigenes Objekt
		/// </summary>
		public override void Update(CalcLine cl)
		{
			// Update does not call base.Update, so only the fields in AssignValues change.
			var newClz = cl as CalcLineZwischensumme;
			if (null == newClz)
				return;

			AssignValues(newClz);
		}
		/// <summary>
		/// Zuweisung aller Werte
		/// </summary>
		private void AssignValues(CalcLineZwischensumme clz)
		{
			LineNumber = clz.LineNumber;
			Title = clz.Title;
			// The rounded getters are copied, so the copy holds rounded values even if the source
			// held more digits.
			Lohn = clz.Lohn;
			Sonstiges = clz.Sonstiges;
			Variable = clz.Variable;
			// The list instance is shared with the source line and is not copied.
			AssignedLines = clz.AssignedLines;
		}
		/// <summary>
		/// Konstruktor aus Mbi-Zeile
		/// </summary>
		public CalcLineZwischensumme(MbA2063TeilErgebnis mbi)
			: base()
		{
			Title = mbi.Comment;
			Variable = mbi.Variable;
		}
		/// <summary>
		/// Typ abfragen
		/// </summary>
		public override CalcLineType LType
		{
			get
			{
				return CalcLineType.Zwischensumme;
			}
		}
		/// <summary>
		/// Text
		/// </summary>
		public override string Text
		{
			get
			{
				return Title;
			}
		}
		/// <summary>
		/// Leere Ansatzangabe
		/// </summary>
		public override string Ansatz
		{
			get
			{
				return "";
			}
		}
		/// <summary>
		/// Bezeichnung zur Referenz
		/// </summary>
		public override string Ref
		{
			get
			{
				return Variable;
			}
		}
		/// <summary>
		/// Nichts
		/// </summary>
		public override decimal Result
		{
			get
			{
				// A subtotal has no formula result; its amounts are in Lohn, Sonstiges and Gesamt.
				return 0.0m;
			}
		}
		/// <summary>
		/// Ist der Eintrag leer
		/// </summary>
		public override bool IsEmpty()
		{
			return (string.IsNullOrEmpty(Title));
		}
		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
		/// <param name="item">The object to compare with the current object. </param>
		public override bool IsEqual(LanbeVio.DataTypes.IAvaCollectionItem item)
		{
			CalcLineZwischensumme clm = item as CalcLineZwischensumme;
			if (clm == null)
			{
				return false;
			}
			return (((Title == clm.Title)) &&
					(Lohn == clm.Lohn) &&
					(Sonstiges == clm.Sonstiges) &&
					(Gesamt == clm.Gesamt) &&
					(Variable == clm.Variable));
		}

		/// <summary>
		/// Updates the result of this object. Only needed for validation purposes (Excel export)
		/// </summary>
		/// <param name="calCol">The cal col.</param>
		/// <param name="ae">The ae.</param>
		public override void UpdateResult(CalcLineCol calCol, AvaError ae)
		{
            var lohn = new Decimal(0);
            var sonstiges = new Decimal(0);

			// Only Rechenzeile lines add to the totals; other assigned line types and a null list
			// contribute nothing.
			if (AssignedLines != null)
			{
				foreach (CalcLine cl in AssignedLines)
				{
					CalcLineRechenzeile clr = cl as CalcLineRechenzeile;
					if (null != clr)
					{
						lohn += clr.Lohn;
						sonstiges += clr.Sonstiges;
					}
				}
			}

			// The sums of the already rounded line amounts are stored and rounded again on read.
			Lohn = lohn;
			Sonstiges = sonstiges;
		}
	}
}
