/*
 * Represents a free-text comment line that adds nothing to the calculation: it has no Ref or
 * formula and a Result of zero. Only its text is copied, compared and checked for emptiness.
 */
using System;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.DataTypes.Kalkulation.K7Calc
{
    public class CalcLineKommentar : CalcLine
    {
        /// <summary>
        /// An empty text makes IsEmpty true, but CalcLineCol still inserts such a line.
        /// </summary>
        public string? Kommentar;

        public CalcLineKommentar()
        {
        }

        /// <summary>
        /// Copies the numbering through base.Update and then the text, without going through the
        /// virtual override.
        /// </summary>
        public CalcLineKommentar(CalcLineKommentar ck)
        {
            base.Update(ck);
            Kommentar = ck.Kommentar;
        }

        public override void Update(CalcLine cl)
        {
            base.Update(cl);

            if (cl is not CalcLineKommentar ck) return;

            Kommentar = ck.Kommentar;
        }

        public override string Ref => "";

        public override string Text => Kommentar;

        public override string Ansatz => "";

        public override decimal Result => Decimal.Zero;

        public override CalcLineType LType => CalcLineType.Comment;

        /// <summary>
        /// Compares the text only; numbering is ignored.
        /// </summary>
        public override bool IsEqual(IAvaCollectionItem? item)
        {
            if (item is not CalcLineKommentar ck)
            {
                return false;
            }

            return Kommentar == ck.Kommentar;
        }

        public override bool IsEmpty()
        {
            return String.IsNullOrEmpty(Kommentar);
        }
    }
}
