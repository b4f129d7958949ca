/*
 * Adds an identification and a long description to an object, reads them after the base attributes
 * and prints them in the debug dump. TransferData writes only when a subclass calls it with the
 * nesting counter raised. At nesting 0 it returns at once, so a bare IfcProcess produces no
 * transfer output and never opens an entity.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProcess : IfcObject
    {
        #region FIELDS

        IfcIdentifier identification;
        IfcText longDescription;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(identification, ref ds.firstAttrib);
            IfcType.DebugType(longDescription, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPROCESS"; }
        #endregion

        #region ATTRIBUTES

        public IfcIdentifier Identification { get { return identification; } }

        public IfcText LongDescription { get { return longDescription; } }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // Identification always stops at a comma, because the long description follows it.
            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            String next;
            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                identification = new IfcIdentifier(next);

            // Trace: when IfcProcess is the outermost type read, nesting is 0 here, so the long
            // description may end at the closing parenthesis. When it is read through
            // IfcProcedure, nesting is 1, so the long description must stop at the comma before
            // PredefinedType.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                longDescription = new IfcText(next);
        }

        #endregion

        #region WRITE TS FILE

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0) return;
            base.TransferData(ts);
            // Writes both fields after the base attributes, in the same order in which they are
            // read.
            TypeTransferData(ts, identification, "Identification");
            TypeTransferData(ts, longDescription, "LongDescription");
        }

        #endregion

        #region STATISTICS

        #endregion

    }
}
