/*
 * A calculation line that carries only a header text. Text returns the comment, Ref and Ansatz are
 * empty, Result is zero and LType reports Comment. Copying and Update first take the base data
 * through base.Update, then take the comment only when the source is also a comment line.
 */
using System;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;

namespace AVAKalkulation.DataTypes
{
    public class CalcLineKommentar : CalcLine
    {
		/// <summary>
		/// Kommentar wird als Kopfzeile verwendet
		/// </summary>
		public string Kommentar;
		/// <summary>
		/// Create an empty calcLine.
		/// </summary>
		public CalcLineKommentar()
		{
		}

		/// <summary>
		/// Convert VB-Line to .net
		/// </summary>
		public CalcLineKommentar(CalcLineKommentar ck)
		{
			base.Update(ck);
			Kommentar = ck.Kommentar;
		}
		public override void Update(CalcLine cl)
		{
			base.Update(cl);
			// When the source is another line type, only the base data is taken and Kommentar
			// keeps its current value.
			CalcLineKommentar CLKommentar = cl as CalcLineKommentar;
			if (null == CLKommentar)
			{
				return;
			}
			Kommentar = CLKommentar.Kommentar;
		}
		public override string Ref
		{
			get
			{
				return "";
			}
		}
		public override string Text
		{
			get
			{
				return Kommentar;
			}
		}
		public override string Ansatz
		{
			get
			{
				return "";
			}
		}
		public override decimal Result
		{
			get
			{
				return 0;
			}
		}
		public override CalcLineType LType
		{
			get
			{
				return CalcLineType.Comment;
			}
		}
		public override bool IsEqual(LanbeVio.DataTypes.IAvaCollectionItem item)
		{
			CalcLineKommentar cl = item as CalcLineKommentar;
			if (cl == null)
			{
				return false;
			}
			// Only the comment text is compared, so two comment lines with the same text count as
			// equal whatever their base data.
			return (Kommentar == cl.Kommentar);
		}
		public override bool IsEmpty()
		{
			return (String.IsNullOrEmpty(Kommentar)); ;
		}
	}
}
