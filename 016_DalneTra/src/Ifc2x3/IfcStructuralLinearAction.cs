/*
 * Adds a projected-or-true length enum to IfcStructuralAction for linear actions and makes the
 * action a complete transfer entity. The ancestors IfcStructuralAction and IfcStructuralActivity
 * return early at nesting 0. This class raises nesting before calling them, so their attributes
 * are written inside the entity opened here. Reading and debug printing follow the same base-first
 * order.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralLinearAction : IfcStructuralAction
    {
        /// <summary>
        /// Holds the default member until a parsed value replaces it.
        /// </summary>
        private IfcProjectedOrTrueLengthEnum projectedOrTrue;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(projectedOrTrue.ToString(), ref (ds.firstAttrib));

            // Only the outermost call writes the closing parenthesis; nested base calls print
            // nothing at this point.
            if (0 == ds.nesting)
            {
                Console.WriteLine(")");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALLINEARACTION";
        }

        public IfcProjectedOrTrueLengthEnum ProjectedOrTrue
        {
            get
            {
                return this.projectedOrTrue;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            var delimiter = RStepDelimiter.Komma;

            // projectedOrTrue is the record's last attribute, so the top-level reader uses
            // KommaParen for it.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var attrib))
            {
                // A failed parse leaves projectedOrTrue at the default member.
                Enum.TryParse(attrib, out projectedOrTrue);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // EntityBegin is made here because the ancestors skip it at nesting 0; if it returns
            // false, nothing is written.
            if (0 == ts.nesting && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            // Raising nesting lets the base transfers pass their own nesting-0 early return and
            // add their attributes.
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // A default value is skipped only when unset enums are to be ignored.
            if (!ts.IgnoreEnumsNotSet() || projectedOrTrue != default(IfcProjectedOrTrueLengthEnum))
            {
                ts.AddEnum("ProjectedOrTrue", projectedOrTrue.ToString());
            }

            if (0 == ts.nesting)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
