/*
 * Adds a grid of weights, stored as a list of rows of IfcReal values, to the data of
 * IfcBSplineSurfaceWithKnots. ReadStep reads an outer STEP list whose items are inner lists and
 * adds each inner list as a row. DoDebug prints the grid as nested parenthesised groups. As
 * elsewhere, the depth counter lets only the outermost call choose the closing delimiter and print
 * the closing parenthesis.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcRationalBSplineSurfaceWithKnots  
    public class IfcRationalBSplineSurfaceWithKnots : IfcBSplineSurfaceWithKnots
    {
        // ATTRIBUTE WeightsData : LIST [2:?] OF LIST [2:?] OF IfcReal
        private ListOf_ListOf_IfcReal_2_n_2_n weightsData;

        //-----------------------------------------------------------

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // weightsData : LIST [2:?] OF LIST [2:?] OF IfcReal (typedef real)
            if (this.DebugListOpen(this.WeightsData, ref ds.firstAttrib))
            {
                // The first flag puts ', ' between rows. Each row gets its own firstAttrib flag,
                // so separators inside a row start over. Two rows therefore print as two
                // parenthesised groups inside one outer group.
                bool first = true;
                foreach (var aggr1 in this.weightsData)
                {
                    if (!first)
                    {
                        Console.Write(", ");
                    }
                    first = false;
                    Console.Write("(");
                    bool firstAttrib = true;
                    foreach (var aggr in aggr1)
                    {
                        IfcType.DebugType(aggr, ref firstAttrib);
                    }
                    Console.Write(")");
                }
                Console.Write(")");
            }

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }


        //-----------------------------------------------------------

        public override string TypeString()
        {
            return "IFCRATIONALBSPLINESURFACEWITHKNOTS";
        }

        //-----------------------------------------------------------

        public ListOf_ListOf_IfcReal_2_n_2_n WeightsData
        {
            get { return this.weightsData; }
        }

        //-----------------------------------------------------------

        public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;

            // The weight grid is the last attribute, so at depth zero the outer list may end the
            // record.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            bool optimize = false;
            // weightsData : LIST [2:?] OF LIST [2:?] OF IfcReal
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                // A new grid replaces any earlier one when the outer list opening is found.
                this.weightsData = new ListOf_ListOf_IfcReal_2_n_2_n();

                optimize = false;
                while (!optimize)
                {
                    // optimize is set to true before each row, so if no inner list opening is
                    // found the outer loop ends after that pass. When a row is read, the result of
                    // ReadListEndList decides whether another pass follows.
                    optimize = true;
                    if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
                    {
                        ListOf_IfcReal_2_n l2 = new ListOf_IfcReal_2_n();

                        // Each row has its own stop flag, which ReadAttrib sets through the ref
                        // argument.
                        bool optimize1 = false;
                        string attrib;
                        while (!optimize1)
                        {
                            if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out attrib, ref optimize1))
                            {
                                l2.Add(new IfcReal(attrib));
                            }
                        }

                        // A row is added only after all of its items have been read.
                        this.weightsData.Add(l2);

                        optimize = rs.reader.ReadListEndList(RStepDelimiter.KommaParen);
                    }
                }

                // The outer list is closed with the record delimiter, which is the
                // parenthesis-ending one at depth zero.
                rs.reader.ReadListEnd(delimiter);
            }

        }
    }
}  // DalneTra.Ifc4
