/*
 * Adds a required name and an optional description to a property abstraction, reads them after the
 * base attributes and prints them in the debug dump. Transfer runs under the property nesting
 * counter: at nestingProperty 0 it returns at once, so it writes only after a subclass has opened
 * a property.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProperty : IfcPropertyAbstraction
    {
        #region FIELDS

        IfcIdentifier name;
        IfcText description;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPROPERTY"; }
        #endregion

        #region ATTRIBUTES

        public IfcIdentifier Name { get { return name; } }

        public IfcText Description { get { return description; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            String next;
            // The name is required and always stops at a comma, because the description follows
            // it.
            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Required, deli, out next))
                name = new IfcIdentifier(next);

            // Example: reading an IfcProperty subclass raises nesting to at least 1, so the
            // description stops at a comma before the subclass attributes.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                description = new IfcText(next);
        }

        #endregion

        #region WRITE TS FILE

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nestingProperty == 0) return;
            base.TransferData(ts);
            // The description is written after the base attributes.
            TypeTransferData(ts, description, "Description");
        }

        #endregion

        #region STATISTICS

        #endregion

    }
}
