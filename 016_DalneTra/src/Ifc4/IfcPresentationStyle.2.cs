/*
 * Reads a single optional label from a STEP record and prints it in the debug dump. ReadStep does
 * not call the base class, so the label is the first attribute read and, at nesting 0, also the
 * last.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcPresentationStyle : IfcEntity
    {
        #region FIELDS

        IfcLabel name;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPRESENTATIONSTYLE"; }
        #endregion

        #region ATTRIBUTES

        public IfcLabel Name { get { return name; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            // At nesting 0 the label ends the record and may be followed by the closing
            // parenthesis. A subclass that calls this method with nesting raised gets a comma stop
            // instead, because its own attributes come next.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            String next;
            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                name = new IfcLabel(next);
        }

        #endregion

        #region STATISTICS

        #endregion

    }
}
