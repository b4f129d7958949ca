/*
 * Mechanical fastener that adds an optional nominal diameter and nominal length to the IfcFastener
 * attributes. ReadStep reads the base attributes, then these two. DoDebug prints them after the
 * base output. TransferData passes them to an IfcTransfer by attribute name after the base data,
 * and at the outermost level wraps the whole entity in EntityBegin and EntityEnd.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMechanicalFastener
    // ATTRIBUTES

    // NominalDiameter : OPTIONAL IfcPositiveLengthMeasure
    // NominalLength : OPTIONAL IfcPositiveLengthMeasure

    public class IfcMechanicalFastener : IfcFastener
    {
        private IfcPositiveLengthMeasure nominalDiameter;
        private IfcPositiveLengthMeasure nominalLength;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(nominalDiameter, ref ds.firstAttrib);
            IfcType.DebugType(nominalLength, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMECHANICALFASTENER";
        }

        // ATTRIBUTES

        public IfcPositiveLengthMeasure NominalDiameter
        {
            get { return nominalDiameter; }
        }

        public IfcPositiveLengthMeasure NominalLength
        {
            get { return nominalLength; }
        }

        // IfcMechanicalFastener

        public override void ReadStep(IfcReadStruct rs)
        {
            // Nesting is raised so the base reader does not treat its last attribute as the end of
            // the entity, since the two length attributes follow.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter d = RStepDelimiter.Komma;
            string s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                nominalDiameter = new IfcPositiveLengthMeasure(s);
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                nominalLength = new IfcPositiveLengthMeasure(s);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity, and if EntityBegin returns false nothing
            // at all is transferred.
            if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
                return;
            ts.nesting++;
            // Base classes run with nesting above zero, so they neither begin nor end the entity
            // themselves.
            base.TransferData(ts);
            ts.nesting--;
            TypeTransferData(ts, nominalDiameter, "NominalDiameter");
            TypeTransferData(ts, nominalLength, "NominalLength");

            if (ts.nesting == 0)
            {
                // Attached data is transferred once, by the outermost call, just before the entity
                // is closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }

        }

    }
}
