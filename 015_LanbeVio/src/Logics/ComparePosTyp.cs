/*
 * Sorts Position objects by Typ, with higher values first. Null positions sort before every
 * non-null one, so a list containing nulls starts with them.
 */
using LanbeVio.DataTypes.Pos;


namespace LanbeVio.Logics
{
    public sealed class ComparePosTyp : System.Collections.Generic.IComparer<Position>
    {
        /// <summary>
        /// A higher Typ sorts first; two nulls are equal.
        /// </summary>
        public int Compare(Position lPx, Position lPy)
        {
            if (lPx == null)
            {
                // Null against null counts as equal; null against a position returns -1, so the
                // null sorts ahead.
                return lPy == null ? 0 : -1;
            }
            if (lPy == null)
            {
                return 1;
            }
            if (lPx.Typ == lPy.Typ)
            {
                return 0;
            }
            else if (lPx.Typ > lPy.Typ)
            {
                return -1;
            }
            return 1;
        }
    }
}
