/*
 * Adds four optional measurements of a stair flight to IfcBuildingElement and feeds them through
 * the debug, STEP read and transfer passes. Every pass first runs the base class with nesting
 * raised by one, then handles the four fields in a fixed order. That order must match the
 * attribute order in the STEP record. An attribute absent from the record leaves its field
 * unassigned, and the transfer pass hands each field to TypeTransferData as it stands.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStairFlight : IfcBuildingElement
    {
        /// <summary>
        /// None of these four fields is assigned unless ReadStep finds a value for it, because each
        /// is read as Optional.
        /// </summary>
        private IfcInteger numberOfRiser;
        private IfcInteger numberOfTreads;
        private IfcPositiveLengthMeasure riserHeight;
        private IfcPositiveLengthMeasure treadLength;
        
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Attributes are printed in the same order ReadStep consumes them, after all base
            // attributes.
            IfcType.DebugType(numberOfRiser, ref (ds.firstAttrib));
            IfcType.DebugType(numberOfTreads, ref (ds.firstAttrib));
            IfcType.DebugType(riserHeight, ref (ds.firstAttrib));
            IfcType.DebugType(treadLength, ref (ds.firstAttrib));

            if (0 == ds.nesting)
            {
                Console.WriteLine(")");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTAIRFLIGHT";
        }

        public IfcInteger NumberOfRiser
        {
            get
            {
                return this.numberOfRiser;
            }
        }
        public IfcInteger NumberOfTreads
        {
            get
            {
                return this.numberOfTreads;
            }
        }
        public IfcPositiveLengthMeasure RiserHeight
        {
            get
            {
                return this.riserHeight;
            }
        }
        public IfcPositiveLengthMeasure TreadLength
        {
            get
            {
                return this.treadLength;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            // The first three attributes are never the last one in the record, so they always use
            // Komma whatever the nesting.
            var delimiter = RStepDelimiter.Komma;

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out var attrib))
            {
                numberOfRiser = new IfcInteger(attrib);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
            {
                numberOfTreads = new IfcInteger(attrib);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
            {
                riserHeight = new IfcPositiveLengthMeasure(attrib);
            }

            // Only treadLength can end the record. At nesting 0 it is read with KommaParen, while
            // riser, tread and riserHeight stay on Komma.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
            {
                treadLength = new IfcPositiveLengthMeasure(attrib);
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

            // The names passed here are the attribute names used in the transfer output, in
            // declaration order.
            TypeTransferData(ts, numberOfRiser, "NumberOfRiser");
            TypeTransferData(ts, numberOfTreads, "NumberOfTreads");
            TypeTransferData(ts, riserHeight, "RiserHeight");
            TypeTransferData(ts, treadLength, "TreadLength");

            // EntityBegin and EntityEnd are paired only at nesting 0, so nested base calls never
            // close the entity early.
            if (0 == ts.nesting)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
