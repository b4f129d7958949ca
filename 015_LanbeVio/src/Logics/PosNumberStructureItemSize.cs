/*
 * Holds a structure item's length and type together with its list of possible values, and can
 * derive a new item whose values all carry the same suffix.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Enums;
using DalneTra;

namespace LanbeVio.Logics
{
    public class PosNumberStructureItemSize: PosNumberStructureItem
    {
        public List<string> Values;


        public PosNumberStructureItemSize() : base()
        { }

        public PosNumberStructureItemSize(Int32 length, LbStructureContentType type, List<string> values) : base(length, type)
        {
            Values = values;
        }

        /// <summary>
        /// Example: Length 3 with values "01","02" and extension "A" gives Length 4 with
        /// "01A","02A"; Length is reassigned after the base copy.
        /// </summary>
        public PosNumberStructureItemSize(PosNumberStructureItemSize original, string extension) : base(original)
        {
            Length = original.Length + extension.Length;
            Values = new List<string>();
            foreach (string val in original.Values)
            {
                Values.Add(val + extension);
            }
        }
    }
}
