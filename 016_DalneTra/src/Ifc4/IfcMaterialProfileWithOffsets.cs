/*
 * Adds a list of length offsets to a material profile, parsed from the record's last attribute and
 * printed for debugging after the inherited attributes.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMaterialProfileWithOffsets : IfcMaterialProfile
    {
        private ArrayOf_IfcLengthMeasure_1_2 offsetValues;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            bool first = true;
            // List items use a local first flag, separate from ds.firstAttrib, which covers the
            // list as one attribute; when DebugListOpen returns false neither items nor the
            // closing ) are written.
            if(DebugListOpen(OffsetValues, ref ds.firstAttrib))
            {
                foreach(var item in OffsetValues)
                    IfcType.DebugType(item, ref first);
                Console.Write(")");
            }
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMATERIALPROFILEWITHOFFSETS"; }
        public ArrayOf_IfcLengthMeasure_1_2 OffsetValues { get { return offsetValues; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                offsetValues = new ArrayOf_IfcLengthMeasure_1_2();
                bool last = false;
                while(last == false)
                {
                    // The loop ends only when the reader sets last through the ref argument at the
                    // list's end; a slot the reader does not report as read adds nothing.
                    if(rs.reader.ReadAttrib(RStepOccurrence.Optional, RStepDelimiter.KommaParen, out string str, ref last))
                        offsetValues.Add(new IfcLengthMeasure(str));
                }
                // Consumes the delimiter after the list: a comma when a subclass is reading, the
                // record's closing parenthesis at nesting 0.
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
