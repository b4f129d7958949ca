/*
 * Reads and prints a unit assignment whose one attribute is a set of units. Unlike the other
 * entities in this document, ReadStep does not change the nesting counter or call a base reader.
 * The set is the first and also the last attribute read here. DoDebug prints each element as a
 * select value.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcUnitAssignment
    public class IfcUnitAssignment : IfcEntity
    {
        // SET [1:?] OF IfcUnit
        private SetOf_IfcUnit_1_n units;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The set's elements are printed through DebugSelect, and the list is closed with its
            // own parenthesis before the record's.
            bool firstItem = true;
            if (DebugListOpen(Units, ref ds.firstAttrib))
            {
                foreach (IfcUnit v in Units)
                    DebugSelect(v, ref firstItem);
                Console.Write(")");
            }
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCUNITASSIGNMENT";
        }

        public SetOf_IfcUnit_1_n Units
        { get { return units; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;

            // The delimiter is chosen before reading, since the set is also the last attribute; at
            // nesting 0 it takes the closing parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // SET [1:?] OF IfcUnit
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                // Allocated only when the list opens, so Units is null if it never does.
                units = new SetOf_IfcUnit_1_n();
                bool end = false;
                while (!end)
                {
                    // Each element comes back as an IfcBase and is wrapped in an IfcUnit before
                    // being added; reading continues until end is set.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase unit, ref end))
                        units.Add(new IfcUnit(unit));
                }
                rs.reader.ReadListEnd(d);
            }
        }

        public IfcUnitAssignment() : base()
        {
        }
    }
}
