/*
 * Extends a material layer with an offset direction and an array of length offsets. All seven
 * layer attributes are read first, with the nesting counter raised. The two extra fields follow,
 * and the offsets array closes the record at top level.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialLayerWithOffsets : IfcMaterialLayer
    {
        private IfcLayerSetDirectionEnum offsetDirection;
        private ArrayOf_IfcLengthMeasure_1_2 offsetValues;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            // The direction enum prints by its name, and the offsets print as a separate
            // parenthesized list with its own comma flag.
            DebugEnum(offsetDirection.ToString("G"), ref ds.firstAttrib);
            bool first = true;
            if (DebugListOpen(OffsetValues, ref ds.firstAttrib))
            {
                foreach (IfcLengthMeasure item in OffsetValues)
                    IfcType.DebugType(item, ref first);
                Console.Write(")");
            }
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIALLAYERWITHOFFSETS";
        }

        public IfcLayerSetDirectionEnum OffsetDirection { get { return offsetDirection; } }
        public ArrayOf_IfcLengthMeasure_1_2 OffsetValues { get { return offsetValues; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            // During this call the layer reader sees the counter at 1, so its priority field ends
            // with a comma and reading continues here.
            base.ReadStep(rs);
            
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string n_offsetDirection))
                _ = Enum.TryParse(n_offsetDirection, out offsetDirection);
            // The offsets array is the final field; at top level the counter is back at 0, so it
            // ends at the parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // The array is created only when a list begins; otherwise it stays null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                offsetValues = new ArrayOf_IfcLengthMeasure_1_2();
                bool done = false;
                while (!done)
                {
                    // Each offset is read as a raw string and converted to a length measure. Items
                    // stop at a comma or at the list's parenthesis, which sets done.
                    if (rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string sbuf, ref done))
                        offsetValues.Add(new IfcLengthMeasure(sbuf));
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}
