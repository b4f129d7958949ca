/*
 * Wraps a possibly large string in a reference type with a read-only value and implicit
 * conversions to and from string. Converting back to string turns a null wrapper or a null value
 * into an empty string, which the comparison and copy helpers rely on.
 */
using System;
using LanbeVio.Logics;

namespace LanbeVio.DataTypes.Pos.Text
{
    [Serializable]
    public class LargeString
    {
        // string can possibly contain large amount of data. Read-only only to turn off certain uses that will encourage appending.
        protected readonly string Value;

        /// <summary>
        /// Leaves Value null, which reads as an empty string after conversion.
        /// </summary>
        public LargeString() { }

        public LargeString(string v)
        {
            Value = v;
        }

        #region Casts to string and from string (handles null string)

        /// <summary>
        /// A null string still yields a non-null wrapper whose Value is null.
        /// </summary>
        public static implicit operator LargeString(string s)
        {
            return new LargeString(s);
        }

        public static implicit operator string(LargeString o)
        {
            if (o == null)
            {
                return string.Empty;
            }
            return o.Value ?? string.Empty;
        }

        #endregion Casts to string and from string (handles null string)

        public static bool IsEmpty(LargeString s)
        {
            return s == null || string.IsNullOrEmpty(s.Value);
        }

        /// <summary>
        /// Compares two langString objects and ignores all decodings
        /// </summary>
        public bool IsEqual(LargeString s, StringComparison sc = StringComparison.CurrentCulture)
        {
            // For OrdinalIgnoreCase, both values pass through NormalizeString before XmlDecode;
            // for every other comparison they only pass through XmlDecode, and a null left result
            // is compared as an empty string.
            if (sc == StringComparison.OrdinalIgnoreCase)
            {
                return ConvertUtils.XmlDecode(ConvertUtils.NormalizeString(Value)).Equals(ConvertUtils.XmlDecode(ConvertUtils.NormalizeString(s.Value)), sc);
            }
            return (ConvertUtils.XmlDecode(Value) ?? "").Equals(ConvertUtils.XmlDecode(s.Value), sc);
        }

        /// <summary>
        /// Compares two langString objects and ignores all decodings
        /// </summary>
        public static bool IsEqual(LargeString s1, LargeString s2, StringComparison sc = StringComparison.CurrentCulture)
        {
            // Compares the raw Value fields with no decoding: two null wrappers are equal, a
            // single null wrapper is not, and two wrappers holding null values are equal.
            return (s1 == null && s2 == null) || (s1 != null && s2 != null && string.Equals(s1.Value, s2.Value, sc));
        }

        public static LargeString Copy(LargeString ls)
        {
            if (ls == null)
            {
                return null;
            }
            // Going through the string conversion means copying a wrapper with a null Value gives
            // one holding an empty string.
            return new LargeString((string)ls);
        }
    }
}
