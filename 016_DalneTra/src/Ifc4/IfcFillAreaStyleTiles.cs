/*
 * Models a tile fill style: a list of vector references for the tiling pattern, a set of
 * styled-item references for the tiles, and a required scale. ReadStep reads the two collections
 * by id and then the scale, after the supertype's attributes. DoDebug prints them in the same
 * order, with each collection as its own parenthesized list.
 */
using DalneTra.Core;
using System;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // EXPRESS specification:
    // *
    // ENTITY IfcFillAreaStyleTiles
    // SUBTYPE OF(IfcGeometricRepresentationItem);
    // TilingPattern : LIST[2:2]OF IfcVector;
    // Tiles : SET[1:?]OF IfcStyledItem;
    // TilingScale : IfcPositiveRatioMeasure;
    // END_ENTITY;

    public class IfcFillAreaStyleTiles : IfcGeometricRepresentationItem
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // firstList tracks separators between items inside one list. It is kept apart from
            // ds.firstAttrib, which tracks attributes of the record.
            bool firstList = true;
            if (IfcEntity.DebugListOpen(this.TilingPattern, ref ds.firstAttrib))
            {
                foreach (var item in TilingPattern)
                    DebugIfcId(item, ref firstList);
                Console.Write(")");
            }
            // This is reset so that the second list's first item is again printed without a
            // leading separator.
            firstList = true;
            if (IfcEntity.DebugListOpen(this.Tiles, ref ds.firstAttrib))
            {
                foreach (var item in Tiles)
                    DebugIfcId(item, ref firstList);
                Console.Write(")");
            }
            IfcType.DebugType(TilingScale, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFILLAREASTYLETILES"; }

        ListOf_IfcVector_2_2 tilingPattern;
        public ListOf_IfcVector_2_2 TilingPattern
        {
            get { return tilingPattern; }
        }

        SetOf_IfcStyledItem_1_n tiles;
        public SetOf_IfcStyledItem_1_n Tiles
        {
            get { return tiles; }
        }

        IfcPositiveRatioMeasure tilingScale;
        public IfcPositiveRatioMeasure TilingScale
        {
            get { return tilingScale; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The collection is created only when a list opening is found; otherwise tilingPattern
            // stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                tilingPattern = new ListOf_IfcVector_2_2();
                bool listReadEnd = false;
                while (!listReadEnd)
                {
                    // Items are read until the helper sets listReadEnd, using comma-or-parenthesis
                    // because any item may be the last. An item whose read returns false is not
                    // added.
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref listReadEnd))
                        tilingPattern.Add(value);
                }
                // After the items, the list is closed and followed by the attribute delimiter.
                // That delimiter is always a plain comma here, because more attributes follow.
                rs.reader.ReadListEnd(delim);
            }
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                tiles = new SetOf_IfcStyledItem_1_n();
                bool listReadEnd = false;
                while (!listReadEnd)
                {
                    // Styled-item ids are collected the same way as the vectors above, each stored
                    // only when its read succeeds.
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId value, ref listReadEnd))
                        tiles.Add(value);
                }
                rs.reader.ReadListEnd(delim);
            }
            // Only the scale can end the record, and only when this is the outermost entity being
            // read.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string step_attrib))
                tilingScale = new IfcPositiveRatioMeasure(step_attrib);
        }
    }
}
