/*
 * Adds a predefinedType enum to IfcStructuralMember for curve members and joins the debug, STEP
 * read and transfer passes. Each pass runs the base with nesting raised by one and then handles
 * the enum, so the enum follows the inherited attributes. EntityBegin, TransferAttached and
 * EntityEnd are called only in the top-level transfer, at nesting 0.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStructuralCurveMember : IfcStructuralMember
    {
        /// <summary>
        /// Holds the default member until ReadStep parses a value.
        /// </summary>
        private IfcStructuralCurveTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString(), ref (ds.firstAttrib));

            // Nested calls leave the line open; only the call at nesting 0 closes it.
            if (0 == ds.nesting)
            {
                Console.WriteLine(")");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTRUCTURALCURVEMEMBER";
        }

        public IfcStructuralCurveTypeEnum PredefinedType
        {
            get
            {
                return this.predefinedType;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            var delimiter = RStepDelimiter.Komma;

            // The enum is the record's last attribute, so the top-level reader uses KommaParen for
            // it.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var attrib))
            {
                // Text that matches no member resets predefinedType to the default member.
                Enum.TryParse(attrib, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (0 == ts.nesting && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // A value equal to the default is written unless unset enums are to be ignored.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcStructuralCurveTypeEnum))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString());
            }

            if (0 == ts.nesting)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
