/*
 * Holds the globally assigned units of an IfcUnitAssignment record. ReadStep reads its single
 * required list, wrapping each referenced or named-type item as an IfcUnit, and DoDebug prints
 * that list in parentheses after the base attributes.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// <p>IfcUnitAssignment holds the set of units that are assigned globally.</p>
    /// </summary>

    public class IfcUnitAssignment : IfcEntity
    {
        
        private SetOf_IfcUnit_1_n	                    units;                      // Just 1..unbound

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            Boolean first = true;
            if (DebugListOpen(Units, ref ds.firstAttrib))
            {
                foreach (IfcUnit item in Units)
                    DebugSelect(item, ref first);
                Console.Write(")");
            }
    		if (ds.nesting == 0)
    			Console.WriteLine(")");
        }

        public override String TypeString()  { return "IFCUNITASSIGNMENT"; }

        // SELECT list for attributes

        public SetOf_IfcUnit_1_n Units {
            get { return units; }
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;        // last one
            // At the outermost reading level this list ends the record, so its closing delimiter
            // is KommaParen instead of Komma.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;              // only in $
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                // Created only when the list opens; otherwise units keeps its prior value, null on
                // a new instance.
                units = new SetOf_IfcUnit_1_n();
                IfcBase value;
                // ReadIfcIdOrNamedType sets over at the list end; items it fails to read are
                // skipped without stopping the loop.
                Boolean over = false;
                while (!over)
                {
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref over))
                        units.Add(new IfcUnit(value));
                }
                rs.reader.ReadListEnd(d);
            }
        }
    }
}
