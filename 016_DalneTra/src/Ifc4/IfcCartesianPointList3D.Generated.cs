/*
 * Holds a list of 3D points plus optional labels, read from STEP text and printed for debugging.
 * When the schema check reports schema 4, ReadStep4 and DoDebug4 handle only the coordinate list.
 * The other paths also read and print a tag list placed after the coordinates. The base class is
 * always processed first with the nesting counter raised. After it is lowered, a value of 0 marks
 * the outermost entity, which must close the parentheses.
 */
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcCartesianPointList3D : IfcCartesianPointList
    {
        /// <summary>
        /// Stays null unless ReadListBegin succeeds. Each inner list holds the three values of one
        /// point.
        /// </summary>
        private ListOf_ListOf_IfcLengthMeasure_1_n_3_3? coordList;
        /// <summary>
        /// Filled only by the non-schema-4 ReadStep path, and only if the optional tag list is
        /// present.
        /// </summary>
        private ListOf_IfcLabel_1_n? tagList;

        protected void DoDebug4(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Elements are written only when DebugListOpen returns true. The points are written as
            // parenthesised triples joined by ", ", followed by one closing parenthesis for the
            // outer list.
            if (IfcEntity.DebugListOpen(CoordList, ref ds.firstAttrib))
            {
                bool first = true;
                foreach (ListOf_IfcLengthMeasure_3_3 attrib in CoordList)
                {
                    if (!first)
                        System.Console.Write(", ");
                    first = false;
                    System.Console.Write("(");
                    // Reset for every point, so separators inside a triple do not depend on
                    // earlier points.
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
                foreach (ListOf_IfcLengthMeasure_3_3 attrib in CoordList)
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
            // first is assigned here, right before the tag loop, which is its only user.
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

        public override string TypeString() => "IFCCARTESIANPOINTLIST3D";
    
        public ListOf_ListOf_IfcLengthMeasure_1_n_3_3? CoordList { get => coordList; }
        public ListOf_IfcLabel_1_n? TagList { get => tagList; }

        /// <summary>
        /// The coordinate list is the last attribute read here. At nesting 0, the outer and inner
        /// list delimiters both become KommaParen.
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
                // Input such as ((0.,0.,0.),(1.,0.,2.)) yields two inner lists of three
                // IfcLengthMeasure values each.
                coordList = new ListOf_ListOf_IfcLengthMeasure_1_n_3_3();
                bool listEnd = false;
                while (!listEnd)
                {
                    // Preset to true so the loop ends if no further inner list begins. After a
                    // point is read, ReadListEndList decides whether another one follows.
                    listEnd = true;
                    RStepDelimiter del2 = RStepDelimiter.Komma;
                    if (rs.reader.nesting == 0)
                        del2 = RStepDelimiter.KommaParen;
                    if (rs.reader.ReadListBegin(RStepOccurrence.Required, del2))
                    {
                        ListOf_IfcLengthMeasure_3_3 listOf_IfcLengthMeasure_3_3 = new ListOf_IfcLengthMeasure_3_3();
                        bool listEnd2 = false;
                        while (!listEnd2)
                        {
                            // ReadAttrib sets listEnd2 at the end of the inner list. A value is
                            // stored only when ReadAttrib returns true.
                            if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string attrib, ref listEnd2))
                                listOf_IfcLengthMeasure_3_3.Add(new IfcLengthMeasure(attrib));
                        }
                        coordList.Add(listOf_IfcLengthMeasure_3_3);
                        listEnd = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
                    }
                }
                // Closes the outer list with the same delimiter used to open it.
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
            // Here the tag list comes after the coordinates, so coordinate delimiters stay a plain
            // comma at every nesting level.
            RStepDelimiter del1 = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, del1))
            {
                coordList = new ListOf_ListOf_IfcLengthMeasure_1_n_3_3();
                bool listEnd = false;
                while (!listEnd)
                {
                    listEnd = true;
                    RStepDelimiter del2 = RStepDelimiter.Komma;
                    if (rs.reader.ReadListBegin(RStepOccurrence.Required, del2))
                    {
                        ListOf_IfcLengthMeasure_3_3 listOf_IfcLengthMeasure_3_3 = new ListOf_IfcLengthMeasure_3_3();
                        bool listEnd2 = false;
                        while (!listEnd2)
                        {
                            if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string attrib, ref listEnd2))
                                listOf_IfcLengthMeasure_3_3.Add(new IfcLengthMeasure(attrib));
                        }
                        coordList.Add(listOf_IfcLengthMeasure_3_3);
                        listEnd = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
                    }
                }
                rs.reader.ReadListEnd(del1);
            }
            // At nesting 0 the tag list is the final attribute, so del1 now also expects the
            // closing parenthesis.
            if (rs.reader.nesting == 0)
                del1 = RStepDelimiter.KommaParen;
            // Tags are optional. If no list begins, tagList remains null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, del1))
            {
                tagList = new ListOf_IfcLabel_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    // Labels are read until ReadAttrib sets listEnd, and each one is wrapped as an
                    // IfcLabel.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string attrib, ref listEnd))
                        tagList.Add(new IfcLabel(attrib));
                }
                rs.reader.ReadListEnd(del1);
            }
        }
    }
}
