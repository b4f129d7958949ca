/*
 * Adds a parser reference item to the shared LargeString text type.
 */
using System;

namespace LanbeVio.FileOperations.Dtr.A2063.Def
{
    [Serializable]
    public class LargeStringA2063 : LanbeVio.DataTypes.Pos.Text.LargeString
    {
        public LanbeVio.Logics.Parser.IRefItem RefItem;

        public LargeStringA2063(string v, LanbeVio.Logics.Parser.IRefItem newitem) : base(v)
        {
            RefItem = newitem;
        }

        /// <summary>
        /// Returns an empty string instead of null when Value is unset.
        /// </summary>
        public override string ToString()
        {
            return Value ?? string.Empty;
        }
    }
}
