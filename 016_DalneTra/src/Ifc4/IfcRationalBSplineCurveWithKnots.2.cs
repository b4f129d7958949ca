/*
 * Adds the list of weights of a rational B-spline curve to the data of IfcBSplineCurveWithKnots.
 * ReadStep builds a new list of IfcReal values from a parenthesised STEP list that follows the
 * base attributes. DoDebug prints that list as one parenthesised group after the base output. The
 * depth counter ensures that only the outermost call ends the record.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcRationalBSplineCurveWithKnots  
    public class IfcRationalBSplineCurveWithKnots : IfcBSplineCurveWithKnots
    {
        // ATTRIBUTE WeightsData : LIST [2:?] OF IfcReal
        private ListOf_IfcReal_2_n weightsData;

        //-----------------------------------------------------------

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // weightsData : LIST [2:?] OF IfcReal (typedef real)
            bool first = true;
            // DebugListOpen uses the record-level firstAttrib flag, while the local first flag
            // handles separators inside the list, so the first weight starts fresh.
            if (this.DebugListOpen(this.WeightsData, ref ds.firstAttrib))
            {
                foreach (var aggr in this.weightsData)
                {
                    IfcType.DebugType(aggr, ref first);
                }
                // Closes the list group that was opened when DebugListOpen returned true.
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
            return "IFCRATIONALBSPLINECURVEWITHKNOTS";
        }

        //-----------------------------------------------------------

        public ListOf_IfcReal_2_n WeightsData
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

            // The weight list is the last attribute, so at depth zero its end may coincide with
            // the record's closing parenthesis.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            bool optimize = false;
            // weightsData : LIST [2:?] OF IfcReal
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                // A new list replaces any earlier one whenever the list opening is found.
                this.weightsData = new ListOf_IfcReal_2_n();

                string attrib;
                // The loop stops only when ReadAttrib sets optimize through its ref argument.
                // Items for which ReadAttrib returns false are skipped rather than added.
                while (!optimize)
                {
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out attrib, ref optimize))
                    {
                        this.weightsData.Add(new IfcReal(attrib));
                    }
                }

                // ReadListEnd gets the record delimiter, so at depth zero the list may close the
                // whole record.
                rs.reader.ReadListEnd(delimiter);
            }

        }
    }
}  // DalneTra.Ifc4
