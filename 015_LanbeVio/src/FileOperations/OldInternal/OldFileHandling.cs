/*
 * Protected base that keeps two constructor values for derived classes and supplies a helper that
 * forces a string to a fixed width.
 */
using System.Text;

namespace LanbeVio.FileOperations.OldInternal
{
    public class OldFileHandling
    {
        protected readonly DataTypes.Error.AvaError Ae;
        protected readonly DataControl Dc;

        protected OldFileHandling(DataControl dc, DataTypes.Error.AvaError ae)
        {
            Dc = dc;
            Ae = ae;
        }

        /// <summary>
        /// Returns exactly length characters: 'ab' with length 4 gives 'ab  ', or 'ab' plus two
        /// NULs in zeroMode. Longer strings are cut, and null counts as empty.
        /// </summary>
        protected static string ForceStringLength(string s, int length, bool zeroMode = false)
        {
            if (s == null) { s = ""; }
            StringBuilder sb = new("");
            for (int i = 0; i < length; i++)
            {
                if (i > s.Length - 1)
                {
                    sb.Append(zeroMode ? "\0" : " "); continue;
                }
                sb.Append(s[i]);
            }
            return sb.ToString();
        }
    }
}
