/*
 * Holds a list of 2D points plus optional labels, read from STEP text and printed for debugging.
 * ReadStep and DoDebug choose between two layouts. When the schema check reports schema 4, only
 * the coordinate list is read and printed. Otherwise a tag list follows the coordinates. Every
 * path handles the base class first with the shared nesting counter raised, so the closing
 * delimiters depend on whether this entity is the outermost one.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcCartesianPointList2D : IfcCartesianPointList
    {
        /// <summary>
        /// Null until ReadListBegin succeeds for the coordinate attribute. Each inner list holds
        /// the values of one point.
        /// </summary>
        private ListOf_ListOf_IfcLengthMeasure_1_n_2_2? coordList;
        /// <summary>
        /// Assigned only by the non-schema-4 ReadStep path, and only when a tag list is present;
        /// otherwise it stays null.
        /// </summary>
        private ListOf_IfcLabel_1_n? tagList;

        protected void DoDebug4(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Elements are written only when DebugListOpen returns true. Each point becomes its
            // own parenthesised group, with ", " between groups, followed by one closing
            // parenthesis for the whole list.
            if (IfcEntity.DebugListOpen(CoordList, ref ds.firstAttrib))
            {
                bool first = true;
                foreach (ListOf_IfcLengthMeasure_2_2 attrib in CoordList)
                {
                    if (!first)
                        System.Console.Write(", ");
                    first = false;
                    System.Console.Write("(");
                    // A fresh flag for each point lets DebugType separate the values within that
                    // point, independent of the outer loop.
                    bool firstList = true;
                    foreach (IfcLengthMeasure element in attrib)
                        IfcType.DebugType(element, ref firstList);
                    System.Console.Write(")");
                }
                System.Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            if (ds.IsIfcSchema4())
            {
                DoDebug4(ref ds);
                return;
            }
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first;
            if (IfcEntity.DebugListOpen(CoordList, ref ds.firstAttrib))
            {
                bool attribFirst = true;
                foreach (ListOf_IfcLengthMeasure_2_2 attrib in CoordList)
                {
                    if (!attribFirst)
                        System.Console.Write(", ");
                    attribFirst = false;
                    System.Console.Write("(");
                    bool first2 = true;
                    foreach (IfcLengthMeasure element in attrib)
                        IfcType.DebugType(element, ref first2);
                    System.Console.Write(")");
                }
                System.Console.Write(")");
            }
            // first is assigned only here, just before the tag list uses it as its separator flag.
            first = true;
            if (IfcEntity.DebugListOpen(TagList, ref ds.firstAttrib))
            {
                foreach (IfcLabel attrib in TagList)
                    IfcType.DebugType(attrib, ref first);
                System.Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString() => "IFCCARTESIANPOINTLIST2D";
    
        public ListOf_ListOf_IfcLengthMeasure_1_n_2_2? CoordList { get => coordList; }
        public ListOf_IfcLabel_1_n? TagList { get => tagList; }

        /// <summary>
        /// Coordinates are the final attribute in this layout. At nesting 0, both the outer list
        /// and each inner list therefore expect KommaParen.
        /// </summary>
        public void ReadStep4(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter del1 = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                del1 = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, del1))
            {
                // For input ((0.,0.),(1.,2.)), this fills coordList with two inner lists, each
                // holding two IfcLengthMeasure values.
                coordList = new ListOf_ListOf_IfcLengthMeasure_1_n_2_2();
                bool listEnd = false;
                while (!listEnd)
                {
                    // Set true before each point. If no inner list begins, the loop stops.
                    // Otherwise ReadListEndList decides whether another point follows.
                    listEnd = true;
                    RStepDelimiter del2 = RStepDelimiter.Komma;
                    if (rs.reader.nesting == 0)
                        del2 = RStepDelimiter.KommaParen;
                    if (rs.reader.ReadListBegin(RStepOccurrence.Required, del2))
                    {
                        ListOf_IfcLengthMeasure_2_2 listOf_IfcLengthMeasure_2_2 = new ListOf_IfcLengthMeasure_2_2();
                        bool listEnd2 = false;
                        while (!listEnd2)
                        {
                            // Values are read until ReadAttrib sets listEnd2. A value is added
                            // only when ReadAttrib returns true.
                            if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string attrib, ref listEnd2))
                                listOf_IfcLengthMeasure_2_2.Add(new IfcLengthMeasure(attrib));
                        }
                        coordList.Add(listOf_IfcLengthMeasure_2_2);
                        listEnd = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
                    }
                }
                // Closes the outer coordinate list with the delimiter chosen before it opened.
                rs.reader.ReadListEnd(del1);
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            if (rs.reader.IsIfcSchema4())
            {
                ReadStep4(rs);
                return;
            }
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // In this layout the tag list follows, so the coordinate lists always use a plain
            // comma, whatever the nesting level.
            RStepDelimiter del1 = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, del1))
            {
                coordList = new ListOf_ListOf_IfcLengthMeasure_1_n_2_2();
                bool listEnd = false;
                while (!listEnd)
                {
                    listEnd = true;
                    RStepDelimiter del2 = RStepDelimiter.Komma;
                    if (rs.reader.ReadListBegin(RStepOccurrence.Required, del2))
                    {
                        ListOf_IfcLengthMeasure_2_2 listOf_IfcLengthMeasure_2_2 = new ListOf_IfcLengthMeasure_2_2();
                        bool listEnd2 = false;
                        while (!listEnd2)
                        {
                            if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string attrib, ref listEnd2))
                                listOf_IfcLengthMeasure_2_2.Add(new IfcLengthMeasure(attrib));
                        }
                        coordList.Add(listOf_IfcLengthMeasure_2_2);
                        listEnd = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
                    }
                }
                rs.reader.ReadListEnd(del1);
            }
            // del1 is reused here. At nesting 0, the optional tag list is the entity's last
            // attribute and takes KommaParen.
            if (rs.reader.nesting == 0)
                del1 = RStepDelimiter.KommaParen;
            // Tags are optional. When ReadListBegin returns false, tagList stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del1))
            {
                tagList = new ListOf_IfcLabel_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    // Labels are added one at a time until ReadAttrib sets listEnd; each one is
                    // wrapped as an IfcLabel.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string attrib, ref listEnd))
                        tagList.Add(new IfcLabel(attrib));
                }
                rs.reader.ReadListEnd(del1);
            }
        }
    }
}
