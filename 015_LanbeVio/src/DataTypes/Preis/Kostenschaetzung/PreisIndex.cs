/*
 * Holds six price index values, 100 by default, that record the index level under which a price
 * was captured. Values can be read from the first three index columns of a grid row, compared
 * element by element, printed for a given number of price shares, and rebased against a reference
 * index.
 */
using LanbeVio.UiControls.DataGrid;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LanbeVio.DataTypes.Preis.Kostenschaetzung
{
    [Serializable]
    public class PreisIndex
    {
        public decimal[] Values;

        public PreisIndex()
        {
            Values = new decimal[6];
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = 100;
            }
        }

        /// <summary>
        /// Allocates a new array, so the copy does not share its values with pi.
        /// </summary>
        public PreisIndex(PreisIndex pi)
        {
            Values = new decimal[6];
            Array.Copy(pi.Values, Values, pi.Values.Length);
        }

        /// <summary>
        /// Only the first three values come from the grid. Empty cells and the remaining three
        /// values stay at 100.
        /// </summary>
        public PreisIndex(AvaDataGridView dgv, DataGridViewRow row, Func<int, string> getPreisIndexColumnName) : this()
        {
            for (int i = 0; i < 3; i++)
            {
                int index = dgv.GetColumn(getPreisIndexColumnName(i)).Index;
                if (row.Cells[index].Value != null)
                {
                    Values[i] = dgv.GetDecimalValue(index, row.Index);
                }
                else
                {
                    Values[i] = 100;
                }
            }
        }

        public decimal this[int key]
        {
            get
            {
                return Values[key];
            }
            set
            {
                Values[key] = value;
            }
        }

        public bool IsEqual(PreisIndex pi)
        {
            return Values.SequenceEqual(pi.Values);
        }

        public int Length
        {
            get
            {
                return Values.Length;
            }
        }

        public override string ToString()
        {
            return ToString(2);
        }

        /// <summary>
        /// A paCount of 1 prints a single unnumbered value. Larger counts list numbered values up
        /// to paCount, stopping at the end of the array.
        /// </summary>
        public string ToString(int paCount)
        {
            StringBuilder sb = new StringBuilder();
            if (paCount == 1)
            {
                return "Preisindex: " + Logics.ConvertUtils.DecimalToString(Values[0], Globals.NfpMengen, 2);
            }
            for (int i = 0; i < paCount; i++)
            {
                if (i >= Values.Length)
                {
                    return sb.ToString();
                }
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(string.Format("Preisindex {0}: {1}", i + 1, Logics.ConvertUtils.DecimalToString(Values[i], Globals.NfpMengen, 2)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Rebases each value against the value at the same position in maxIndex, as a percentage
        /// rounded to two places. For example, 110 against 104 becomes 105.77. All divisors are
        /// checked before any value changes, so a zero or negative one leaves the index untouched.
        /// </summary>
        public void ResetIndex(PreisIndex maxIndex)
        {
            if (maxIndex.Values.Any(value => value <= 0))
            {
                throw new ArgumentOutOfRangeException(nameof(maxIndex), "All reset indices must be greater than zero.");
            }
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] /= maxIndex.Values[i];
                Values[i] = Math.Round(Values[i] * 100, 2, MidpointRounding.AwayFromZero);
            }
        }
    }
}
